#!/usr/bin/python3
"""Stand-in for the FenreTix3 admin server (a server that commands other machines; not rebuilt).

HTTPS on 127.0.0.1:5506 and FTP on 127.0.0.1:21. Every HTTP request, whatever its path, is
appended as one JSON line to <state>/requests.log; the answer is the bytes of the file in
<replies> named after the last part of the path (ClientAuth.page, LoginClientAttest.page ...),
read on each request, so a run or a test sets a reply by writing that file. No file: 404.
FTP accepts the user and password of FenreTix.Constant.BackupConst and stores into <state>/ftp.

Folders: STUB_STATE (default stubs/.state), STUB_REPLIES (default <state>/replies).
"""
import email
import email.policy
import json
import os
import ssl
import threading
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
STATE = os.environ.get("STUB_STATE") or os.path.join(HERE, ".state")
REPLIES = os.environ.get("STUB_REPLIES") or os.path.join(STATE, "replies")
UPLOADS = os.path.join(STATE, "uploads")
FTP_ROOT = os.path.join(STATE, "ftp")
FTP_USER = os.environ.get("STUB_FTP_USER", "FTP_USER_PLACEHOLDER")
FTP_PASSWORD = os.environ.get("STUB_FTP_PASSWORD", "FTP_PASSWORD_PLACEHOLDER")
LOCK = threading.Lock()


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def handle_request(self):
        url = urllib.parse.urlsplit(self.path)
        page = url.path.rsplit("/", 1)[-1]
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        record = {"method": self.command, "path": url.path, "page": page,
                  "query": dict(urllib.parse.parse_qsl(url.query, keep_blank_values=True))}
        ctype = self.headers.get("Content-Type", "")
        with LOCK:
            if ctype.startswith("multipart/form-data"):
                record["fields"], record["files"] = {}, []
                msg = email.message_from_bytes(b"Content-Type: " + ctype.encode() + b"\r\n\r\n" + body,
                                               policy=email.policy.HTTP)
                for part in msg.iter_parts():
                    name = part.get_param("name", header="content-disposition")
                    filename = part.get_filename()
                    data = part.get_payload(decode=True) or b""
                    if filename is None:
                        record["fields"][name] = data.decode("utf-8", "replace")
                        continue
                    os.makedirs(UPLOADS, exist_ok=True)
                    saved = os.path.join(UPLOADS, "%d_%s" % (len(os.listdir(UPLOADS)), os.path.basename(filename)))
                    with open(saved, "wb") as f:
                        f.write(data)
                    record["files"].append({"field": name, "filename": filename, "saved": saved})
            else:
                record["form"] = dict(urllib.parse.parse_qsl(body.decode("utf-8", "replace"), keep_blank_values=True))
            with open(os.path.join(STATE, "requests.log"), "a", encoding="utf-8") as log:
                log.write(json.dumps(record, ensure_ascii=False) + "\n")
        reply = os.path.join(REPLIES, page)
        if page and os.path.isfile(reply):
            with open(reply, "rb") as f:
                data = f.read()
            self.send_response(200)
        else:
            data = b"not found"
            self.send_response(404)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    do_GET = do_POST = handle_request

    def log_message(self, format, *args):
        pass


def main():
    os.makedirs(REPLIES, exist_ok=True)
    os.makedirs(FTP_ROOT, exist_ok=True)
    authorizer = DummyAuthorizer()
    authorizer.add_user(FTP_USER, FTP_PASSWORD, FTP_ROOT, perm="elradfmwMT")
    handler = FTPHandler
    handler.authorizer = authorizer
    ftp = FTPServer(("127.0.0.1", 21), handler)
    threading.Thread(target=ftp.serve_forever, daemon=True).start()

    httpd = ThreadingHTTPServer(("127.0.0.1", 5506), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(os.path.join(STATE, "cert.pem"), os.path.join(STATE, "key.pem"))
    httpd.socket = context.wrap_socket(httpd.socket, server_side=True)
    httpd.serve_forever()


if __name__ == "__main__":
    main()
