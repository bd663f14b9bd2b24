#!/usr/bin/env python3
"""Stand-in for the web that FlashMagic reaches: the search engine (mp3.baidu.com), its transfer
page on the fixed address 202.108.23.172, and the sites whose pages and movies the program reads.
An HTTP server on 127.0.0.1 that answers proxy requests (point http_proxy at it) and serves a
folder of sites, ROOT/host/path. It does the search engine's work for real over that folder.

    python3 stubs/web/server.py ROOT [PORT]     (PORT 0 or none: a free port; the port is printed)
"""
import html
import os
import re
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

SEARCH_HOST = "mp3.baidu.com"
TRANSFER_HOST = "202.108.23.172"
PAGE_SIZE = 10


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        host = url.netloc or self.headers.get("Host", "")
        if host == SEARCH_HOST and url.path == "/m":
            self.reply(self.search(url.query))
        elif host == TRANSFER_HOST and url.path == "/m":
            match = re.search(r"word=,([^,]*),,", urllib.parse.unquote(url.query))
            self.reply("<html>\n<a href=\"%s\">%s</a>\n</html>\n" % (match.group(1), match.group(1)) if match else None)
        else:
            path = os.path.normpath(os.path.join(ROOT, host, urllib.parse.unquote(url.path).lstrip("/")))
            inside = path.startswith(os.path.abspath(ROOT) + os.sep)
            self.reply(open(path, "rb").read() if inside and os.path.isfile(path) else None)

    def search(self, query):
        params = urllib.parse.parse_qs(query)
        words = params.get("word", [""])[0].lower().split()
        start = int(params.get("pn", ["0"])[0])
        movies = []
        for folder, _, files in sorted(os.walk(ROOT)):
            for name in sorted(files):
                stem, ext = os.path.splitext(name)
                if ext.lower() == ".swf" and all(w in stem.lower() for w in words):
                    movies.append((stem, "http://" + os.path.relpath(os.path.join(folder, name), ROOT)))
        word = urllib.parse.quote_plus(" ".join(words))
        lines = ["<html><body>"]
        for stem, link in movies[start:start + PAGE_SIZE]:
            lines.append("<a href=\"http://%s/m?ct=134217728&tn=baidusg,%s&word=%s,%s,,[%s]\" target=_blank>%s</a><br>"
                         % (TRANSFER_HOST, stem, word, link, stem, html.escape(stem)))
        if start + PAGE_SIZE < len(movies):
            lines.append("<a href=http://%s/m?word=%s&pn=%d><font>下一页</font></a>" % (SEARCH_HOST, word, start + PAGE_SIZE))
        lines.append("</body></html>")
        return "\n".join(lines) + "\n"

    def reply(self, body):
        if body is None:
            self.send_error(404)
            return
        data = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    ROOT = os.path.abspath(sys.argv[1])
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 0), Handler)
    print(server.server_address[1], flush=True)
    server.serve_forever()
