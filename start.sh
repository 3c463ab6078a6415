#!/usr/bin/env bash
# Runs the app build step into out/, starts the update and game server stand-ins in the background, then the player.
# Arguments go to the build step (default: 1.0.0 1.0.1); PORT sets the update server's port (default 8080), GAME_PORT
# the game server's (default 8081).
set -euo pipefail
cd "$(dirname "$0")"
port="${PORT:-8080}"
game_port="${GAME_PORT:-8081}"
[ $# -gt 0 ] || set -- 1.0.0 1.0.1
dotnet build stubs/Servers --nologo -v q
dotnet run --project stubs/AppBuilder -- out "$@" --port "$port" --game-port "$game_port"
dotnet stubs/Servers/bin/Debug/net10.0/Servers.dll update out/remote "$port" &
server=$!
dotnet stubs/Servers/bin/Debug/net10.0/Servers.dll game "$game_port" &
game=$!
trap 'kill $server $game' EXIT
for p in "$port" "$game_port"; do
    until (exec 3<>"/dev/tcp/127.0.0.1/$p") 2>/dev/null; do kill -0 $server $game; sleep 0.2; done
done
dotnet run --project stubs/Player -- out/app out/persistent
