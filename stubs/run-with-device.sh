#!/usr/bin/env bash
# Starts the PGA309 device stand-in (stubs/native/pga309dev) on a pty whose path is the port the
# program's config.xml names, then runs a program of this repository under Mono with the
# modem-line shim preloaded (under xvfb-run when there is no display); stops the device after.
# Usage: stubs/run-with-device.sh PROGRAM_DIR EXE [pga309dev options: -i IMAGE -t TINDEX -d DUMP]
set -u
root=$(cd "$(dirname "$0")/.." && pwd)
dir=$1; exe=$2; shift 2
port=${PGA309_PORT:-/tmp/pga309-port}
make -s -C "$root/stubs/native" || exit 1
"$root/stubs/native/pga309dev" "$port" "$@" &
dev=$!
trap 'kill $dev 2>/dev/null' EXIT
for _ in $(seq 50); do [ -e "$port" ] && break; sleep 0.1; done
cd "$dir" || exit 1
export MONO_IOMAP=all LD_PRELOAD="$root/stubs/native/libfakemodem.so"
if [ -n "${DISPLAY:-}" ]; then
    mono "$exe"
else
    xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe"
fi
