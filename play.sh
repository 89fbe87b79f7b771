#!/usr/bin/env bash
# Starts the game: builds the server stand-in and the Player, starts the server on 127.0.0.1:$PORT (default 8700),
# runs the Player against it (its console is the phone's screen: typed lines, see the README), and stops the
# server when the Player ends. Extra arguments go to the Player (e.g. --frames 3000).
# PLAY_DIR (default /tmp/game-play) holds the phone's persistent folder and the server's log and built files.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8700}
DIR=${PLAY_DIR:-/tmp/game-play}
mkdir -p "$DIR"
dotnet build stubs/Server/Server.csproj -nologo -v q "-clp:ErrorsOnly;NoSummary"
dotnet build stubs/Player/Player.csproj -nologo -v q "-clp:ErrorsOnly;NoSummary"
mono stubs/Server/bin/Debug/net48/Server.exe --port "$PORT" --data data --files "$DIR/server" >"$DIR/server.log" 2>&1 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null || true' EXIT
for i in $(seq 100); do
	(exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break
	kill -0 $SERVER 2>/dev/null || { cat "$DIR/server.log"; exit 1; }
	sleep 0.2
done
echo "server on 127.0.0.1:$PORT (log: $DIR/server.log); type: click|press|release <object path> | type <object path> <text> | tap | key <name> | tree | quit"
mono stubs/Player/bin/Debug/net48/Player.exe --server "127.0.0.1:$PORT" --data "$DIR/persistent" "$@"
