#!/bin/sh
# Baut alles, startet den Geräte-Stand-in (stubs/start-device.sh: socat und stubs/Device) und das
# Programm an dessen Schnittstelle. Ohne Bildschirm (kein DISPLAY) läuft das Programm unter xvfb-run.
set -e
cd "$(dirname "$0")"
export FONTCONFIG_FILE="$PWD/fonts.conf"
dotnet build DRAVOVIK.slnx -nologo -v q >&2
port=$(stubs/start-device.sh "$@")
trap 'kill $(cat /tmp/ttyVARECO.pids) 2>/dev/null' EXIT INT TERM
set -- env LD_PRELOAD="$PWD/stubs/ptyshim/ptyshim.so" mono DRAVOVIK.TALNEDOR.VarecoPlus/bin/Debug/net48/DRAVOVIK.TALNEDOR.VarecoPlus.exe "$port"
if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a -s "-screen 0 1280x1024x24" "$@"; fi
