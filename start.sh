#!/usr/bin/env bash
# Starts the program as the phone would, on this machine: the server stand-in on a loopback port,
# then the host (the app, its screen and the typed commands on standard input).
#   ./start.sh                 # interactive
#   ./start.sh < visita.txt    # a command file runs a whole visit
#   VALSAZO_MIN_VERSION=2.3.05 ./start.sh   # the stand-in accepts no app below this version (the update notice)
set -euo pipefail
cd "$(dirname "$0")"
PORTA=${VALSAZO_PORT:-5080}
export VALSAZO_SERVER=${VALSAZO_SERVER:-http://127.0.0.1:$PORTA}
export VALSAZO_DATA=${VALSAZO_DATA:-$PWD/data}
dotnet build ValsaZo.sln -nologo -v q >/dev/null
# The institution's servers keep Brasília time, as the phone does (the host sets it for itself).
TZ=${TZ:-America/Sao_Paulo} VALSAZO_MIN_VERSION=${VALSAZO_MIN_VERSION:-} dotnet stubs/Server/bin/Debug/net10.0/Server.dll --port "$PORTA" >/dev/null &
SERVIDOR=$!
trap 'kill $SERVIDOR 2>/dev/null' EXIT
for _ in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$PORTA) 2>/dev/null && break; sleep 0.2; done
dotnet host/bin/Debug/net10.0/Host.dll
