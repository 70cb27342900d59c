#!/bin/bash
# Runs the transaction service (010) with what it needs from stubs/: the broker and the
# access-control stand-in (setup.sh), and the WAVE stand-in on https://localhost:7001. The service
# works in stubs/.run/service/, with a Configuration.xml naming localhost and the @System cookie.
# Ctrl+C stops the service and the WAVE stand-in (stubs/setup.sh stop stops the rest).
set -e
STUBS=$(cd "$(dirname "$0")" && pwd)
ROOT=$(dirname "$STUBS")
RUN=$STUBS/.run/service
export MONO_IOMAP=all

"$STUBS/setup.sh"
mkdir -p "$RUN"
(cd "$STUBS/WaveServer" && exec mono bin/WaveServer.exe 7001 data.json) > "$STUBS/.run/wave-server.log" 2>&1 &
WAVE_PID=$!
trap 'kill $WAVE_PID 2>/dev/null' EXIT

cat > "$RUN/Configuration.xml" <<XML
<?xml version="1.0" encoding="utf-8"?>
<WAVETransactionServerSettings>
  <GatewayServerAddress>localhost</GatewayServerAddress>
  <GatewayServerPort>8080</GatewayServerPort>
  <WaveTSPort>8088</WaveTSPort>
  <WaveTSAddress>localhost</WaveTSAddress>
  <NetworkRecoveryRetryIntervalInMilliSeconds>5000</NetworkRecoveryRetryIntervalInMilliSeconds>
</WAVETransactionServerSettings>
XML
mono "$STUBS/AccessServer/bin/AccessServer.exe" cookie "$STUBS/AccessServer/data.json" "$RUN/jaltetia.cookie"

cd "$RUN"
mono "$ROOT/Rensato.Wave.TransactionServer/bin/Debug/net48/Rensato.Wave.TransactionServer.exe"
