#!/usr/bin/env bash
# Builds everything (the native stand-ins in stubs/native and the solution) and runs all tests
# under Xvfb with the modem-line shim preloaded; ends with "Tests: N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
if [ -f stubs/native/Makefile ]; then make -s -C stubs/native || exit 1; fi
dotnet build PgaCalibrator.slnx -v q -nologo || exit 1
export MONO_IOMAP=all
preload=""
[ -f stubs/native/libfakemodem.so ] && preload="$PWD/stubs/native/libfakemodem.so"
log=$(mktemp)
LD_PRELOAD="$preload" xvfb-run -a -s "-screen 0 1280x1024x24" \
    dotnet test tests/PgaCalibrator.Tests.csproj --no-build 2>&1 | tee "$log"
passed=$(grep -oE 'Passed: +[0-9]+' "$log" | grep -oE '[0-9]+' | awk '{s+=$1} END {print s+0}')
failed=$(grep -oE 'Failed: +[0-9]+' "$log" | grep -oE '[0-9]+' | awk '{s+=$1} END {print s+0}')
rm -f "$log"
echo "Tests: $passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
