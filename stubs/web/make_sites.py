#!/usr/bin/env python3
"""Writes a small folder of sites for the web stand-in (server.py): www.site.example/page.html with
two embedded movies, one relative and one absolute, and twelve tiny .swf movies to search for.

    python3 stubs/web/make_sites.py ROOT
"""
import os
import struct
import sys
import zlib


def swf(frames, rate=12, width=320, height=240, compressed=False):
    bits = "{:05b}".format(15) + "".join("{:015b}".format(v * 20) for v in (0, width, 0, height))
    bits += "0" * (-len(bits) % 8)
    body = bytes(int(bits[i:i + 8], 2) for i in range(0, len(bits), 8))
    body += bytes([0, rate]) + struct.pack("<H", frames) + b"\x40\x00\x00\x00"
    head = struct.pack("<I", 8 + len(body))
    return b"CWS\x06" + head + zlib.compress(body) if compressed else b"FWS\x06" + head + body


root = os.path.join(sys.argv[1], "www.site.example")
os.makedirs(os.path.join(root, "flash"), exist_ok=True)
for i in range(1, 13):
    with open(os.path.join(root, "flash", "cartoon%02d.swf" % i), "wb") as f:
        f.write(swf(24 * i, compressed=i % 2 == 0))
with open(os.path.join(root, "page.html"), "w") as f:
    f.write('<html><body>\n<embed src="flash/cartoon01.swf" width=320 height=240>\n'
            '<embed src="http://www.site.example/flash/cartoon02.swf" width=320 height=240>\n</body></html>\n')
