#!/bin/sh
# Starts the stand-ins for the cable and the controller device: builds the pty shim (stand-in for
# the modem-control lines) if missing, links a pseudo-terminal pair with socat and runs the device
# stand-in on one end. Prints the port the program must be given (start it with
# LD_PRELOAD=stubs/ptyshim/ptyshim.so). Arguments go to the stand-in (e.g. --speed 10, --user x=y).
# Stop: kill $(cat /tmp/ttyVARECO.pids). VARECO_TTY (default /tmp/ttyVARECO) and VARECO_LOG (default $VARECO_TTY.log) move the pty links and the log.
set -e
here=$(cd "$(dirname "$0")" && pwd)
tty=${VARECO_TTY:-/tmp/ttyVARECO}
log=${VARECO_LOG:-$tty.log}
[ -f "$here/ptyshim/ptyshim.so" ] || gcc -shared -fPIC -o "$here/ptyshim/ptyshim.so" "$here/ptyshim/ptyshim.c" -ldl
exe="$here/Device/bin/Debug/net48/Device.exe"
[ -f "$exe" ] || dotnet build "$here/Device/Device.csproj" >&2
: > "$log"
rm -f "${tty}0" "${tty}1"
socat pty,raw,echo=0,link="${tty}0" pty,raw,echo=0,link="${tty}1" >>"$log" 2>&1 &
echo $! > "$tty.pids"
while [ ! -e "${tty}1" ]; do sleep 0.1; done
mono "$exe" --port "${tty}1" "$@" >>"$log" 2>&1 &
echo $! >> "$tty.pids"
until grep -q "listening on ${tty}1" "$log" 2>/dev/null; do sleep 0.2; kill -0 $! || { cat "$log" >&2; exit 1; }; done
echo "${tty}0"
