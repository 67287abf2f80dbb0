#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server (test use only, not a real SQL Server).

SQL Server cannot be had on this machine, so this small TDS 7.4 server lets the
project's System.Data.SqlClient code (Mono 6.8, corefx SqlClient, managed SNI)
run against SQLite.  Each database name is one SQLite file, DATA/<name>.db.

It speaks:  PRELOGIN (no encryption), LOGIN7 (checks login and password),
SQL batches, RPC sp_executesql with parameters, transaction manager requests
(begin / commit / rollback) and ATTENTION.  It answers with LOGINACK,
ENVCHANGE, COLMETADATA, ROW, DONE / DONEINPROC / DONEPROC and ERROR tokens.

The T-SQL the project sends is rewritten to SQLite with a few regexes: table
hints, SELECT TOP n, OFFSET/FETCH, TRUNCATE TABLE, N'' and 0x literals,
LIKE '[_]' escapes, sys.* views (built from SQLite's own data), and the
server-side paging cursor scripts (DECLARE ... CURSOR / OPEN / FETCH / WHILE /
IF / BREAK / CLOSE / DEALLOCATE, SET @var).  CREATE DATABASE makes a file,
CREATE LOGIN adds a login, USE switches the file.

Start:  python3 tdsserver.py --port 0 --data DIR --user sa --password PW
It prints "listening on 127.0.0.1:PORT" once it accepts connections.
Python 3.11 standard library only.
"""
import argparse
import datetime
import decimal
import itertools
import json
import math
import os
import re
import select
import socket
import socketserver
import sqlite3
import struct
import sys
import threading

# ---------------------------------------------------------------------------
# TDS constants
# ---------------------------------------------------------------------------
PKT_SQLBATCH, PKT_RPC, PKT_REPLY, PKT_ATTENTION, PKT_TM, PKT_LOGIN7, PKT_PRELOGIN = 0x01, 0x03, 0x04, 0x06, 0x0E, 0x10, 0x12
ST_EOM, ST_RESET, ST_RESET_SKIPTRAN = 0x01, 0x08, 0x10
DONE_MORE, DONE_ERROR, DONE_COUNT, DONE_ATTN = 0x01, 0x02, 0x10, 0x20
TOK_DONE, TOK_DONEPROC, TOK_DONEINPROC = 0xFD, 0xFE, 0xFF
CMD_SELECT, CMD_INSERT, CMD_DELETE, CMD_UPDATE = 0xC1, 0xC3, 0xC4, 0xC5
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])      # SQL_Latin1_General_CP1_CI_AS
SERVER_NAME = "tdsserver"
VERSION_TEXT = "Microsoft SQL Server 2017 (stand-in: tdsserver.py over SQLite %s)" % sqlite3.sqlite_version
BUSY_SECONDS = 10


class ClientGone(Exception):
    pass


class SqlError(Exception):
    """A T-SQL error: sent to the client as an ERROR token (SqlException there)."""
    def __init__(self, number, message, cls=16, state=1):
        super().__init__(message)
        self.number, self.message, self.cls, self.state = number, message, cls, state


class Break(Exception):
    pass


class Continue(Exception):
    pass


class Return(Exception):
    pass


# ---------------------------------------------------------------------------
# Token encoding
# ---------------------------------------------------------------------------
def b_varchar(s):
    return bytes([len(s)]) + s.encode("utf-16-le")


def us_varchar(s):
    return struct.pack("<H", len(s)) + s.encode("utf-16-le")


def tok_envchange(kind, new, old):
    body = bytes([kind]) + new + old
    return b"\xE3" + struct.pack("<H", len(body)) + body


def tok_done(status, cmd=0, count=0, token=TOK_DONE):
    return bytes([token]) + struct.pack("<HHQ", status, cmd, count)


def tok_error(err, token=0xAA):
    body = (struct.pack("<iBB", err.number, err.state, err.cls) + us_varchar(err.message)
            + b_varchar(SERVER_NAME) + b_varchar("") + struct.pack("<i", 1))
    return bytes([token]) + struct.pack("<H", len(body)) + body


def tok_loginack():
    body = b"\x01" + bytes([0x74, 0x00, 0x00, 0x04]) + b_varchar("Microsoft SQL Server") + bytes([14, 0, 0x03, 0xE8])
    return b"\xAD" + struct.pack("<H", len(body)) + body


def plp(data):
    if data is None:
        return b"\xFF" * 8
    out = struct.pack("<Q", len(data))
    if data:
        out += struct.pack("<I", len(data)) + data
    return out + struct.pack("<I", 0)


def _scale_of(value):
    """Decimal places needed to show a float or int exactly as SQLite returned it."""
    if isinstance(value, int):
        return 0
    exp = decimal.Decimal(repr(value)).as_tuple().exponent
    return max(0, -exp)


def column_type(values):
    """Pick one TDS type for a result column from the values SQLite returned for it."""
    kinds = {type(v) for v in values if v is not None}
    if not kinds:
        return ("str", 4000)
    if kinds == {int}:
        big = any(not -2**31 <= v < 2**31 for v in values if v is not None)
        return ("bigint",) if big else ("int",)
    if kinds <= {int, float}:
        if any(isinstance(v, float) and not math.isfinite(v) for v in values):
            return ("float",)
        scale = min(38, max(_scale_of(v) for v in values if v is not None))
        digits = max(len(str(abs(int(decimal.Decimal(repr(v)).scaleb(scale))))) for v in values if v is not None)
        return ("decimal", scale) if digits <= 38 else ("float",)
    if kinds == {bytes}:
        return ("bin", max(len(v) for v in values if v is not None))
    return ("str", max(len(as_text(v).encode("utf-16-le")) // 2 for v in values if v is not None))


def as_text(v):
    if isinstance(v, bytes):
        return "0x" + v.hex().upper()
    return v if isinstance(v, str) else repr(v) if isinstance(v, float) else str(v)


def type_info(ct):
    kind = ct[0]
    if kind == "int":
        return b"\x26\x04"
    if kind == "bigint":
        return b"\x26\x08"
    if kind == "float":
        return b"\x6D\x08"
    if kind == "decimal":
        return b"\x6A\x11" + bytes([38, ct[1]])
    if kind == "bin":
        return b"\xA5" + (struct.pack("<H", 8000) if ct[1] <= 8000 else b"\xFF\xFF")
    return b"\xE7" + (struct.pack("<H", 8000) if ct[1] <= 4000 else b"\xFF\xFF") + COLLATION


def encode_value(ct, v):
    kind = ct[0]
    if kind in ("int", "bigint"):
        size = 4 if kind == "int" else 8
        return b"\x00" if v is None else bytes([size]) + v.to_bytes(size, "little", signed=True)
    if kind == "float":
        return b"\x00" if v is None else b"\x08" + struct.pack("<d", float(v))
    if kind == "decimal":
        if v is None:
            return b"\x00"
        n = int(decimal.Decimal(repr(v) if isinstance(v, float) else v).scaleb(ct[1]))
        return b"\x11" + (b"\x01" if n >= 0 else b"\x00") + abs(n).to_bytes(16, "little")
    if kind == "bin":
        if ct[1] > 8000:
            return plp(v)
        return b"\xFF\xFF" if v is None else struct.pack("<H", len(v)) + v
    data = None if v is None else as_text(v).encode("utf-16-le")
    if ct[1] > 4000:
        return plp(data)
    return b"\xFF\xFF" if data is None else struct.pack("<H", len(data)) + data


def tok_result(names, rows, types):
    out = [b"\x81", struct.pack("<H", len(names))]
    for name, ct in zip(names, types):
        out.append(struct.pack("<IH", 0, 0x0001) + type_info(ct) + b_varchar(name))
    for row in rows:
        out.append(b"\xD1" + b"".join(encode_value(ct, v) for ct, v in zip(types, row)))
    return b"".join(out)


# ---------------------------------------------------------------------------
# Request decoding
# ---------------------------------------------------------------------------
def skip_all_headers(data):
    """Returns (transaction descriptor or None, offset after ALL_HEADERS)."""
    total = struct.unpack_from("<I", data, 0)[0]
    p, descriptor = 4, None
    while p < total:
        length, kind = struct.unpack_from("<IH", data, p)
        if kind == 2:
            descriptor = struct.unpack_from("<Q", data, p + 6)[0]
        p += length
    return descriptor, total


def read_plp(data, p):
    total = struct.unpack_from("<Q", data, p)[0]
    p += 8
    if total == 0xFFFFFFFFFFFFFFFF:
        return None, p
    chunks = []
    while True:
        n = struct.unpack_from("<I", data, p)[0]
        p += 4
        if n == 0:
            return b"".join(chunks), p
        chunks.append(data[p:p + n])
        p += n


def read_param_value(data, p):
    """Reads TYPE_INFO and the value of one RPC parameter; returns (python value, offset)."""
    t = data[p]
    p += 1
    if t in (0x26, 0x68, 0x6D, 0x6F, 0x6E, 0x24):           # INTN BITN FLTN DATETIMEN MONEYN GUID
        p += 1
        n = data[p]
        raw = data[p + 1:p + 1 + n]
        p += 1 + n
        if n == 0:
            return None, p
        if t in (0x26, 0x68):
            return int.from_bytes(raw, "little", signed=True), p
        if t == 0x6D:
            return struct.unpack("<d" if n == 8 else "<f", raw)[0], p
        if t == 0x6F:
            days, ticks = struct.unpack("<iI", raw) if n == 8 else struct.unpack("<HH", raw)
            ms = ticks * 10 / 3 if n == 8 else ticks * 60000
            when = datetime.datetime(1900, 1, 1) + datetime.timedelta(days=days, milliseconds=ms)
            return when.strftime("%Y-%m-%d %H:%M:%S.%f")[:23], p
        if t == 0x6E:
            if n == 8:
                raw = raw[4:] + raw[:4]
            return float(decimal.Decimal(int.from_bytes(raw, "little", signed=True)).scaleb(-4)), p
        return raw.hex(), p
    if t in (0x6A, 0x6C):                                    # DECIMALN NUMERICN
        scale = data[p + 2]
        p += 3
        n = data[p]
        raw = data[p + 1:p + 1 + n]
        p += 1 + n
        if n == 0:
            return None, p
        d = decimal.Decimal(int.from_bytes(raw[1:], "little")).scaleb(-scale) * (1 if raw[0] else -1)
        return (int(d) if d == d.to_integral_value() else float(d)), p
    if t in (0xE7, 0xEF, 0xA7, 0xAF, 0xA5, 0xAD):            # (N)VARCHAR (N)CHAR VARBINARY BINARY
        maxlen = struct.unpack_from("<H", data, p)[0]
        p += 2
        if t in (0xE7, 0xEF, 0xA7, 0xAF):
            p += 5
        if maxlen == 0xFFFF:
            raw, p = read_plp(data, p)
        else:
            n = struct.unpack_from("<H", data, p)[0]
            raw = None if n == 0xFFFF else data[p + 2:p + 2 + n]
            p += 2 + (0 if n == 0xFFFF else n)
    elif t in (0x63, 0x23, 0x22):                             # NTEXT TEXT IMAGE
        p += 4 + (5 if t != 0x22 else 0)
        n = struct.unpack_from("<I", data, p)[0]
        raw = None if n == 0xFFFFFFFF else data[p + 4:p + 4 + n]
        p += 4 + (0 if raw is None else n)
    else:
        raise SqlError(8016, "The stand-in does not read parameters of TDS type 0x%02X." % t)
    if raw is None or t in (0xA5, 0xAD, 0x22):
        return raw, p
    return raw.decode("utf-16-le" if t in (0xE7, 0xEF, 0x63) else "cp1252"), p


def parse_rpcs(data):
    """Yields (procedure name or id, [(param name, value)]) for each RPC in the request."""
    _, p = skip_all_headers(data)
    calls = []
    while p < len(data):
        n = struct.unpack_from("<H", data, p)[0]
        p += 2
        if n == 0xFFFF:
            proc = struct.unpack_from("<H", data, p)[0]
            p += 2
        else:
            proc = data[p:p + 2 * n].decode("utf-16-le")
            p += 2 * n
        p += 2                                               # option flags
        params = []
        while p < len(data) and data[p] not in (0x80, 0xFF):
            n = data[p]
            name = data[p + 1:p + 1 + 2 * n].decode("utf-16-le")
            p += 1 + 2 * n + 1                                # name, status flags
            value, p = read_param_value(data, p)
            params.append((name, value))
        calls.append((proc, params))
        if p < len(data):
            p += 1                                           # batch separator
    return calls


# ---------------------------------------------------------------------------
# T-SQL text: literals, statement splitting, rewriting to SQLite
# ---------------------------------------------------------------------------
LITERAL_RE = re.compile(r"(?<![\w@#$])N'(?:[^']|'')*'|'(?:[^']|'')*'|--[^\n]*|/\*.*?\*/|^[ \t]*GO[ \t]*\r?$",
                        re.S | re.M | re.I)
TOKEN_RE = re.compile(r"\x01\d+\x02|\[[^\]]*\]|\"[^\"]*\"|[@#\w$]+|<>|!=|<=|>=|\S")
STARTERS = {"SELECT", "INSERT", "UPDATE", "DELETE", "TRUNCATE", "DROP", "CREATE", "ALTER", "DECLARE", "OPEN",
            "FETCH", "CLOSE", "DEALLOCATE", "SET", "WHILE", "IF", "ELSE", "BEGIN", "END", "BREAK", "CONTINUE",
            "USE", "GRANT", "EXEC", "EXECUTE", "PRINT", "RETURN"}
# A keyword that would start a statement stays in the current one after these words (e.g. "FOR SELECT" in a
# cursor, "ON DELETE" in a key, "ROWS FETCH" in OFFSET paging, "DROP TABLE IF EXISTS").
JOIN_AFTER = {"SELECT": {"FOR", "UNION", "ALL", "EXCEPT", "INTERSECT", "AS"}, "UPDATE": {"FOR", "ON"},
              "DELETE": {"ON"}, "FETCH": {"ROWS", "ROW"}, "IF": {"TABLE", "DATABASE", "LOGIN", "USER"},
              "SET": {"UPDATE", "DELETE"}}
HINT_RE = re.compile(r"\bWITH\s*\(\s*(?:NOLOCK|UPDLOCK|TABLOCKX?|ROWLOCK|HOLDLOCK|XLOCK|PAGLOCK|READPAST|NOWAIT|"
                     r"READ(?:UN)?COMMITTED|SERIALIZABLE)(?:\s*,\s*\w+)*\s*\)", re.I)
# Text columns compare like SQL Server's default collation: case-insensitive, trailing spaces ignored
# (a _CS_ collation keeps SQLite's binary compare).
TEXT_COLUMN_RE = re.compile(r"(\[?\b(?:n?(?:var)?char|n?text|sysname)\b\]?(?:\s*\(\s*\d+\s*\))?)(\s+COLLATE\s+\w+)?", re.I)
DDL_RES = [(re.compile(r"\(\s*max\s*\)", re.I), ""),
           (re.compile(r"\b(?:NON)?CLUSTERED\b", re.I), ""),
           (re.compile(r"\b(?:TEXTIMAGE_)?ON\s+\[PRIMARY\]", re.I), ""),
           (re.compile(r"\bWITH\s*\(\s*\w+\s*=[^()]*\)", re.I), ""),
           (TEXT_COLUMN_RE, lambda m: m.group(1) + ("" if "_CS" in (m.group(2) or "").upper() else " COLLATE TSQL_CI"))]


def tsql_ci(a, b):
    a, b = a.rstrip(" ").lower(), b.rstrip(" ").lower()
    return (a > b) - (a < b)


def protect(sql):
    """Replaces string literals by \\x01n\\x02 markers and drops comments and GO lines."""
    literals = []

    def keep(m):
        text = m.group(0)
        if text.startswith(("--", "/*")):
            return " "
        if text.strip().upper() == "GO":
            return ";"
        literals.append(text[1:] if text[0] in "Nn" else text)
        return "\x01%d\x02" % (len(literals) - 1)
    return LITERAL_RE.sub(keep, sql), literals


def split_statements(text):
    """Cuts protected T-SQL into statements at ';' and at statement keywords (T-SQL needs no ';')."""
    statements, start, depth, case, words = [], 0, 0, 0, []

    def flush(end):
        part = text[start:end].strip()
        if part:
            statements.append(part)
    for m in TOKEN_RE.finditer(text):
        tok, up = m.group(0), m.group(0).upper()
        if tok == "(":
            depth += 1
        elif tok == ")":
            depth -= 1
        elif tok == ";" and depth == 0:
            flush(m.start())
            start, words = m.end(), []
            continue
        elif up == "CASE":
            case += 1
        elif case and up in ("END", "ELSE"):
            case -= up == "END"
        elif depth == 0 and up in STARTERS and words and not (
                words[-1] in JOIN_AFTER.get(up, ()) or words[0] in ("GRANT", "REVOKE", "DENY", "WITH")
                or (up == "SET" and words[0] in ("UPDATE", "ALTER") and "SET" not in words)
                or (up == "SELECT" and words[0] == "INSERT" and "VALUES" not in words)):
            flush(m.start())
            start, words = m.start(), []
        words.append(up)
    flush(len(text))
    return statements


def first_word(stmt):
    m = re.match(r"\s*([A-Za-z_]+)", stmt)
    return m.group(1).upper() if m else ""


def parse_block(stmts, i, until_end):
    nodes = []
    while i < len(stmts):
        if until_end and first_word(stmts[i]) == "END":
            return nodes, i + 1
        node, i = parse_one(stmts, i)
        nodes.append(node)
    if until_end:
        raise SqlError(102, "Incorrect syntax near the end of the batch: BEGIN without END.")
    return nodes, i


def parse_one(stmts, i):
    """One statement as a tree node: ('while', cond, body), ('if', cond, then, else), ('block', [..]), ('sql', text)."""
    if i >= len(stmts):
        raise SqlError(102, "Incorrect syntax near the end of the batch.")
    stmt, kw = stmts[i], first_word(stmts[i])
    rest = stmt[len(re.match(r"\s*\w+", stmt).group(0)):].strip() if kw else stmt
    if kw == "WHILE":
        body, j = parse_one(stmts, i + 1)
        return ("while", rest, body), j
    if kw == "IF":
        then, j = parse_one(stmts, i + 1)
        other = None
        if j < len(stmts) and first_word(stmts[j]) == "ELSE":
            tail = stmts[j][4:].strip()
            if tail:
                other, j = ("sql", tail), j + 1
            else:
                other, j = parse_one(stmts, j + 1)
        return ("if", rest, then, other), j
    if kw == "BEGIN" and not re.match(r"(?i)TRAN", rest):
        nodes, j = parse_block(stmts, i + 1, True)
        return ("block", nodes), j
    return ("sql", stmt), i + 1


def like_pattern(literal):
    """T-SQL LIKE '[_]' / '[%]' / '[[]' escapes to SQLite's ESCAPE '\\' form."""
    body = literal[1:-1]
    if "[" not in body:
        return literal
    out = re.sub(r"\[(.)\]|\\", lambda m: "\\\\" if m.group(0) == "\\" else
                 ("\\" + m.group(1) if m.group(1) in "%_\\" else m.group(1)), body)
    return "'%s' ESCAPE '\\'" % out


def translate(stmt, literals):
    """Rewrites one protected T-SQL statement into SQLite SQL text."""
    s = stmt.strip().rstrip(";")
    s = HINT_RE.sub("", s)
    s = re.sub(r"(?i)(?:\[dbo\]|\bdbo)\s*\.\s*", "", s)
    s = re.sub(r"(?i)\bsys\s*\.\s*(\w+)", r"sys_\1", s)
    s = re.sub(r"(?i)\b0x([0-9a-f]*)", r"X'\1'", s)
    s = re.sub(r"@(@?)(\w+)", lambda m: "@" + ("__" if m.group(1) else "") + m.group(2).lower(), s)
    s = re.sub(r"(?i)^TRUNCATE\s+TABLE\s+", "DELETE FROM ", s)
    m = re.match(r"(?is)(SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+|@\w+)\s*\)?\s*", s)
    if m:
        s = m.group(1) + s[m.end():] + " LIMIT " + m.group(2)
    s = re.sub(r"(?is)\bOFFSET\s+(\S+)\s+ROWS?\s+FETCH\s+(?:NEXT|FIRST)\s+(\S+)\s+ROWS?\s+ONLY", r"LIMIT \2 OFFSET \1", s)
    if re.match(r"(?i)(CREATE|ALTER)\s+TABLE\b", s):
        for regex, repl in DDL_RES:
            s = regex.sub(repl, s)
    s = re.sub(r"(?i)\bLIKE\s+\x01(\d+)\x02", lambda m: "LIKE " + like_pattern(literals[int(m.group(1))]), s)
    return restore(s, literals)


def restore(text, literals):
    return re.sub(r"\x01(\d+)\x02", lambda m: literals[int(m.group(1))], text)


def unquote_name(text):
    text = text.strip()
    return text[1:-1] if text[:1] in "[\"" else text


def unquote_literal(text):
    return text[1:-1].replace("''", "'")


# ---------------------------------------------------------------------------
# Server state shared by all connections (logins, data folder)
# ---------------------------------------------------------------------------
class Catalog:
    def __init__(self, folder, user, password):
        self.folder, self.admin = folder, (user.lower(), password)
        self.lock = threading.Lock()
        self.logins_file = os.path.join(folder, "logins.json")
        os.makedirs(folder, exist_ok=True)

    def path(self, database):
        if not re.fullmatch(r"[\w\-.$#@ ]+", database) or database.startswith("."):
            raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % database)
        return os.path.join(self.folder, database.lower() + ".db")

    def exists(self, database):
        return database.lower() == "master" or os.path.exists(self.path(database))

    def logins(self):
        if not os.path.exists(self.logins_file):
            return {}
        with open(self.logins_file, encoding="utf-8") as f:
            return json.load(f)

    def check_login(self, user, password):
        if (user.lower(), password) == self.admin:
            return True
        with self.lock:
            return self.logins().get(user.lower()) == password

    def add_login(self, user, password):
        with self.lock:
            logins = self.logins()
            if user.lower() in logins or user.lower() == self.admin[0]:
                raise SqlError(15025, "The server principal '%s' already exists." % user)
            logins[user.lower()] = password
            with open(self.logins_file, "w", encoding="utf-8") as f:
                json.dump(logins, f)

    def create_database(self, database):
        with self.lock:
            if self.exists(database):
                raise SqlError(1801, "Database '%s' already exists. Choose a different database name." % database)
            # SQLite's pages are SQL Server's 8 KB pages, so sys.* page counts add up
            sqlite3.connect(self.path(database)).executescript("PRAGMA page_size=8192; PRAGMA journal_mode=WAL;")

    def drop_database(self, database):
        if not self.exists(database) or database.lower() == "master":
            raise SqlError(3701, "Cannot drop the database '%s', because it does not exist or you do not have permission." % database)
        for suffix in ("", "-wal", "-shm"):
            if os.path.exists(self.path(database) + suffix):
                os.remove(self.path(database) + suffix)


