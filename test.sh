#!/usr/bin/env bash
# Builds the site, starts it with start.sh on its own port and database file, runs the tests, then stops it.
set -e
cd "$(dirname "$0")"
dotnet build src/mohaseb.csproj
export PORT=${TEST_PORT:-8090}
export MOHASEB_DB=$(mktemp -d)/test.db MOHASEB_URL=http://127.0.0.1:$PORT
cat src/App_Data/schema.sql tests/data.sql | sqlite3 "$MOHASEB_DB"
setsid ./start.sh > "${MOHASEB_DB%.db}.log" 2>&1 &
trap "kill -- -$!" EXIT
for i in $(seq 60); do curl -sf -o /dev/null "$MOHASEB_URL/Account/Login.aspx" && break; sleep 1; done
dotnet test tests
