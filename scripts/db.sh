#!/usr/bin/env bash
# Starts PostgreSQL 15 (installing Debian's package only where it is missing), creates the
# jallavik role and database and loads db/jallavik.sql. Sourced by test.sh and example.sh.
set -euo pipefail
cd "$(dirname "${BASH_SOURCE[0]}")/.."
if [ "$(id -u)" = 0 ]; then as_root=""; as_postgres="runuser -u postgres --"; else as_root="sudo"; as_postgres="sudo -u postgres"; fi
if ! pg_lsclusters -h 2>/dev/null | grep -q '^15 main'; then
    $as_root apt-get update -qq
    $as_root apt-get install -y -qq postgresql-15
fi
pg_ctlcluster 15 main status >/dev/null 2>&1 || $as_root pg_ctlcluster 15 main start
until $as_postgres pg_isready -q; do sleep 1; done
if [ -z "$($as_postgres psql -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'jallavik'")" ]; then
    $as_postgres psql -qc "CREATE ROLE jallavik LOGIN PASSWORD 'jallavik'"
fi
if [ -z "$($as_postgres psql -tAc "SELECT 1 FROM pg_database WHERE datname = 'jallavik'")" ]; then
    $as_postgres psql -qc "CREATE DATABASE jallavik OWNER jallavik"
fi
PGPASSWORD=jallavik PGOPTIONS="-c client_min_messages=warning" psql -h localhost -U jallavik -d jallavik -q -v ON_ERROR_STOP=1 -f db/jallavik.sql
