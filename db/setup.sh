#!/usr/bin/env bash
# Installs PostgreSQL if missing, starts the local cluster, sets the password of the
# postgres role to the one the default connection setting uses, then recreates the
# efactura database and loads schema.sql. Safe to run again.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
if ! command -v pg_lsclusters >/dev/null 2>&1 || [ -z "$(pg_lsclusters -h 2>/dev/null)" ]; then
   export DEBIAN_FRONTEND=noninteractive
   apt-get update -q
   apt-get install -y -q postgresql
fi
read -r ver cluster _ < <(pg_lsclusters -h | head -n 1)
pg_ctlcluster "$ver" "$cluster" start 2>/dev/null || true
for _ in $(seq 1 30); do
   pg_isready -q && break
   sleep 1
done
cd /tmp
su postgres -c "PGOPTIONS=--client-min-messages=warning psql -q -v ON_ERROR_STOP=1" <<'SQL'
ALTER ROLE postgres PASSWORD 'postgres';
DROP DATABASE IF EXISTS efactura WITH (FORCE);
CREATE DATABASE efactura;
SQL
su postgres -c "psql -q -v ON_ERROR_STOP=1 -d efactura" < "$here/schema.sql"
echo "db: efactura ready"
