#!/bin/bash
# Stops the MariaDB started by db/start.sh for BASE (default /tmp/backend-db) and waits until it
# has exited, so the data dir can be reused right away.
#
#   db/stop.sh [BASE]
set -uo pipefail

BASE=${1:-/tmp/backend-db}
PIDFILE=$BASE/mariadbd.pid

pid=$(cat "$PIDFILE" 2>/dev/null || true)
if [ -z "$pid" ] || ! kill -0 "$pid" 2>/dev/null; then
    echo "no MariaDB running for $BASE"
    rm -f "$PIDFILE"
    exit 0
fi

kill "$pid"
for _ in $(seq 120); do
    kill -0 "$pid" 2>/dev/null || break
    sleep 0.5
done
if kill -0 "$pid" 2>/dev/null; then
    echo "mariadbd (pid $pid) still running after 60 s; sending SIGKILL" >&2
    kill -9 "$pid" 2>/dev/null
    sleep 1
fi
rm -f "$PIDFILE"
echo "MariaDB for $BASE stopped (pid $pid)"
