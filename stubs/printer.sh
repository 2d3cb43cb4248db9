#!/bin/bash
# Stand-in for a printer: starts cupsd and a default queue FilePrinter that writes each job, as
# PostScript, to a file ($PRINTER_OUT, default /tmp/meltevel-print/print.out); stops cupsd by the id
# it was started with. A file device needs "FileDevice Yes" in /etc/cups/cups-files.conf (.ci/run
# sets it). A raw queue writes nothing for a one-file job, so the queue gets a plain PostScript PPD.
#   stubs/printer.sh start|stop
set -e
out="${PRINTER_OUT:-/tmp/meltevel-print/print.out}"
pid=/run/cups/meltevel-cupsd.pid
case "$1" in
start)
  mkdir -p /run/cups "$(dirname "$out")"
  rm -f "$out"
  /usr/sbin/cupsd -f >/dev/null 2>&1 &
  echo $! >"$pid"
  for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
  ppd="$(dirname "$out")/FilePrinter.ppd"
  cat >"$ppd" <<'PPD'
*PPD-Adobe: "4.3"
*FormatVersion: "4.3"
*FileVersion: "1.0"
*LanguageVersion: English
*LanguageEncoding: ISOLatin1
*PCFileName: "FILEPRN.PPD"
*Manufacturer: "Generic"
*Product: "(File printer)"
*ModelName: "File printer"
*ShortNickName: "File printer"
*NickName: "File printer"
*PSVersion: "(3010.000) 0"
*LanguageLevel: "3"
*ColorDevice: True
*DefaultColorSpace: RGB
*OpenUI *PageSize: PickOne
*DefaultPageSize: A4
*PageSize A4: "<</PageSize[595 842]>>setpagedevice"
*CloseUI: *PageSize
*DefaultImageableArea: A4
*ImageableArea A4: "0 0 595 842"
*DefaultPaperDimension: A4
*PaperDimension A4: "595 842"
PPD
  lpadmin -p FilePrinter -E -v "file://$out" -P "$ppd" 2>/dev/null
  lpadmin -d FilePrinter ;;
stop)
  [ -e "$pid" ] && kill "$(cat "$pid")" 2>/dev/null || true
  rm -f "$pid" ;;
*)
  echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
