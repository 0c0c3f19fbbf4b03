#!/usr/bin/env bash
# Builds every part, starts what the tests need (the SQL Server stand-in on a free loopback
# port, Xvfb where no display is set), runs every test assembly under Mono and ends with
# the line "N passed, N failed".
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Platform.sln -nologo -v q -clp:ErrorsOnly || exit 1

work=$(mktemp -d)
port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; rm -rf "$work"' EXIT
if [ -f stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll ]; then
    dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port "$port" --data "$work/data" > "$work/sqlserver.log" 2>&1 &
    pids+=($!)
    for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null && break; sleep 0.2; done
    export SQLSTANDIN_PORT=$port
fi
stubs/Printer/start-pdf-printer.sh
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :57 -screen 0 1280x1024x24 -nolisten tcp > /dev/null 2>&1 &
    pids+=($!)
    export DISPLAY=:57
fi

runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
results=()
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
    timeout 900 mono "$runner" "$dll" -noshadow -xml "$work/$(basename "$dll").xml"
    results+=("$work/$(basename "$dll").xml")
done
python3 - "${results[@]}" <<'PY'
import sys, xml.etree.ElementTree as ET
passed = failed = 0
for f in sys.argv[1:]:
    try:
        for a in ET.parse(f).getroot().iter("assembly"):
            passed += int(a.get("passed", 0))
            failed += int(a.get("failed", 0)) + int(a.get("errors", 0))
    except (OSError, ET.ParseError):
        failed += 1
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed or not passed else 0)
PY
