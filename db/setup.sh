#!/usr/bin/env bash
# Sets up the store: starts PostgreSQL when it is down (dropping the socket lock that a server killed without
# cleanup leaves, whose PID may since belong to another process), creates the role and database torvoza
# (password torvoza) when missing and loads the schema; with --sample it loads the sample data too.
set -eu
cd "$(dirname "$0")"
pg_lsclusters -h | grep -q online || { rm -f /var/run/postgresql/.s.PGSQL.5432.lock; pg_ctlcluster 15 main start; }
query() { runuser -u postgres -- psql -tAc "$1"; }
[ "$(query "SELECT 1 FROM pg_roles WHERE rolname = 'torvoza'")" = 1 ] || query "CREATE ROLE torvoza LOGIN PASSWORD 'torvoza'"
[ "$(query "SELECT 1 FROM pg_database WHERE datname = 'torvoza'")" = 1 ] || query "CREATE DATABASE torvoza OWNER torvoza"
export PGPASSWORD=torvoza PGOPTIONS='-c client_min_messages=warning'
psql -h localhost -U torvoza -d torvoza -q -v ON_ERROR_STOP=1 -f schema.sql
if [ "${1:-}" = --sample ]; then
  psql -h localhost -U torvoza -d torvoza -q -v ON_ERROR_STOP=1 -f sample.sql
fi
