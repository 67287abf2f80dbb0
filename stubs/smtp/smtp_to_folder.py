#!/usr/bin/env python3
# Stands in for the SMTP server the mail code sends to (SendMail / SMTPCheck): Python 3.11's
# standard smtpd module receives on 127.0.0.1 and stores each message as smtpd hands it over
# (lines joined with LF, after two X-Envelope-* lines), one .eml file per message in FOLDER.
# usage: smtp_to_folder.py FOLDER [PORT]   (no PORT: a free port)   Prints "port N" once listening.
import os, sys, warnings
warnings.simplefilter("ignore", DeprecationWarning)
import asyncore, smtpd

class FolderServer(smtpd.SMTPServer):
    count = 0

    def process_message(self, peer, mailfrom, rcpttos, data, **kwargs):
        FolderServer.count += 1
        name = os.path.join(sys.argv[1], "%04d.eml" % FolderServer.count)
        with open(name + ".tmp", "wb") as f:
            f.write(b"X-Envelope-From: " + mailfrom.encode() + b"\nX-Envelope-To: " + ",".join(rcpttos).encode() + b"\n" + data)
        os.rename(name + ".tmp", name)

server = FolderServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 0), None)
print("port", server.socket.getsockname()[1], flush=True)
asyncore.loop()
