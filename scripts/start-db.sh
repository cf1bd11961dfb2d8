#!/usr/bin/env bash
# Starts the local PostgreSQL 15 cluster, creates the encore role and database where missing and applies the schema.
# Runs as root; a second run does no harm.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v pg_ctlcluster >/dev/null; then
    apt-get update && apt-get install -y postgresql
fi
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start
as_postgres() { (cd / && runuser -u postgres -- "$@"); }
as_postgres psql -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'encore'" | grep -q 1 ||
    as_postgres psql -qc "CREATE ROLE encore LOGIN PASSWORD 'encore'"
as_postgres psql -tAc "SELECT 1 FROM pg_database WHERE datname = 'encore'" | grep -q 1 ||
    as_postgres createdb -O encore encore
PGPASSWORD=encore psql -h localhost -U encore -d encore -q -v ON_ERROR_STOP=1 -f src/CommonLibrary/DAL/schema.sql
