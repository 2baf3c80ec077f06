#!/usr/bin/env bash
# Starts the server stand-in (its console lines, such as the SMS code, are marked [server]) and
# the host, which opens parentLogin and reads one command a line.
set -euo pipefail
cd "$(dirname "$0")"
export PARENT_SERVER_PORT="${PARENT_SERVER_PORT:-8090}"
export PARENT_SERVER_URL="http://127.0.0.1:$PARENT_SERVER_PORT/"
# The server keeps its accounts in the host's device folder (its default as in host/Program.cs), so a fresh folder is a fresh install.
export PARENT_SERVER_DATA="${PARENT_DATA_DIR:-${XDG_DATA_HOME:-$HOME/.local/share}/parentgame}/server.json"
dotnet build -v q -nologo host/Host.csproj >/dev/null
dotnet build -v q -nologo stubs/server/Server.csproj >/dev/null
dotnet stubs/server/bin/Debug/net10.0/ParentServer.dll </dev/null > >(sed -u 's/^/[server] /') 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$PARENT_SERVER_PORT) 2>/dev/null && break; sleep 0.1; done
dotnet host/bin/Debug/net10.0/host.dll
