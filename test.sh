#!/bin/bash
# Builds everything and runs all tests under Mono, starting and stopping what the tests need.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
export FTP_PORT=${FTP_PORT:-2121}

dotnet build Rensato.sln -nologo -v q

FTP_ROOT=$(mktemp -d)
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$FTP_PORT" -w -d "$FTP_ROOT" -u test -P test >"$FTP_ROOT.log" 2>&1 &
FTP_PID=$!
trap 'kill $FTP_PID 2>/dev/null; rm -rf "$FTP_ROOT" "$FTP_ROOT.log"; stubs/setup.sh stop' EXIT
for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$FTP_PORT) 2>/dev/null && break; sleep 0.2; done

# The broker and the stand-in access-control server.
stubs/setup.sh

OUT=$(mktemp)
set +e
xvfb-run -a dotnet test Rensato.sln --no-build -nologo 2>&1 | tee "$OUT"
STATUS=${PIPESTATUS[0]}
set -e
# One plain closing line for the whole run.
awk '/Failed: +[0-9]+, Passed: +[0-9]+/ { gsub(",", ""); for (i = 1; i <= NF; i++) { if ($i == "Failed:") f += $(i+1); if ($i == "Passed:") p += $(i+1) } }
     END { print "Tests: " p+0 " passed, " f+0 " failed" }' "$OUT"
rm -f "$OUT"
exit $STATUS
