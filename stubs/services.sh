#!/usr/bin/env bash
# Starts what the app needs here: MariaDB (installed from Debian's packages when missing) with the database
# telterio_accounts, its user and db/schema.sql, and the web server's stand-in (stubs/server) on localhost.
# Can be run again: what already runs is left running, the server stand-in is rebuilt and restarted.
set -euo pipefail
cd "$(dirname "$0")/.."
base_url="${EVENTSAPP_BASE_URL:-http://localhost:5080}"
state="${TMPDIR:-/tmp}/eventsapp"
mkdir -p "$state"

if ! command -v mariadbd >/dev/null 2>&1 && ! command -v mysqld >/dev/null 2>&1 || ! command -v curl >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server curl >/dev/null
fi
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld 2>/dev/null || true
  (service mariadb start || service mysql start) >/dev/null 2>&1 || (mysqld_safe >"$state/mysqld.log" 2>&1 &)
  for _ in $(seq 1 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS telterio_accounts CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'eventsapp'@'localhost' IDENTIFIED BY 'eventsapp';
CREATE USER IF NOT EXISTS 'eventsapp'@'127.0.0.1' IDENTIFIED BY 'eventsapp';
GRANT ALL ON telterio_accounts.* TO 'eventsapp'@'localhost';
GRANT ALL ON telterio_accounts.* TO 'eventsapp'@'127.0.0.1';
SQL
mysql -uroot telterio_accounts < db/schema.sql

if [ -f "$state/server.pid" ]; then kill "$(cat "$state/server.pid")" 2>/dev/null || true; sleep 1; fi
dotnet build stubs/server -c Release -o "$state/server" -v q -nologo >/dev/null
nohup dotnet "$state/server/Server.dll" --urls "$base_url" >"$state/server.log" 2>&1 &
echo $! >"$state/server.pid"
for _ in $(seq 1 60); do
  curl -s -o /dev/null "$base_url/" && { echo "services: MariaDB and the server stand-in run ($base_url)"; exit 0; }
  sleep 1
done
echo "services: the server stand-in did not start, see $state/server.log" >&2
exit 1
