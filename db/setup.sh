#!/bin/sh
# Sets up this machine for AdoAction (Debian, as root); safe to run again:
# Mono, unixODBC with the PostgreSQL driver, the northwind database and the data source CS_ACCESS.
set -e
cd "$(dirname "$0")"
apt-get update
DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete unixodbc odbc-postgresql postgresql
service postgresql start
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='admin'\"" | grep -q 1 ||
	su postgres -c "psql -c \"CREATE ROLE admin LOGIN PASSWORD '<password>'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='northwind'\"" | grep -q 1 ||
	su postgres -c "createdb -O admin northwind"
PGPASSWORD='<password>' psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U admin -d northwind -f schema.sql
odbcinst -i -s -l -f odbc.ini
