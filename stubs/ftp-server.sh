#!/bin/bash
# Stand-in for the suppliers' FTP servers (table wftp): Debian's python3-pyftpdlib on 127.0.0.1,
# one user with read/write/delete rights, one folder per source under BASE/root.
#
#   stubs/ftp-server.sh [BASE] [PORT]        defaults: BASE=/tmp/backend-ftp PORT=2121
#
# - Folders: pricat (wftp_typ 1), ekset (2), bilder (3), csv and langtexte (5), bte (6); a wftp row
#   points at one with wftp_server=127.0.0.1:PORT and wftp_pfad=<folder>.
# - User 'lieferant', password 'geheim'; passive data ports 60000-60099, active mode works as well.
# - Runs in the background; its pid is in BASE/ftp.pid, its log in BASE/ftp.log. Stop it with
#   kill "$(cat BASE/ftp.pid)".
set -euo pipefail

BASE=${1:-/tmp/backend-ftp}
PORT=${2:-2121}
mkdir -p "$BASE"/root/{pricat,ekset,bilder,csv,langtexte,bte}

pid=$(cat "$BASE/ftp.pid" 2>/dev/null || true)
if [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null; then
    echo "FTP stand-in already running for $BASE (pid $pid)"
    exit 0
fi

nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$PORT" -d "$BASE/root" -u lieferant -P geheim -w \
    -r 60000-60099 > "$BASE/ftp.log" 2>&1 < /dev/null &
echo $! > "$BASE/ftp.pid"
for _ in $(seq 50); do
    (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break
    sleep 0.2
done
echo "FTP stand-in on 127.0.0.1:$PORT serving $BASE/root (pid $(cat "$BASE/ftp.pid"))"
