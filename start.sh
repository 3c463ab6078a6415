#!/usr/bin/env bash
# Runs the app build step into out/, starts the update server stand-in in the background, then the player.
# Arguments go to the build step (default: 1.0.0 1.0.1); PORT sets the update server's port (default 8080).
set -euo pipefail
cd "$(dirname "$0")"
port="${PORT:-8080}"
[ $# -gt 0 ] || set -- 1.0.0 1.0.1
dotnet build stubs/Servers --nologo -v q
dotnet run --project stubs/AppBuilder -- out "$@" --port "$port"
dotnet stubs/Servers/bin/Debug/net10.0/Servers.dll update out/remote "$port" &
server=$!
trap 'kill $server' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do kill -0 $server; sleep 0.2; done
dotnet run --project stubs/Player -- out/app out/persistent
