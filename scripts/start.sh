#!/usr/bin/env bash
# Starts DosiBase as a user would: a private MariaDB with the database and its sample, the
# DosiBase server stand-in, then the program on the current display (under xvfb-run where
# there is none). Stops what it started when the program ends. Build first: dotnet build DosiBase.sln
# The simulated EPD reader reads its EPD from $DOSIBASE_EPD_FILE (default: scripts/sample-epd.txt).
set -u
cd "$(dirname "$0")/.."
source scripts/mariadb.sh
export DOSIBASE_DB_PORT=${DOSIBASE_DB_PORT:-3310} DOSIBASE_SERVER_PORT=${DOSIBASE_SERVER_PORT:-5050}
export DOSIBASE_EPD_FILE=${DOSIBASE_EPD_FILE:-$PWD/scripts/sample-epd.txt}
db_start || exit 1
mono stubs/DosiBaseServer/bin/Debug/net48/DosiBaseServer.exe "$DOSIBASE_SERVER_PORT" "$DOSIBASE_DB_PORT" dosibase &
server=$!
bin=DosiBase/bin/Debug/net48
ini=${1:-$PWD/$bin/DosiBase.ini}
sed -i "s/^ServerPort = .*/ServerPort = $DOSIBASE_SERVER_PORT/" "$ini"
if [ -n "${DISPLAY:-}" ]; then mono "$bin/DosiBase.exe" "$ini"; else xvfb-run -a mono "$bin/DosiBase.exe" "$ini"; fi
kill $server
db_stop
