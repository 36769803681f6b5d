#!/bin/bash
# Starts the game: the stand-in server (stubs/GameServer) on a free local port, then the Player
# against it. The Player reads its commands from standard input and writes its replies to standard
# output; the server's and the game's log go to standard error. The server stops with the Player.
# GAME_DATA names another game data file for the server than stubs/GameServer/GameData.json.
set -e
GAME_DATA=${GAME_DATA:+$(realpath "$GAME_DATA")}
cd "$(dirname "$0")/../.."
dotnet build stubs/GameServer/GameServer.csproj -v q -nologo >&2
dotnet build examples/Player/Player.csproj -v q -nologo >&2
PORT=${PORT:-$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')}
# The server starts with a new player each time, so the device starts empty too.
DEVICE=$(mktemp -d)
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$PORT" $GAME_DATA > >(tee "$DEVICE/server.log" >&2) &
SERVER=$!
trap 'kill $SERVER; rm -rf "$DEVICE"' EXIT
# The server's own line says it listens: a connection made while it starts to listen can stop it.
for i in $(seq 300); do grep -q "^Game server stand-in on" "$DEVICE/server.log" 2>/dev/null && break; sleep 0.1; done
TMPDIR="$DEVICE" dotnet examples/Player/bin/Debug/net10.0/Player.dll "$PORT"
