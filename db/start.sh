#!/bin/bash
# Starts a private MariaDB for the backend and (re)loads the schema.
#
#   db/start.sh [BASE] [PORT]        defaults: BASE=/tmp/backend-db PORT=33316
#
# - Data lives under BASE/data (created with mariadb-install-db on first use, reused afterwards).
# - The server listens on 127.0.0.1:PORT and on the socket BASE/mysqld.sock; its pid is in
#   BASE/mariadbd.pid, its log in BASE/error.log. A server already running for BASE is reused.
# - Creates user 'app'@'127.0.0.1' (password 'app', all privileges).
# - Drops database dbo, loads db/schema.sql, then every other db/*.sql in sorted order (with dbo
#   as the default database; DELIMITER lines are allowed, the files go through the mariadb client).
# Connection string: Server=127.0.0.1;Port=PORT;User ID=app;Password=app;Database=dbo
# Stop with db/stop.sh BASE.
set -euo pipefail

BASE=${1:-/tmp/backend-db}
PORT=${2:-33316}
DIR=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
mkdir -p "$BASE"
BASE=$(cd "$BASE" && pwd)
SOCK=$BASE/mysqld.sock
PIDFILE=$BASE/mariadbd.pid

if [ "$(id -u)" = 0 ]; then
    RUNAS=mysql
    chown mysql:mysql "$BASE"
else
    RUNAS=$(id -un)
fi

root_sql() { mariadb --socket="$SOCK" -uroot "$@"; }
ping_ok() { mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; }

running_pid() {
    local pid
    pid=$(cat "$PIDFILE" 2>/dev/null) || return 1
    [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null && echo "$pid"
}

if running_pid >/dev/null && ping_ok; then
    echo "MariaDB already running for $BASE (pid $(running_pid))"
else
    if [ ! -d "$BASE/data/mysql" ]; then
        mariadb-install-db --user="$RUNAS" --datadir="$BASE/data" --skip-test-db \
            --auth-root-authentication-method=socket --lower-case-table-names=1 \
            > "$BASE/install-db.log" 2>&1 || { cat "$BASE/install-db.log" >&2; exit 1; }
    fi
    rm -f "$PIDFILE"
    nohup mariadbd --no-defaults --user="$RUNAS" --datadir="$BASE/data" --socket="$SOCK" \
        --pid-file="$PIDFILE" --bind-address=127.0.0.1 --port="$PORT" --skip-name-resolve \
        --lower-case-table-names=1 --max-heap-table-size=256M \
        --log-error="$BASE/error.log" >/dev/null 2>&1 < /dev/null &
    SERVER_PID=$!
    for _ in $(seq 120); do
        ping_ok && break
        if ! kill -0 "$SERVER_PID" 2>/dev/null; then
            echo "mariadbd exited during start; last lines of $BASE/error.log:" >&2
            tail -n 20 "$BASE/error.log" >&2
            exit 1
        fi
        sleep 0.5
    done
    if ! ping_ok; then
        echo "mariadbd did not answer within 60 s; see $BASE/error.log" >&2
        exit 1
    fi
    [ -s "$PIDFILE" ] || echo "$SERVER_PID" > "$PIDFILE"
    echo "MariaDB started for $BASE on 127.0.0.1:$PORT (pid $(cat "$PIDFILE"))"
fi

root_sql -e "CREATE USER IF NOT EXISTS 'app'@'127.0.0.1' IDENTIFIED BY 'app';
  GRANT ALL PRIVILEGES ON *.* TO 'app'@'127.0.0.1' WITH GRANT OPTION;
  FLUSH PRIVILEGES;
  DROP DATABASE IF EXISTS dbo;"

echo "loading schema.sql"
root_sql < "$DIR/schema.sql"
for f in "$DIR"/*.sql; do
    [ "$(basename "$f")" = schema.sql ] && continue
    echo "loading $(basename "$f")"
    root_sql dbo < "$f"
done

mariadb -h127.0.0.1 -P"$PORT" -uapp -papp dbo -e "SELECT 1" >/dev/null
echo "ready: Server=127.0.0.1;Port=$PORT;User ID=app;Password=app;Database=dbo"
