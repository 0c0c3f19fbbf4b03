#!/usr/bin/env bash
# Builds, starts the SQL Server stand-in on 127.0.0.1 with the seeded data (user demo / demo), then the
# server program (009_PlatformServer, on the addresses of its App.config), then Thorium connected to it
# over WCF, under Xvfb where no display is set; stops what it started when Thorium ends. Data folder:
# $PLATFORM_DATA (default ~/.platform-data), port: $SQLSTANDIN_PORT (default 14330).
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all
export SQLSTANDIN_PORT=${SQLSTANDIN_PORT:-14330}
export PLATFORM_DATA=${PLATFORM_DATA:-$HOME/.platform-data}
data=$PLATFORM_DATA
dotnet build Platform.sln -nologo -v q -clp:ErrorsOnly
[ -d "$data" ] || stubs/SqlServer/seed/seed.sh "$data" "$SQLSTANDIN_PORT"
mkdir -p "$data/scanner"
stubs/Printer/start-pdf-printer.sh
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port "$SQLSTANDIN_PORT" --data "$data" > "$data/standin.log" 2>&1 &
pids=($!)
trap 'kill "${pids[@]}"' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/"$SQLSTANDIN_PORT") 2>/dev/null && break; sleep 0.2; done
mono 009_PlatformServer/bin/Debug/net48/Platform.Server.exe > "$data/server.log" 2>&1 &
pids+=($!)
for i in $(seq 100); do grep -q 'Press Enter' "$data/server.log" && break; sleep 0.2; done
grep -q 'Press Enter' "$data/server.log" || { cat "$data/server.log"; exit 1; }
if [ -z "${DISPLAY:-}" ]; then
    xvfb-run -a -s "-screen 0 1280x1024x24" mono 007_Thorium/bin/Debug/net48/Thorium.exe
else
    mono 007_Thorium/bin/Debug/net48/Thorium.exe
fi