# ---------------------------------------------------------------------------
# One client connection
# ---------------------------------------------------------------------------
SQLITE_ERRORS = [
    (r"UNIQUE constraint failed: (\w+)", 2627, "Violation of PRIMARY KEY constraint 'PK_{0}'. Cannot insert duplicate key in object 'dbo.{0}'."),
    (r"NOT NULL constraint failed: (\w+)\.(\w+)", 515, "Cannot insert the value NULL into column '{1}', table '{0}'; column does not allow nulls."),
    (r"no such table: (?:\w+\.)?(\w+)", 208, "Invalid object name '{0}'."),
    (r"no such column: (\S+)", 207, "Invalid column name '{0}'."),
    (r"table (\w+) already exists", 2714, "There is already an object named '{0}' in the database."),
    (r"near \"([^\"]*)\": syntax error", 102, "Incorrect syntax near '{0}'."),
    (r"You did not supply a value for binding parameter :(\w+)", 137, "Must declare the scalar variable \"@{0}\"."),
    (r"database is locked", 1222, "Lock request time out period exceeded."),
]


def sql_error_from(exc):
    text = str(exc)
    for pattern, number, message in SQLITE_ERRORS:
        m = re.search(pattern, text)
        if m:
            return SqlError(number, message.format(*m.groups()) + " (SQLite: %s)" % text)
    return SqlError(50000, "SQLite: " + text)


