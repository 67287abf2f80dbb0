#!/usr/bin/env python3
"""Stand-in for the UCS / LB4 REST API server (the host UCSRestClient talks to).

Answers the GET paths the code calls, from a JSON data file, over plain HTTP on 127.0.0.1:
  /api/2014-11-23/Owners/{OwnerID}                          -> the owner         (JsonOwner)
  /api/2014-11-23/Owners/{OwnerID}/Nodes/{NodeID}           -> a node            (JsonNode)
  /lb4api/2019-01-10/Owners/{OwnerID}/Modules/cd@{ModuleCD} -> a module          (JsonModule)
  /lb4api/2019-01-10/Owners/{OwnerID}/Modules/cd@{ModuleCD}/Versions?Count=&Skip=
                                                            -> {"Members":[...],"hasNext":b} (JsonMembers<JsonModuleVersion>),
                                                               newest StartTime first
  /lb4api/2019-01-10/Owners/{OwnerID}/Tasks/cd@{TaskCD}     -> a task            (JsonTask)
OwnerID is the upper-case hex MD5 of the upper-case owner code (Code_OwnerCD.GetID); it is matched
ignoring case.

Authentication (UCS/Common/RestCommon): every request carries x-abm-date and
x-abm-auth = "[owner\\]accessID:" + Base64(SHA-512(UTF-8(x-abm-date + secret))).
  owner\\user   : user of that owner (owner given by code or ID), secret = its password; an agent
                 signs as owner\\NodeID with the node's "Password".  A signer sees only its own
                 owner, except the center owner "ABM", which sees all.
  accessID     : a key of "accessKeys" (LB/Bridge Studio access ID); sees all owners.
Bad or missing signature -> 401 with a JSON error body.

Errors are 400 BadRequest with the body UCS/Rest/BadRequest_Error reads (Bridge JsonErrorInfo):
  {"ErrorCD":"E9202","ErrorValue":...,"ErrorDescription":...,"Errors":[{same}]}
  E9202 unknown owner, E9212 unknown node, E9622 unknown module, E9632 unknown task.
  A Count or Skip that is not a number gets the web server's HTML 400 page instead.

Start:  python3 stubs/ucsapi/ucsapi.py --data DATA.json [--port N]
        (--port 0 or none picks a free port; the first line printed is "PORT <n>").
        Point UCSRelayENV.ini at it: FQDN=127.0.0.1, Port=<n> (not 80/443, so the client uses http),
        AuthKey = the INIRelayENV encoding of (owner code, user, password).
The data file is read again on every request, so it can be rewritten while the stub runs:
{
  "accessKeys": {"ACCESSID": "secret"},
  "owners": {
    "OWNER1": {                                   # owner code (upper case)
      "owner": {"OwnerName": "...", ...},         # JsonOwner members; OwnerID/OwnerCD are filled in
      "users": {"USER1": "password"},
      "nodes": {"<NodeID>": {"NodeCD": "...", "Password": "agent secret", ...}},   # JsonNode members
      "modules": {"MODULE1": {"ModuleID": "...", "ModuleCD": "MODULE1", ..., # JsonModule members
                              "Versions": [{"StartTime": 1700000000000, ...}]}}, # JsonModuleVersion members
      "tasks": {"TASK1": {"TaskID": "...", "TaskCD": "TASK1", ...}}                  # JsonTask members
    }
  }
}
Stored records are answered as they are (minus the "Versions" and "Password" keys), so they must
hold every member the Json class marks IsRequired.
"""
import argparse
import base64
import hashlib
import json
import re
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

CENTER_OWNER = "ABM"


def owner_id(owner_cd):
    return hashlib.md5(owner_cd.strip().upper().encode("utf-8")).hexdigest().upper()


def signature(date, secret):
    return base64.b64encode(hashlib.sha512((date + secret).encode("utf-8")).digest()).decode("ascii")


def find_key(table, key):
    """Entry of a dict whose key equals key ignoring case, else None."""
    for k, v in (table or {}).items():
        if k.upper() == key.upper():
            return k, v
    return None


