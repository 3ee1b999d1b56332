#!/bin/bash
# Stops what web/start.sh started, by pid.
STATE=${1:-/tmp/backend-web}
for f in nginx fastcgi; do
    [ -f "$STATE/$f.pid" ] && kill "$(cat "$STATE/$f.pid")" 2>/dev/null
    rm -f "$STATE/$f.pid"
done
exit 0
