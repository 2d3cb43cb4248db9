#!/usr/bin/python3
"""Stand-in for a network analyzer's file system and FTP server (the device itself cannot be had).

Writes ROOT/E/survey.txt, ROOT/E/template.txt, ROOT/E/log<year>/datalog<a-x>.<day> (hourly files
for the recent hours, computed from a signal) and ROOT/A/options.txt (kept once written, since the
program uploads it). With --serve it also serves ROOT over FTP (pyftpdlib) on 127.0.0.1, to the user
the program sends (FTP_USER / FTP_PASSWORD) and to anonymous, and rewrites the files every minute.
A file is only rewritten when its content changes, so its time tells a new download what changed.

survey.txt: one tab-separated line per session (start, end, site, equipment type, equipment name,
test number, operator; times yyyy-MM-dd HH:mm:ss, an open session has an empty end), each followed
by its notes, one line each: NOTE, time, text.
"""
import argparse, datetime, math, os, struct, threading, time

CHANNELS = 2          # channel records in each minute
NPARMS = 80           # slots (parameters) per channel record, 2 bytes each
MISSING = -32640      # 0x8080, the readers' mark for a value not logged
# slot: (middle, swing) of the logged integer; the template's decimals are in these numbers
SIGNALS = {0: (5000, 3000), 1: (350, 50), 2: (400, 100), 3: (50, 30), 4: (1000, 100),
           5: (120, 30), 6: (400, 60), 7: (800, 200), 8: (150, 80), 9: (150, 80), 10: (150, 50),
           14: (2500, 1000), 15: (50, 20), 19: (150, 50), 20: (150, 50), 24: (50, 40),
           25: (50, 40), 26: (50, 40), 29: (1000, 500), 30: (40, 20)}
STATES = {21: 2, 22: 2, 23: 3, 31: 3}   # slots that log a state number 0..n-1
NAMES = {0: "Firing rate", 1: "Stack temperature", 2: "O2", 3: "CO", 4: "CO2", 5: "Efficiency",
         6: "Exhaust temperature", 7: "Flame signal", 8: "Burner load SPM", 9: "Burner load",
         10: "Excess air", 14: "Combustion air setpoint", 29: "Minimum firing rate", 30: "Trim"}
OPTIONS = [["Plant North", "Plant South"], ["Boiler", "Furnace"], ["B1", "B2", "F1"],
           ["J. Smith", "A. Jones"], ["Burner adjusted", "Air damper opened", "Fuel changed"]]


def value(channel, slot, minute):
    """The logged value of a slot at a minute (minutes since the epoch, local time)."""
    if slot in STATES:
        return (minute // 20 + slot) % STATES[slot]
    middle, swing = SIGNALS.get(slot, (100, 50))
    return int(round(middle + swing * math.sin(2 * math.pi * (minute / 90.0 + slot / 7.0 + channel / 3.0))))


def day_code(day):
    """The three digits after the dot of the day's daily file name (days since 1978 plus one)."""
    return "%03d" % (((day - datetime.date(1978, 1, 1)).days + 1) % 1000)


def hourly_file(hour_start, now):
    """An hourly datalog: a header record (channel map at 0, then at 256 the record number of
    minute 0 and the channel count), then one record per minute of CHANNELS * NPARMS words."""
    record = CHANNELS * NPARMS * 2
    first = 1 + -(-260 // record)
    header = bytearray(record * (first - 1))
    for c in range(CHANNELS):
        struct.pack_into("<h", header, 2 * c, 1)
    struct.pack_into("<BBh", header, 256, first, 0, CHANNELS)
    data = bytearray(header)
    for m in range(60):
        t = hour_start + datetime.timedelta(minutes=m)
        stamp = int(time.mktime(t.timetuple())) // 60
        for c in range(1, CHANNELS + 1):
            for s in range(NPARMS):
                data += struct.pack("<h", value(c, s, stamp) if t <= now else MISSING)
    return bytes(data)


def write(path, content):
    os.makedirs(os.path.dirname(path), exist_ok=True)
    if os.path.exists(path):
        with open(path, "rb") as f:
            if f.read() == content:
                return
    with open(path, "wb") as f:
        f.write(content)


def read_options(path):
    if not os.path.exists(path):
        text = "".join("".join(e.ljust(25, "\0") for e in names).ljust(512, "\0") for names in OPTIONS)
        write(path, text.encode("ascii"))
    text = open(path, "rb").read().decode("latin-1")
    return [[text[s * 512 + i * 25:s * 512 + i * 25 + 25].strip("\0").strip() for i in range(16)
             if text[s * 512 + i * 25:s * 512 + i * 25 + 25].strip("\0").strip()] or ["-"] for s in range(5)]


def survey(hour0, hours, options):
    """Two closed sessions with notes inside the logged hours and an open one this hour."""
    sites, types, names, operators, notes = options
    fmt = lambda t: t.strftime("%Y-%m-%d %H:%M:%S")
    first = hour0 - datetime.timedelta(hours=hours - 1)
    last = hour0 - datetime.timedelta(hours=1)
    lines = []
    for n, start in enumerate([first, last, hour0]):
        end = "" if start == hour0 else fmt(start + datetime.timedelta(minutes=50))
        lines.append("\t".join([fmt(start + datetime.timedelta(minutes=5)), end, sites[n % len(sites)],
                                types[n % len(types)], names[n % len(names)], str(n + 1), operators[n % len(operators)]]))
        if end:
            for k in range(2):
                note = notes[(n + k) % len(notes)]
                lines.append("\t".join(["NOTE", fmt(start + datetime.timedelta(minutes=15 + 20 * k)), note]))
    return ("\r\n".join(lines) + "\r\n").encode("ascii")


def generate(root, hours):
    now = datetime.datetime.now().replace(second=0, microsecond=0)
    hour0 = now.replace(minute=0)
    options = read_options(os.path.join(root, "A", "options.txt"))
    write(os.path.join(root, "E", "survey.txt"), survey(hour0, hours, options))
    template = "".join("1\t%d\t%s\r\n" % (s, n) for s, n in sorted(NAMES.items()))
    write(os.path.join(root, "E", "template.txt"), template.encode("ascii"))
    for h in range(hours):
        start = hour0 - datetime.timedelta(hours=h)
        name = "datalog%s.%s" % (chr(ord("a") + start.hour), day_code(start.date()))
        write(os.path.join(root, "E", "log%d" % start.year, name), hourly_file(start, now))


def serve(root, hours, host, port):
    from pyftpdlib.authorizers import DummyAuthorizer
    from pyftpdlib.handlers import FTPHandler
    from pyftpdlib.servers import FTPServer
    authorizer = DummyAuthorizer()
    authorizer.add_user("FTP_USER", "FTP_PASSWORD", root, perm="elradfmw")
    authorizer.add_anonymous(root, perm="elradfmw")
    FTPHandler.authorizer = authorizer
    FTPHandler.use_gmt_times = False

    def refresh():
        while True:
            time.sleep(60 - time.time() % 60 + 1)
            generate(root, hours)
    threading.Thread(target=refresh, daemon=True).start()
    FTPServer((host, port), FTPHandler).serve_forever()


if __name__ == "__main__":
    p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    p.add_argument("root")
    p.add_argument("--hours", type=int, default=6)
    p.add_argument("--serve", action="store_true")
    p.add_argument("--host", default="127.0.0.1")
    p.add_argument("--port", type=int, default=21)
    a = p.parse_args()
    a.root, a.hours = os.path.abspath(a.root), max(a.hours, 3)
    generate(a.root, a.hours)
    if a.serve:
        serve(a.root, a.hours, a.host, a.port)
