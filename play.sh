#!/usr/bin/env bash
# Starts the game: builds the server stand-in and the Player, starts the server on 127.0.0.1:$PORT (default 8700)
# unless one already answers there (then this Player is one more phone on that server), runs the Player against it
# (its console is the phone's screen: typed lines, see the README), and stops the server it started when the
# Player ends. --start-level N and --start-gold N go to the server (a new player's level and gold); other arguments
# go to the Player (e.g. --frames 3000).
# PLAY_DIR (default /tmp/game-play) holds the phone's persistent folder and the server's log and built files.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8700}
DIR=${PLAY_DIR:-/tmp/game-play}
mkdir -p "$DIR"
SERVER_ARGS=()
PLAYER_ARGS=()
while [ $# -gt 0 ]; do
	case "$1" in
		--start-level|--start-gold) SERVER_ARGS+=("$1" "$2"); shift 2 ;;
		*) PLAYER_ARGS+=("$1"); shift ;;
	esac
done
dotnet build stubs/Server/Server.csproj -nologo -v q "-clp:ErrorsOnly;NoSummary"
dotnet build stubs/Player/Player.csproj -nologo -v q "-clp:ErrorsOnly;NoSummary"
TYPED_LINES="type: click|press|release <object path> | type <object path> <text> | tap | key <name> | tree | quit"
if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then
	echo "server already on 127.0.0.1:$PORT: this Player joins it; $TYPED_LINES"
else
	mono stubs/Server/bin/Debug/net48/Server.exe --port "$PORT" --data data --files "$DIR/server" ${SERVER_ARGS[@]+"${SERVER_ARGS[@]}"} >"$DIR/server.log" 2>&1 &
	SERVER=$!
	trap 'kill $SERVER 2>/dev/null || true' EXIT
	for i in $(seq 100); do
		(exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break
		kill -0 $SERVER 2>/dev/null || { cat "$DIR/server.log"; exit 1; }
		sleep 0.2
	done
	echo "server on 127.0.0.1:$PORT (log: $DIR/server.log); $TYPED_LINES"
fi
mono stubs/Player/bin/Debug/net48/Player.exe --server "127.0.0.1:$PORT" --data "$DIR/persistent" ${PLAYER_ARGS[@]+"${PLAYER_ARGS[@]}"}
