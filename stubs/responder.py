#!/usr/bin/python3
"""Stand-in for the devices' UDP discovery on port 9999 (a network analyzer and a touchscreen).

Answers a network analyzer's query (a zero byte then "Is anybody there?") with 20 header bytes (the
MAC at bytes 6-11, the address at 12-15) then "<model> Ver<version> SN<serial>", and a touchscreen's
query (a zero byte then "Request RCM ID from") with
"TS+<BELLATIX revision>+<address>+<MAC>+<model>+<revision>+<serial>+<base path>".
Each device answers only when its serial is given.
"""
import argparse, socket, zlib


def mac(serial):
    return bytes([0x00, 0x50, 0xC2]) + zlib.crc32(serial.encode()).to_bytes(4, "big")[:3]


def answer(query, a):
    if b"Is anybody there?" in query and a.serial:
        text = "%s Ver%s SN%s" % (a.model, a.version, a.serial)
        return bytes(6) + mac(a.serial) + socket.inet_aton(a.host) + bytes(4) + text.encode("ascii")
    if b"Request RCM ID from" in query and a.ts_serial:
        m = ":".join("%02X" % b for b in mac(a.ts_serial))
        return "+".join(["TS", a.ts_bellatix, a.host, m, a.ts_model, a.ts_revision, a.ts_serial, a.ts_base]).encode("ascii")
    return None


if __name__ == "__main__":
    p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    p.add_argument("--host", default="127.0.0.1")
    p.add_argument("--port", type=int, default=9999)
    p.add_argument("--model", default="BELLATIX")
    p.add_argument("--version", default="2.5")
    p.add_argument("--serial", default="")
    p.add_argument("--ts-model", default="BELLATIX")
    p.add_argument("--ts-revision", default="1.0")
    p.add_argument("--ts-bellatix", default="3.1")
    p.add_argument("--ts-serial", default="")
    p.add_argument("--ts-base", default="\\Storage Card\\SDS")
    a = p.parse_args()
    s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    s.bind((a.host, a.port))
    while True:
        query, sender = s.recvfrom(1024)
        reply = answer(query, a)
        if reply:
            s.sendto(reply, sender)
