#!/bin/bash
# Starts and stops the stand-in devices for runs and tests: the network analyzer (stubs/analyzer_gen.py:
# its generated folder served by pyftpdlib FTP on 127.0.0.1:21), the UDP discovery responder
# (stubs/responder.py on 127.0.0.1:9999) and the touchscreen's device folder. Each process is ended
# by the id it was started with.
#   stubs/standins.sh start|stop
# Settings (environment): STANDINS_DIR (default /tmp/meltevel-standins), ANALYZER_MODEL (BELLATIX),
# ANALYZER_SERIAL (10001), TS_MODEL (BELLATIX), TS_SERIAL (20001), TS_BASE (\Storage Card\SDS).
set -e
here="$(cd "$(dirname "$0")" && pwd)"
py=/usr/bin/python3
dir="${STANDINS_DIR:-/tmp/meltevel-standins}"
export TOUCHSCREEN_DEVICE_DIR="${TOUCHSCREEN_DEVICE_DIR:-$dir/touchscreen}"

case "$1" in
start)
  mkdir -p "$dir"
  "$py" "$here/analyzer_gen.py" "$dir/analyzer" --serve >"$dir/analyzer.log" 2>&1 &
  echo $! >"$dir/analyzer.pid"
  "$py" "$here/responder.py" --model "${ANALYZER_MODEL:-BELLATIX}" --serial "${ANALYZER_SERIAL:-10001}" \
    --ts-model "${TS_MODEL:-BELLATIX}" --ts-serial "${TS_SERIAL:-20001}" --ts-base "${TS_BASE:-\\Storage Card\\SDS}" \
    >"$dir/responder.log" 2>&1 &
  echo $! >"$dir/responder.pid"
  # Touchscreen device folder ($TOUCHSCREEN_DEVICE_DIR): written by stubs/TouchscreenDevice, which keeps logging.
  mono "$here/TouchscreenDevice/bin/Debug/net48/TouchscreenDevice.exe" "$TOUCHSCREEN_DEVICE_DIR" "${TS_SERIAL:-20001}" \
    "${TS_BASE:-\\Storage Card\\SDS}" --follow >"$dir/touchscreen.log" 2>&1 &
  echo $! >"$dir/touchscreen.pid"
  for i in $(seq 50); do [ -e "$TOUCHSCREEN_DEVICE_DIR/Storage Card/RCMdeviceInfo.txt" ] && break; sleep 0.2; done

  for i in $(seq 50); do
    kill -0 "$(cat "$dir/analyzer.pid")" 2>/dev/null || break
    (exec 3<>/dev/tcp/127.0.0.1/21) 2>/dev/null && exit 0
    sleep 0.2
  done
  echo "the stand-in FTP server did not start; see $dir/analyzer.log" >&2; exit 1 ;;
stop)
  for f in "$dir"/*.pid; do
    [ -e "$f" ] || continue
    kill "$(cat "$f")" 2>/dev/null || true
    rm -f "$f"
  done
  rm -rf "$TOUCHSCREEN_DEVICE_DIR" ;;  # no device folder: the touchscreen is detached
*)
  echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