class Handler(BaseHTTPRequestHandler):
    data_path = None

    def log_message(self, fmt, *args):
        pass

    def send_json(self, status, obj):
        body = json.dumps(obj).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def bad_request(self, code, value, description):
        member = {"ErrorCD": code, "ErrorValue": value, "ErrorDescription": description}
        self.send_json(400, dict(member, Errors=[member]))

    def authenticate(self, data):
        """Owner codes the signer may see (None = all), or False when the signature fails."""
        date = self.headers.get("x-abm-date")
        auth = self.headers.get("x-abm-auth")
        if not date or not auth or ":" not in auth:
            return False
        who, sig = auth.rsplit(":", 1)
        if "\\" not in who:
            secret = (data.get("accessKeys") or {}).get(who)
            return None if secret is not None and sig == signature(date, secret) else False
        owner_part, access_id = who.split("\\", 1)
        for cd, owner in (data.get("owners") or {}).items():
            if owner_part.upper() not in (cd.upper(), owner_id(cd)):
                continue
            secrets = []
            user = find_key(owner.get("users"), access_id)
            if user:
                secrets.append(user[1])
            node = (owner.get("nodes") or {}).get(access_id)
            if node and "Password" in node:
                secrets.append(node["Password"])
            if any(sig == signature(date, s) for s in secrets):
                return None if cd.upper() == CENTER_OWNER else {cd.upper()}
        return False

    def do_GET(self):
        with open(self.data_path, encoding="utf-8") as f:
            data = json.load(f)
        allowed = self.authenticate(data)
        if allowed is False:
            self.send_json(401, {"ErrorCD": "", "ErrorValue": "", "ErrorDescription": "Authentication failed"})
            return
        url = urllib.parse.urlsplit(self.path)
        query = {k.lower(): v[0] for k, v in urllib.parse.parse_qs(url.query).items()}
        path = urllib.parse.unquote(url.path)
        m = re.fullmatch(r"/(api/2014-11-23|lb4api/2019-01-10)/Owners/([^/]+)(/.*)?", path, re.IGNORECASE)
        if not m:
            self.send_json(404, {"ErrorCD": "", "ErrorValue": path, "ErrorDescription": "Not Found"})
            return
        api, oid, rest = m.group(1).lower(), m.group(2), m.group(3) or ""
        owner_cd = next((cd for cd in (data.get("owners") or {}) if owner_id(cd) == oid.upper()), None)
        if owner_cd is None or (allowed is not None and owner_cd.upper() not in allowed):
            self.bad_request("E9202", oid, "Owner not found")
            return
        owner = data["owners"][owner_cd]
        if api == "api/2014-11-23" and rest == "":
            self.send_json(200, dict(owner.get("owner") or {}, OwnerID=owner_id(owner_cd), OwnerCD=owner_cd.upper()))
            return
        m2 = re.fullmatch(r"/Nodes/([^/]+)", rest, re.IGNORECASE)
        if api == "api/2014-11-23" and m2:
            node = find_key(owner.get("nodes"), m2.group(1))
            if node is None:
                self.bad_request("E9212", m2.group(1), "Node not found")
                return
            self.send_json(200, {k: v for k, v in dict(node[1], NodeID=node[0]).items() if k != "Password"})
            return
        m2 = re.fullmatch(r"/Modules/cd@([^/]+)(/Versions)?", rest, re.IGNORECASE)
        if api == "lb4api/2019-01-10" and m2:
            module = find_key(owner.get("modules"), m2.group(1))
            if module is None:
                self.bad_request("E9622", m2.group(1), "Module not found")
                return
            if m2.group(2) is None:
                self.send_json(200, {k: v for k, v in module[1].items() if k != "Versions"})
                return
            versions = sorted(module[1].get("Versions") or [], key=lambda v: v.get("StartTime", 0), reverse=True)
            try:
                skip = int(query.get("skip", "0"))
                count = int(query.get("count", "100"))
            except ValueError:
                self.send_error(400)    # the web server's own HTML page, not the JSON error body
                return
            page = versions[skip:skip + count]
            self.send_json(200, {"Members": page, "hasNext": skip + len(page) < len(versions)})
            return
        m2 = re.fullmatch(r"/Tasks/cd@([^/]+)", rest, re.IGNORECASE)
        if api == "lb4api/2019-01-10" and m2:
            task = find_key(owner.get("tasks"), m2.group(1))
            if task is None:
                self.bad_request("E9632", m2.group(1), "Task not found")
                return
            self.send_json(200, task[1])
            return
        self.send_json(404, {"ErrorCD": "", "ErrorValue": path, "ErrorDescription": "Not Found"})


def main():
    parser = argparse.ArgumentParser(description="UCS / LB4 REST API stand-in")
    parser.add_argument("--data", required=True, help="JSON data file (see the header of this file)")
    parser.add_argument("--port", type=int, default=0, help="port on 127.0.0.1 (0 = a free one)")
    args = parser.parse_args()
    Handler.data_path = args.data
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("PORT %d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    sys.exit(main())
