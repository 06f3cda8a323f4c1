#!/usr/bin/env python3
"""Stand-in for the promo host that readTxtURL reads: serves the files in this folder (Ads/links.txt,
Ads/titles.txt, Ads/icon.png) on 127.0.0.1 for whatever host a request names, so that
http_proxy=http://127.0.0.1:PORT points the scripts' fixed addresses here.
Usage: python3 stubs/promo/server.py [PORT]   (8000 when no port is given)"""
import http.server
import os
import sys
import urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def __init__(self, *args, **kwargs):
        super().__init__(*args, directory=os.path.dirname(os.path.abspath(__file__)), **kwargs)

    def translate_path(self, path):
        # A request through a proxy names the whole address; only its path is looked up here.
        return super().translate_path(urllib.parse.urlsplit(path).path)


port = int(sys.argv[1]) if len(sys.argv) > 1 else 8000
server = http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler)
print("promo host on 127.0.0.1:%d" % port, flush=True)
server.serve_forever()
