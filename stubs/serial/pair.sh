#!/bin/sh
# Stand-in for a serial device: a socat pty pair (default /dev/ttyUSB90 <-> /dev/ttyUSB91) and the modem-line preload library.
# Usage: eval "$(sh stubs/serial/pair.sh [A B])" starts it (once) and exports LD_PRELOAD; "pair.sh stop" ends it.
set -e
D=$(cd "$(dirname "$0")" && pwd)
OUT=${SERIAL_STUB_DIR:-/tmp/valvobex-serial}
mkdir -p "$OUT"
if [ "$1" = stop ]; then
    for f in "$OUT"/*.pid; do
        [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null; rm -f "$f"
    done
    exit 0
fi
A=${1:-/dev/ttyUSB90}
B=${2:-/dev/ttyUSB91}
P=$OUT/${A##*/}.pid
SO=$OUT/modemlines.so
[ "$SO" -nt "$D/modemlines.c" ] || gcc -shared -fPIC -O2 -o "$SO" "$D/modemlines.c" -ldl
if ! { [ -f "$P" ] && kill -0 "$(cat "$P")" 2>/dev/null && [ -e "$A" ] && [ -e "$B" ]; }; then
    rm -f "$A" "$B"
    nohup socat pty,raw,echo=0,link="$A" pty,raw,echo=0,link="$B" >"$OUT/socat.log" 2>&1 &
    echo $! >"$P"
    i=0
    while [ ! -e "$A" ] || [ ! -e "$B" ]; do
        i=$((i + 1))
        [ $i -gt 50 ] && { cat "$OUT/socat.log" >&2; exit 1; }
        sleep 0.1
    done
fi
echo "export LD_PRELOAD=$SO"
echo "# serial pair: $A <-> $B" >&2
