#!/usr/bin/env bash
# Builds and runs every test on a clean checkout. Needs MariaDB and libgdiplus installed (.ci/run
# installs them): starts MariaDB when it is not running, loads sql/schema.sql (which drops and
# recreates both databases), gives the user of appsettings.json its rights, then runs dotnet test.
set -euo pipefail
cd "$(dirname "$0")/.."
mysqladmin ping >/dev/null 2>&1 || service mariadb start
mysql < sql/schema.sql
mysql < sql/user.sql
dotnet test SFA.sln
