#!/usr/bin/env bash
# Builds and runs every test on a clean checkout. Needs MariaDB and libgdiplus installed (.ci/run
# installs them): starts MariaDB when it is not running, loads sql/schema.sql (which drops and
# recreates both databases), gives the user of appsettings.json its rights, starts the two
# stand-in instances (production hosts on 5080, test hosts on 5081) on fresh data files under
# tests/.standin, which the tests seed and read, then runs dotnet test.
set -euo pipefail
cd "$(dirname "$0")/.."
mysqladmin ping >/dev/null 2>&1 || service mariadb start
mysql < sql/schema.sql
mysql < sql/user.sql
dotnet build SFA.sln
mkdir -p tests/.standin
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT
for instance in production:5080 test:5081; do
  echo '{}' > "tests/.standin/${instance%%:*}.json"
  dotnet stubs/StandIn/bin/Debug/net10.0/StandIn.dll --urls "http://127.0.0.1:${instance##*:}" --data "tests/.standin/${instance%%:*}.json" > "tests/.standin/${instance%%:*}.log" 2>&1 &
  pids+=($!)
  until (exec 3<>"/dev/tcp/127.0.0.1/${instance##*:}") 2>/dev/null; do
    kill -0 "$!" || { cat "tests/.standin/${instance%%:*}.log"; exit 1; }
    sleep 0.2
  done
done
dotnet test SFA.sln --no-build
