#!/usr/bin/env python3
"""Stand-in for the game's update server, which tells the latest version number.

Usage: update_server.py PORT VERSION
Answers every GET with VERSION as text/plain, on 127.0.0.1:PORT, and logs nothing. The game reaches
it through http_proxy=http://127.0.0.1:PORT.
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        body = sys.argv[2].encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
