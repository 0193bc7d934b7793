#!/usr/bin/env bash
# Builds LANVOVEX and serves it on http://127.0.0.1:8080/ (nginx -> fastcgi-mono-server4 -> src/), with MariaDB on 127.0.0.1:3307.
set -u
cd "$(dirname "$0")"
. scripts/db.sh
dotnet build src/LANVOVEX.csproj || exit 1
mkdir -p .data/nginx src/App_Data/logs src/App_Data/mail src/App_Data/attachments src/App_Data/uploads
stop_all() { [ -n "${MONO_PID:-}" ] && kill "$MONO_PID" 2>/dev/null; nginx -p "$ROOT/.data/nginx" -c "$ROOT/scripts/nginx.conf" -s stop 2>/dev/null; db_stop; }
trap stop_all EXIT
trap 'exit 0' INT TERM
db_start "$ROOT/.data/db" 3307 || exit 1
fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000 /printlog=false >"$ROOT/.data/fastcgi.log" 2>&1 &
MONO_PID=$!
nginx -p "$ROOT/.data/nginx" -c "$ROOT/scripts/nginx.conf" || exit 1
echo "LANVOVEX is at http://127.0.0.1:8080/  (Ctrl-C stops it)"
wait "$MONO_PID"
