#!/bin/bash
# Stands in for the host program's database server: starts a private MariaDB on
# 127.0.0.1:3307 (data under /tmp/payroll-db) unless it is already up, then (re)creates the
# database "payroll" from SytaNo/db/*.sql and stubs/db/*.sql, each sorted by file name.
# Connection string: Server=127.0.0.1;Port=3307;Database=payroll;User ID=root;Password=;
# PAYROLL_DB names another database to (re)create, so separate test runs keep apart.
set -e
export PATH="$PATH:/usr/sbin"
ROOT="$(cd "$(dirname "$0")/../.." && pwd)"
BASE=/tmp/payroll-db
PORT=3307
DB="${PAYROLL_DB:-payroll}"
SOCK="$BASE/mysqld.sock"
CLIENT="$(command -v mariadb || command -v mysql)"
run() { "$CLIENT" --protocol=TCP -h 127.0.0.1 -P "$PORT" -u root "$@"; }

if ! run -e "SELECT 1" >/dev/null 2>&1; then
    mkdir -p "$BASE"
    if [ ! -d "$BASE/data/mysql" ]; then
        mariadb-install-db --no-defaults --datadir="$BASE/data" --user="$(id -un)" \
            --auth-root-authentication-method=normal >"$BASE/install.log" 2>&1
    fi
    (setsid mariadbd --no-defaults --datadir="$BASE/data" --socket="$SOCK" --port="$PORT" \
        --bind-address=127.0.0.1 --user="$(id -un)" --pid-file="$BASE/mariadbd.pid" \
        --skip-name-resolve --log-error="$BASE/error.log" </dev/null >/dev/null 2>&1 &)
    for i in $(seq 1 60); do
        run -e "SELECT 1" >/dev/null 2>&1 && break
        sleep 0.5
    done
    run -e "SELECT 1" >/dev/null || { echo "mariadbd did not start; see $BASE/error.log" >&2; exit 1; }
fi

run -e "DROP DATABASE IF EXISTS $DB; CREATE DATABASE $DB CHARACTER SET utf8mb4;"
for f in $(ls "$ROOT"/SytaNo/db/*.sql | sort) $(ls "$ROOT"/stubs/db/*.sql | sort); do
    run "$DB" < "$f"
done
echo "$DB database ready on 127.0.0.1:$PORT"
