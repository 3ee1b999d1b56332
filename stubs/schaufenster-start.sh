#!/bin/bash
# Starts the stand-in for the shop-window platform (stubs/schaufenster.py) on 127.0.0.1:PORT with
# the article data stubs/schaufenster-artikel.json; its pid goes to STATEDIR/schaufenster.pid,
# its log to STATEDIR/schaufenster.log. The setting SchaufensterAbrufUri points at it.
#
#   stubs/schaufenster-start.sh STATEDIR [PORT]      default PORT=18071
set -euo pipefail
DIR=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
STATE=${1:?STATEDIR}
PORT=${2:-18071}
mkdir -p "$STATE"
nohup python3 "$DIR/schaufenster.py" "$DIR/schaufenster-artikel.json" "$PORT" > "$STATE/schaufenster.log" 2>&1 < /dev/null &
echo $! > "$STATE/schaufenster.pid"
for _ in $(seq 50); do
    (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && exit 0
    sleep 0.1
done
echo "shop-window stand-in did not answer on 127.0.0.1:$PORT; see $STATE/schaufenster.log" >&2
exit 1
