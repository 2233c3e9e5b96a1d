#!/usr/bin/env python3
# Stand-in for the publisher's in-app ad server (in_app_ad.php and icons/), which can't be had here.
# Usage: python3 server.py PORT. It listens on 127.0.0.1:PORT as an HTTP proxy, so the game's URLs stay
# as they are: start the game with http_proxy=http://127.0.0.1:PORT to point it at this machine.
import os, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))

class Handler(BaseHTTPRequestHandler):
    def answer(self, code, body):
        self.send_response(code)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    # The apps of apps.txt (platform|language|name|description|icon|url) for the form's platform and language.
    def do_POST(self):
        if urllib.parse.urlsplit(self.path).path != "/in_app_ad.php":
            return self.answer(404, b"")
        form = urllib.parse.parse_qs(self.rfile.read(int(self.headers.get("Content-Length", 0))).decode())
        with open(os.path.join(HERE, "apps.txt"), encoding="utf-8") as f:
            apps = [line.split("|", 2) for line in f.read().splitlines()]
        self.answer(200, "|".join(app for platform, language, app in apps
                                  if [platform] == form.get("platform") and [language] == form.get("language")).encode())

    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path
        icon = os.path.join(HERE, "icons", path[len("/icons/"):])
        if not path.startswith("/icons/") or not os.path.isfile(icon):
            return self.answer(404, b"")
        with open(icon, "rb") as f:
            self.answer(200, f.read())

HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
