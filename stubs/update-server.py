#!/usr/bin/env python3
"""Stands in for the program's update server, which cannot be had.

Answers every GET on 127.0.0.1, at the port that src/App.config's UpdateUrl names, with the
version number given on the command line:  python3 stubs/update-server.py 2.0.0.0
"""
import os, re, sys
from http.server import BaseHTTPRequestHandler, HTTPServer

version = sys.argv[1]
config = open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "src", "App.config")).read()
port = int(re.search(r'key="UpdateUrl" value="http://[^:/"]+:(\d+)', config).group(1))


class Answer(BaseHTTPRequestHandler):
    def do_GET(self):
        body = version.encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", port), Answer).serve_forever()
