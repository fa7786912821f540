#!/bin/bash
# serial.sh - the serial line to the plain stand-in for the fiscal cash register device.
# socat makes a pseudo-terminal pair: one end is linked as /dev/ttyS<N> (Mono's
# SerialPort.GetPortNames lists only /dev/ttyS* and /dev/ttyUSB*), the stand-in (stubs/kasa.py)
# serves the other end. It also builds stubs/ptyshim.so, which the program needs under Mono to
# open a pty (run it as LD_PRELOAD=<repo>/stubs/ptyshim.so mono ...).
#
# Usage: stubs/serial.sh [--port /dev/ttyS9] [--side /tmp/kasa-pty] KASA.PY-ARGS...
#   e.g. stubs/serial.sh --port /dev/ttyS9 --family esc --root tests/data/karta -v
# Stops socat and kasa.py together (when kasa.py ends, on Ctrl+C, or on a kill of this script).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=/dev/ttyS9 side=/tmp/kasa-pty
while [ $# -gt 0 ]; do
	case "$1" in
		--port) port=$2; shift 2 ;;
		--side) side=$2; shift 2 ;;
		*) break ;;
	esac
done

if ! command -v socat >/dev/null; then
	# apt-get may be busy with another install: wait for its lock
	for _ in $(seq 120); do
		if apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq socat; then break; fi
		sleep 5
	done
fi
if [ ! -e "$here/ptyshim.so" ] || [ "$here/ptyshim.c" -nt "$here/ptyshim.so" ]; then
	gcc -shared -fPIC -o "$here/ptyshim.so" "$here/ptyshim.c" -ldl
fi

rm -f "$port" "$side"
socat -d -d "pty,raw,echo=0,link=$port" "pty,raw,echo=0,link=$side" 2>"$side.log" &
socat_pid=$! kasa_pid=
cleanup() { kill $kasa_pid $socat_pid 2>/dev/null || true; rm -f "$side"; }
trap cleanup EXIT
trap 'cleanup; exit 143' TERM INT
for _ in $(seq 50); do [ -e "$port" ] && [ -e "$side" ] && break; sleep 0.1; done
[ -e "$port" ] && [ -e "$side" ] || { echo "socat made no pty pair (see $side.log)" >&2; exit 1; }
echo "serial.sh: program side $port, stand-in side $side;" \
	"run the program with LD_PRELOAD=$here/ptyshim.so" >&2
python3 "$here/kasa.py" --serial "$side" "$@" &
kasa_pid=$!
wait $kasa_pid
