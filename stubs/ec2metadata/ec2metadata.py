#!/usr/bin/env python3
"""Stands in for the EC2 instance metadata service (IMDSv1), IAM security-credentials path only.

EC2IAMRole (lorrevia.com.AWS.Common) reads it through the EC2InstanceMetaData_FQDN / _Port /
_SecurityCredentials_URI settings of AWSEnvironments.ini; here they point at 127.0.0.1:PORT.

    GET <URI>               -> the role name
    GET <URI><role>[/]      -> {"Code","LastUpdated","Type","AccessKeyId","SecretAccessKey","Token","Expiration"}

The role's credentials come from CREDENTIALS_FILE (JSON: AccessKeyId, SecretAccessKey, Token,
Expiration as yyyy-MM-ddTHH:mm:ssZ), read again on every request so a rotated file is served at
once; LastUpdated is the file's modification time.

usage: ec2metadata.py PORT ROLE CREDENTIALS_FILE [URI]   (URI default /latest/meta-data/iam/security-credentials/)
"""
import json
import os
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


def main():
    port, role, cred_file = int(sys.argv[1]), sys.argv[2], sys.argv[3]
    uri = sys.argv[4] if len(sys.argv) > 4 else "/latest/meta-data/iam/security-credentials/"

    class Handler(BaseHTTPRequestHandler):
        def do_GET(self):
            if self.path == uri:
                return self.reply(200, "text/plain", role)
            if self.path.rstrip("/") == uri + role:
                with open(cred_file) as f:
                    cred = json.load(f)
                updated = time.strftime("%Y-%m-%dT%H:%M:%SZ", time.gmtime(os.path.getmtime(cred_file)))
                body = {"Code": "Success", "LastUpdated": updated, "Type": "AWS-HMAC",
                        "AccessKeyId": cred["AccessKeyId"], "SecretAccessKey": cred["SecretAccessKey"],
                        "Token": cred["Token"], "Expiration": cred["Expiration"]}
                return self.reply(200, "text/plain", json.dumps(body, indent=2))
            self.reply(404, "text/html", "Not Found")

        def reply(self, status, ctype, text):
            data = text.encode("utf-8")
            self.send_response(status)
            self.send_header("Content-Type", ctype)
            self.send_header("Content-Length", str(len(data)))
            self.end_headers()
            self.wfile.write(data)

        def log_message(self, *args):
            pass

    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()


if __name__ == "__main__":
    main()
