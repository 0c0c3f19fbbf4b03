#!/usr/bin/env bash
# Seed for start and test runs on the SQL Server stand-in (stubs/SqlServer), run before it serves DIR:
#   stubs/SqlServer/seed/seed.sh DIR PORT
# makes the authentication database "Authentication" from Platform.Core's CreateAuthenticationDatabase.sql
# with one active user (demo / demo) and one platform-database row "Platform" given to that user, whose
# connection string points at the stand-in on 127.0.0.1,PORT.
# Then it serves DIR on PORT for a moment to make the platform database "Platform" (items in DIR/items)
# with PlatformDatabase.CreateDatabase, through PlatformDatabaseSeed. It also makes the external database
# "ExternalData" that the external-data stand-in reads (stubs/ExternalData/ExternalData.sql).
set -eu
here=$(cd "$(dirname "$0")" && pwd)
data=$1
port=$2
mkdir -p "$data"
standin=(dotnet "$here/../bin/Debug/net10.0/SqlServer.dll" --data "$data")
"${standin[@]}" --script "$here/../../../001_PlatformCore/src/Server/Scripts/CreateAuthenticationDatabase.sql"
sed "s/STANDIN_PORT/$port/" "$here/SeedAuthentication.sql" > "$data/SeedAuthentication.sql"
"${standin[@]}" --script "$data/SeedAuthentication.sql" --database Authentication
"${standin[@]}" --script "$here/../../ExternalData/ExternalData.sql"
seeder="$here/PlatformDatabaseSeed/bin/Debug/net48/PlatformDatabaseSeed.exe"
[ -f "$seeder" ] || dotnet build "$here/PlatformDatabaseSeed" -nologo -v q > /dev/null
"${standin[@]}" --port "$port" > "$data/seed-standin.log" 2>&1 &
pid=$!
trap 'kill $pid' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null && break; sleep 0.2; done
mono "$seeder" "127.0.0.1,$port" Platform "$data/items"