class Session:
    spid_lock, next_spid, descriptors = threading.Lock(), 51, itertools.count(1)

    def __init__(self, sock, catalog, verbose):
        self.sock, self.catalog, self.verbose = sock, catalog, verbose
        self.packet_size, self.packet_id = 4096, 1
        with Session.spid_lock:
            self.spid = Session.next_spid
            Session.next_spid += 1
        self.db = self.db_name = self.login_db = None
        self.transaction, self.attention = 0, False
        self.reset_state()

    def reset_state(self):
        self.vars, self.cursors, self.nocount = {}, {}, False
        self.fetch_status, self.rowcount = -1, 0

    # --- wire ---------------------------------------------------------------
    def recv_exact(self, n):
        buf = b""
        while len(buf) < n:
            chunk = self.sock.recv(n - len(buf))
            if not chunk:
                raise ClientGone()
            buf += chunk
        return buf

    def read_message(self):
        parts, first_status, kind = [], None, None
        while True:
            kind, status, length = struct.unpack(">BBH", self.recv_exact(4))
            self.recv_exact(4)
            parts.append(self.recv_exact(length - 8))
            first_status = status if first_status is None else first_status
            if status & ST_EOM:
                return kind, first_status, b"".join(parts)

    def send_message(self, data, kind=PKT_REPLY):
        step = self.packet_size - 8
        chunks = [data[i:i + step] for i in range(0, len(data), step)] or [b""]
        for i, chunk in enumerate(chunks):
            status = ST_EOM if i == len(chunks) - 1 else 0
            self.sock.sendall(struct.pack(">BBHHBB", kind, status, len(chunk) + 8, self.spid, self.packet_id, 0) + chunk)
            self.packet_id = (self.packet_id + 1) % 256

    # --- login ----------------------------------------------------------------
    def prelogin_reply(self):
        options = [(0, bytes([14, 0, 0x03, 0xE8, 0, 0])), (1, b"\x02"), (2, b"\x00"), (3, b""), (4, b"\x00")]
        offset, head, body = 5 * len(options) + 1, b"", b""
        for token, value in options:
            head += struct.pack(">BHH", token, offset + len(body), len(value))
            body += value
        self.send_message(head + b"\xFF" + body)

    def login(self, data):
        def field(pos):
            off, n = struct.unpack_from("<HH", data, pos)
            return data[off:off + 2 * n]
        user = field(40).decode("utf-16-le")
        password = bytes((((b ^ 0xA5) >> 4) | (((b ^ 0xA5) & 0x0F) << 4)) for b in field(44)).decode("utf-16-le")
        database = field(68).decode("utf-16-le") or "master"
        requested = struct.unpack_from("<I", data, 8)[0]
        try:
            if not self.catalog.check_login(user, password):
                raise SqlError(18456, "Login failed for user '%s'." % user, cls=14)
            if not self.catalog.exists(database):
                raise SqlError(4060, 'Cannot open database "%s" requested by the login. The login failed.' % database, cls=11)
            self.use(database)
        except SqlError as err:
            self.send_message(tok_error(err) + tok_done(DONE_ERROR))
            return False
        self.login_db = database
        size = requested if 512 <= requested <= 32767 else 4096
        out = (tok_envchange(1, b_varchar(database), b_varchar("master"))
               + tok_envchange(7, bytes([5]) + COLLATION, b"\x00")
               + tok_envchange(2, b_varchar("us_english"), b_varchar(""))
               + tok_loginack()
               + tok_envchange(4, b_varchar(str(size)), b_varchar("4096"))
               + tok_done(0))
        self.send_message(out)
        self.packet_size = size
        return True

    def use(self, database):
        if self.transaction:
            raise SqlError(226, "USE statement not allowed within multi-statement transaction.")
        if not self.catalog.exists(database):
            raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % database)
        if self.db is not None:
            self.db.close()
        self.db = sqlite3.connect(self.catalog.path(database), timeout=BUSY_SECONDS, isolation_level=None,
                                  check_same_thread=False)
        self.db.set_progress_handler(self.check_attention, 20000)
        self.db.create_collation("TSQL_CI", tsql_ci)
        self.db_name = database

    def check_attention(self):
        """Called by SQLite while a statement runs: an ATTENTION packet (or a closed socket) aborts it."""
        if not self.attention and select.select([self.sock], [], [], 0)[0]:
            head = self.sock.recv(1, socket.MSG_PEEK)
            if not head or head[0] == PKT_ATTENTION:
                if head:
                    self.recv_exact(8)
                self.attention = True
        return 1 if self.attention else 0

    def close(self):
        if self.db is not None:
            if self.db.in_transaction:
                self.db.rollback()
            self.db.close()

    # --- requests -------------------------------------------------------------
    def serve(self):
        kind, _, data = self.read_message()
        if kind == PKT_PRELOGIN:
            self.prelogin_reply()
            kind, _, data = self.read_message()
        if kind != PKT_LOGIN7 or not self.login(data):
            return
        while True:
            kind, status, data = self.read_message()
            if status & (ST_RESET | ST_RESET_SKIPTRAN):
                self.reset_connection(keep_transaction=bool(status & ST_RESET_SKIPTRAN))
            if kind == PKT_ATTENTION:
                self.send_message(tok_done(DONE_ATTN))
                continue
            self.out, self.attention = [], False
            try:
                if kind == PKT_SQLBATCH:
                    _, p = skip_all_headers(data)
                    self.run_batch(data[p:].decode("utf-16-le"), TOK_DONE)
                elif kind == PKT_RPC:
                    self.run_rpc(data)
                elif kind == PKT_TM:
                    self.run_tm(data)
                else:
                    raise SqlError(50000, "The stand-in does not handle TDS packet type 0x%02X." % kind)
                self.finish(TOK_DONE if kind != PKT_RPC else TOK_DONEPROC, 0)
            except Exception as exc:                          # every failure goes back as an ERROR token
                err = exc if isinstance(exc, SqlError) else sql_error_from(exc) if isinstance(exc, sqlite3.Error) \
                    else SqlError(50000, "Stand-in internal error: %r" % exc)
                if self.attention:                            # cancelled: only the acknowledgement goes back
                    self.out = []
                    self.finish(TOK_DONE, DONE_ATTN)
                    self.send_message(b"".join(self.out))
                    continue
                if self.verbose or not isinstance(exc, (SqlError, sqlite3.Error)):
                    print("tdsserver: error %d: %s" % (err.number, err.message), file=sys.stderr, flush=True)
                self.out.append(tok_error(err))
                self.finish(TOK_DONE if kind != PKT_RPC else TOK_DONEPROC, DONE_ERROR)
            self.send_message(b"".join(self.out))

    def finish(self, token, status):
        """Ends the reply: the last statement's DONE becomes final, or a final DONE/DONEPROC is added."""
        if token == TOK_DONEPROC:
            self.out.append(b"\x79" + struct.pack("<i", 0 if not status else -6))
            self.out.append(tok_done(status, token=TOK_DONEPROC))
        elif not status and self.out and self.out[-1][0] == TOK_DONE:
            last = self.out[-1]
            self.out[-1] = last[:1] + struct.pack("<H", struct.unpack_from("<H", last, 1)[0] & ~DONE_MORE) + last[3:]
        else:
            self.out.append(tok_done(status))

    def reset_connection(self, keep_transaction):
        if not keep_transaction and self.db is not None and self.db.in_transaction:
            self.db.rollback()
            self.transaction = 0
        self.reset_state()
        if self.db_name != self.login_db and not self.transaction:
            self.use(self.login_db)

    def run_tm(self, data):
        _, p = skip_all_headers(data)
        request = struct.unpack_from("<H", data, p)[0]
        p += 2
        if request == 5:                                      # TM_BEGIN_XACT
            self.begin_transaction()
        elif request in (7, 8):                               # TM_COMMIT_XACT / TM_ROLLBACK_XACT
            n = data[p]
            if n:
                raise SqlError(50000, "The stand-in does not handle named transactions or savepoints.")
            old = struct.pack("<Q", self.transaction)
            if self.db.in_transaction:
                self.db.execute("COMMIT" if request == 7 else "ROLLBACK")
            self.transaction = 0
            self.out.append(tok_envchange(9 if request == 7 else 10, b"\x00", b"\x08" + old))
            if len(data) > p + 1 + 2 * n and data[p + 1 + 2 * n]:  # fBeginXact: start the next one
                self.begin_transaction()
        else:
            raise SqlError(50000, "The stand-in does not handle transaction manager request %d." % request)

    def begin_transaction(self):
        try:
            self.db.execute("BEGIN IMMEDIATE")
        except sqlite3.Error as exc:
            raise sql_error_from(exc)
        self.transaction = next(Session.descriptors)
        self.out.append(tok_envchange(8, b"\x08" + struct.pack("<Q", self.transaction), b"\x00"))

    def run_rpc(self, data):
        for proc, params in parse_rpcs(data):
            if proc != 10 and str(proc).lower() not in ("sp_executesql", "sys.sp_executesql"):
                raise SqlError(2812, "Could not find stored procedure '%s'." % proc)
            saved = dict(self.vars)
            for name, value in params[2:]:
                self.vars[name.lstrip("@").lower()] = value
            try:
                self.run_batch(params[0][1] or "", TOK_DONEINPROC)
            finally:
                self.vars = saved

    # --- batches --------------------------------------------------------------
    def run_batch(self, sql, done_token):
        if self.verbose:
            print("tdsserver[%d] %s: %s" % (self.spid, self.db_name, sql.strip()), file=sys.stderr, flush=True)
        self.done_token = done_token
        text, self.literals = protect(sql)
        nodes, _ = parse_block(split_statements(text), 0, False)
        try:
            self.run_nodes(nodes)
        except (Break, Continue):
            raise SqlError(135, "Cannot use a BREAK statement outside the scope of a WHILE statement.")
        except Return:
            pass

    def run_nodes(self, nodes):
        for node in nodes:
            self.run_node(node)

    def run_node(self, node):
        kind = node[0]
        if kind == "block":
            self.run_nodes(node[1])
        elif kind == "while":
            while self.truth(node[1]):
                try:
                    self.run_node(node[2])
                except Break:
                    break
                except Continue:
                    continue
        elif kind == "if":
            if self.truth(node[1]):
                self.run_node(node[2])
            elif node[3] is not None:
                self.run_node(node[3])
        else:
            self.run_statement(node[1])

    def params(self):
        values = dict(self.vars)
        values.update(__fetch_status=self.fetch_status, __rowcount=self.rowcount, __version=VERSION_TEXT,
                      __trancount=1 if self.transaction else 0, __spid=self.spid, __error=0)
        return values

    def query(self, sql):
        """Runs one SQLite statement; returns (column names or None, rows, rowcount)."""
        if re.search(r"(?i)\bsys_(objects|dm_db_partition_stats|database_files|tables)\b", sql):
            self.refresh_sys_views()
        try:
            cur = self.db.execute(sql, self.params())
            rows = cur.fetchall()
        except sqlite3.Error as exc:
            raise sql_error_from(exc)
        if cur.description is None:
            return None, [], cur.rowcount
        names = [d[0] if re.fullmatch(r"[\w$#@]+", d[0]) else "" for d in cur.description]
        return names, rows, len(rows)

    def evaluate(self, expression):
        return self.query("SELECT " + translate(expression, self.literals))[1][0][0]

    def truth(self, condition):
        return bool(self.evaluate("CASE WHEN (%s) THEN 1 ELSE 0 END" % condition))

    def done(self, cmd, count):
        self.rowcount = count
        status = DONE_MORE | (0 if self.nocount else DONE_COUNT)
        self.out.append(tok_done(status, cmd, count, self.done_token))

    def result(self, names, rows, types=None):
        types = types or [column_type([r[i] for r in rows]) for i in range(len(names))]
        self.out.append(tok_result(names, rows, types))
        self.done(CMD_SELECT, len(rows))

    def run_statement(self, stmt):
        kw = first_word(stmt)
        handler = getattr(self, "do_" + kw.lower(), None) if kw in STARTERS else None
        if handler is None or not handler(stmt):
            self.do_sql(stmt, kw)

    def do_sql(self, stmt, kw):
        names, rows, count = self.query(translate(stmt, self.literals))
        if names is not None:
            self.result(names, rows)
        elif kw in ("INSERT", "UPDATE", "DELETE"):
            self.done({"INSERT": CMD_INSERT, "UPDATE": CMD_UPDATE, "DELETE": CMD_DELETE}[kw], count)
        else:
            self.rowcount = 0

    # Each do_xxx handles the T-SQL forms SQLite lacks; returning False hands the statement to SQLite.
    def do_set(self, stmt):
        m = re.match(r"(?is)SET\s+(@\w+)\s*=\s*(.*)$", stmt)
        if m:
            self.vars[m.group(1)[1:].lower()] = self.evaluate(m.group(2))
        else:
            m = re.match(r"(?is)SET\s+NOCOUNT\s+(ON|OFF)\b", stmt)
            if m:
                self.nocount = m.group(1).upper() == "ON"
        return True                                           # other SET options are accepted and ignored

    def do_declare(self, stmt):
        m = re.match(r"(?is)DECLARE\s+([\w\[\]]+)\s+(?:INSENSITIVE\s+|SCROLL\s+)*CURSOR\b.*?\bFOR\s+(.*)$", stmt)
        if m:
            self.cursors[unquote_name(m.group(1)).lower()] = {"sql": translate(m.group(2), self.literals), "rows": None}
            return True
        for decl in re.split(r",\s*(?=@)", stmt[len("DECLARE"):].strip()):
            m = re.match(r"(?is)(@\w+)\s+[\w]+(?:\s*\([^)]*\))?\s*(?:=\s*(.*))?$", decl.strip())
            if not m:
                raise SqlError(102, "Incorrect syntax near '%s'." % decl.strip())
            self.vars[m.group(1)[1:].lower()] = self.evaluate(m.group(2)) if m.group(2) else None
        return True

    def cursor(self, name):
        c = self.cursors.get(unquote_name(name).lower())
        if c is None:
            raise SqlError(16916, "A cursor with the name '%s' does not exist." % unquote_name(name))
        return c

    def do_open(self, stmt):
        c = self.cursor(stmt.split(None, 1)[1])
        names, rows, _ = self.query(c["sql"])
        c.update(names=names, rows=rows, pos=0, types=[column_type([r[i] for r in rows]) for i in range(len(names))])
        return True

    def do_fetch(self, stmt):
        m = re.match(r"(?is)FETCH\s+(?:(NEXT|PRIOR|FIRST|LAST)\s+|(ABSOLUTE|RELATIVE)\s+(\S+)\s+)?(?:FROM\s+)?"
                     r"(\S+)(?:\s+INTO\s+(.*))?$", stmt)
        if not m:
            raise SqlError(102, "Incorrect syntax near 'FETCH'.")
        c = self.cursor(m.group(4))
        if c["rows"] is None:
            raise SqlError(16917, "Cursor is not open.")
        way = (m.group(1) or m.group(2) or "NEXT").upper()
        n = int(self.evaluate(m.group(3))) if m.group(3) else 0
        count = len(c["rows"])
        pos = {"NEXT": c["pos"] + 1, "PRIOR": c["pos"] - 1, "FIRST": 1, "LAST": count,
               "ABSOLUTE": n if n >= 0 else count + 1 + n, "RELATIVE": c["pos"] + n}[way]
        c["pos"] = max(0, min(pos, count + 1))
        rows = [c["rows"][c["pos"] - 1]] if 1 <= c["pos"] <= count else []
        self.fetch_status = 0 if rows else -1
        if m.group(5):
            for name, value in zip(re.findall(r"@(\w+)", m.group(5)), rows[0] if rows else []):
                self.vars[name.lower()] = value
        else:
            self.result(c["names"], rows, c["types"])
        return True

    def do_close(self, stmt):
        self.cursor(stmt.split(None, 1)[1])["rows"] = None
        return True

    def do_deallocate(self, stmt):
        self.cursor(stmt.split(None, 1)[1])
        del self.cursors[unquote_name(stmt.split(None, 1)[1]).lower()]
        return True

    def do_break(self, stmt):
        raise Break()

    def do_continue(self, stmt):
        raise Continue()

    def do_return(self, stmt):
        raise Return()

    def do_end(self, stmt):
        raise SqlError(156, "Incorrect syntax near the keyword 'END'.")

    def do_else(self, stmt):
        raise SqlError(156, "Incorrect syntax near the keyword 'ELSE'.")

    def do_print(self, stmt):
        return True

    def do_use(self, stmt):
        old = self.db_name
        self.use(unquote_name(stmt.split(None, 1)[1]))
        self.out.append(tok_envchange(1, b_varchar(self.db_name), b_varchar(old)))
        return True

    def do_truncate(self, stmt):
        self.query(translate(stmt, self.literals))            # TRUNCATE TABLE reports no row count
        return True

    def do_create(self, stmt):
        m = re.match(r"(?is)CREATE\s+(DATABASE|LOGIN|USER|ROLE|SCHEMA)\s+(\[[^\]]+\]|\S+)(.*)$", stmt)
        if not m:
            return False
        kind, name = m.group(1).upper(), unquote_name(m.group(2))
        if kind == "DATABASE":
            self.catalog.create_database(name)
        elif kind == "LOGIN":
            pw = re.search(r"(?i)PASSWORD\s*=\s*\x01(\d+)\x02", m.group(3))
            if not pw:
                raise SqlError(102, "Incorrect syntax near '%s': CREATE LOGIN needs WITH PASSWORD." % name)
            self.catalog.add_login(name, unquote_literal(self.literals[int(pw.group(1))]))
        return True                                           # users, roles and schemas grant nothing here

    def do_drop(self, stmt):
        m = re.match(r"(?is)DROP\s+DATABASE\s+(\[[^\]]+\]|\S+)", stmt)
        if m:
            self.catalog.drop_database(unquote_name(m.group(1)))
            return True
        return bool(re.match(r"(?is)DROP\s+(LOGIN|USER|ROLE)\b", stmt))

    def do_alter(self, stmt):
        return bool(re.match(r"(?is)ALTER\s+(ROLE|LOGIN|USER|DATABASE|AUTHORIZATION|SERVER\s+ROLE)\b", stmt))

    def do_grant(self, stmt):
        return True

    def do_exec(self, stmt):
        if re.match(r"(?is)EXEC(UTE)?\s+(sys\.|dbo\.)?(sp_addrolemember|sp_addsrvrolemember|sp_changedbowner|sp_adduser)\b", stmt):
            return True
        raise SqlError(2812, "Could not find stored procedure '%s'." % (stmt.split() + ["?"])[1])

    do_execute = do_exec

    # --- sys.* views, built from SQLite's own data ---------------------------------
    def refresh_sys_views(self):
        db = self.db
        tables = [r[0] for r in db.execute("SELECT name FROM main.sqlite_master WHERE type='table' "
                                           "AND name NOT LIKE 'sqlite%' ORDER BY name")]
        owner = dict(db.execute("SELECT name, tbl_name FROM main.sqlite_master WHERE type IN ('table','index')"))
        usage = db.execute("SELECT name, sum(pgsize), sum(pgsize-unused) FROM dbstat('main') GROUP BY name").fetchall()
        pages = lambda n: (n + 8191) // 8192                  # SQL Server counts 8 KB pages
        ids = {name.lower(): i + 1 for i, name in enumerate(tables)}
        objects = [(ids[t.lower()], t, "U", "USER_TABLE") for t in tables]
        stats, index_count = [], {}
        for name, size, used in usage:
            table = owner.get(name, "")
            if table.lower() not in ids:
                continue
            index_count[table] = index_count.get(table, 1) + (name != table)
            index_id = 1 if name == table else index_count[table]
            rows = db.execute('SELECT count(*) FROM main."%s"' % table.replace('"', '""')).fetchone()[0]
            stats.append((ids[table.lower()] * 1000 + index_id, ids[table.lower()], index_id, rows, pages(size), pages(used)))
        path = self.catalog.path(self.db_name)
        size = lambda p: os.path.getsize(p) if os.path.exists(p) else 0
        allocated = db.execute("PRAGMA main.page_count").fetchone()[0] * db.execute("PRAGMA main.page_size").fetchone()[0]
        files = [(1, self.db_name, 0, "ROWS", 0, "ONLINE", pages(allocated), path),
                 (2, self.db_name + "_log", 1, "LOG", 0, "ONLINE", pages(size(path + "-wal")), path + "-wal")]
        for view, columns, data in (
                ("sys_objects", "object_id, name, type, type_desc", objects),
                ("sys_tables", "object_id, name, type, type_desc", objects),
                ("sys_dm_db_partition_stats", "partition_id, object_id, index_id, row_count, reserved_page_count, "
                                              "used_page_count", stats),
                ("sys_database_files", "file_id, name, type, type_desc, state, state_desc, size, physical_name", files)):
            db.execute("DROP TABLE IF EXISTS temp.%s" % view)
            db.execute("CREATE TEMP TABLE %s (%s)" % (view, columns))
            db.executemany("INSERT INTO temp.%s VALUES (%s)" % (view, ",".join("?" * len(columns.split(",")))), data)


