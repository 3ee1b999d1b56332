#!/bin/bash
# Stand-in for the suppliers' FTP servers (table wftp): Debian's python3-pyftpdlib on
# 127.0.0.1:2121 serving /tmp/backend-ftp, one folder per source, one user with read, write and
# delete rights.
#
#   stubs/ftp-start.sh [STATE]        default: STATE=/tmp/backend-ftp-state
#
# - Folders: pricat (wftp_typ 1), ekset (2), bilder (3), csv and langtexte (5), bte (6); a wftp row
#   points at one with wftp_server=127.0.0.1:2121 and wftp_pfad=<folder>. The tests put their
#   files straight into these folders.
# - User 'lieferant', password 'geheim'; passive data ports 60000-60099, active mode works as well.
# - Runs in the background; its pid is in STATE/ftp.pid, its log in STATE/ftp.log.
#   Stop it with kill "$(cat STATE/ftp.pid)".
set -euo pipefail

STATE=${1:-/tmp/backend-ftp-state}
WURZEL=/tmp/backend-ftp
PORT=2121
mkdir -p "$STATE" "$WURZEL"/{pricat,ekset,bilder,csv,langtexte,bte}

pid=$(cat "$STATE/ftp.pid" 2>/dev/null || true)
if [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null; then
    echo "FTP stand-in already running (pid $pid)"
    exit 0
fi

nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$PORT" -d "$WURZEL" -u lieferant -P geheim -w \
    -r 60000-60099 > "$STATE/ftp.log" 2>&1 < /dev/null &
echo $! > "$STATE/ftp.pid"
for _ in $(seq 50); do
    (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break
    sleep 0.2
done
(exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null || { echo "FTP stand-in did not start; see $STATE/ftp.log" >&2; exit 1; }
echo "FTP stand-in on 127.0.0.1:$PORT serving $WURZEL (pid $(cat "$STATE/ftp.pid"))"
