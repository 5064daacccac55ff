#!/usr/bin/env bash
# Stand-in for a meter on a serial port. Makes a pseudo-terminal pair with socat, links the end
# that the program opens at PORT, and sends the frames of FRAMES (one a line, each ended with CR
# LF as a meter sends it) into the other end over and over, one frame every INTERVAL seconds.
# Usage: meter.sh PORT FRAMES [INTERVAL]   e.g. meter.sh /tmp/ttyDMM stubs/serial/ut70b.frames
set -euo pipefail
port=$1
frames=$2
interval=${3:-0.5}
socat pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$port.in" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null' EXIT
trap 'exit 0' TERM INT
while [ ! -e "$port.in" ]; do sleep 0.1; done
exec 3>"$port.in"
while true; do
    while IFS= read -r frame || [ -n "$frame" ]; do
        printf '%s\r\n' "$frame" >&3
        sleep "$interval"
    done < "$frames"
done