# ---------------------------------------------------------------------------
# Server
# ---------------------------------------------------------------------------
class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        self.request.setsockopt(socket.IPPROTO_TCP, socket.TCP_NODELAY, 1)
        session = Session(self.request, self.server.catalog, self.server.verbose)
        try:
            session.serve()
        except (ClientGone, ConnectionError):
            pass
        finally:
            session.close()


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    ap = argparse.ArgumentParser(description="SQL Server stand-in (TDS 7.4 over SQLite)")
    ap.add_argument("--host", default="127.0.0.1")
    ap.add_argument("--port", type=int, default=1433, help="0 picks a free port")
    ap.add_argument("--data", required=True, help="folder holding one SQLite file per database")
    ap.add_argument("--user", default="sa")
    ap.add_argument("--password", required=True)
    ap.add_argument("--ready-file", help="file the port number is written to once listening")
    ap.add_argument("--verbose", action="store_true", help="print every SQL batch and error to stderr")
    args = ap.parse_args()
    server = Server((args.host, args.port), Handler)
    server.catalog = Catalog(args.data, args.user, args.password)
    server.verbose = args.verbose
    port = server.server_address[1]
    if args.ready_file:
        with open(args.ready_file, "w") as f:
            f.write(str(port))
    print("listening on %s:%d" % (args.host, port), flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
