#!/usr/bin/env bash
# Builds every project, starts a private MariaDB with the database and its sample and the
# DosiBase server stand-in, runs all tests under Xvfb, then stops both servers.
set -u
cd "$(dirname "$0")/.."
dotnet build DosiBase.sln -nologo -v q || exit 1
source scripts/mariadb.sh
export DOSIBASE_DB_PORT=${DOSIBASE_DB_PORT:-3310} DOSIBASE_SERVER_PORT=${DOSIBASE_SERVER_PORT:-5050}
db_start || exit 1
mono stubs/DosiBaseServer/bin/Debug/net48/DosiBaseServer.exe "$DOSIBASE_SERVER_PORT" "$DOSIBASE_DB_PORT" dosibase &
server=$!
xvfb-run -a dotnet test tests/DosiBase.Tests --no-build "$@"
rc=$?
kill $server
db_stop
exit $rc
