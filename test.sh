#!/usr/bin/env bash
# Builds LANVOVEX and runs its tests against a fresh private MariaDB on 127.0.0.1:3308.
set -u
cd "$(dirname "$0")"
. scripts/db.sh
trap db_stop EXIT
db_start "$ROOT/.data/test-db" 3308 fresh || exit 1
dotnet test tests/LANVOVEX.Tests "$@"
