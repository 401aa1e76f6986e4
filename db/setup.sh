#!/usr/bin/env bash
# Starts PostgreSQL and creates (--reset: drops and recreates) the database `skyline` from the scripts beside this file (in name order).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
service postgresql start >/dev/null
for i in $(seq 1 30); do su postgres -c "pg_isready -q" && break; sleep 1; done
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='skyline'\"" | grep -q 1 ||
  su postgres -c "psql -qc \"CREATE ROLE skyline LOGIN PASSWORD 'skyline'\""
[ "${1:-}" = "--reset" ] && su postgres -c "dropdb --if-exists --force skyline"
if ! su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='skyline'\"" | grep -q 1; then
  su postgres -c "createdb -O skyline skyline"
  for f in "$here"/*.sql; do
    PGPASSWORD=skyline psql -q -h 127.0.0.1 -U skyline -d skyline -v ON_ERROR_STOP=1 -f "$f" >/dev/null
  done
fi
