#!/bin/bash
# Starts the services host: fastcgi-mono-server4 serving web/ (the .svc files, Web.config, bin/)
# behind nginx on 127.0.0.1.
#
#   web/start.sh [PORT] [STATE]      defaults: PORT=18191 STATE=/tmp/backend-web
#
# Build first (dotnet build Backend.slnx fills web/bin). Services answer at
# http://127.0.0.1:PORT/<Class>.svc (SOAP 1.1, basicHttpBinding; ?wsdl for the description).
# Pids go to STATE/fastcgi.pid and STATE/nginx.pid; stop with web/stop.sh [STATE].
set -euo pipefail
PORT=${1:-18191}
STATE=${2:-/tmp/backend-web}
WEB=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
FCGI_PORT=$((PORT + 1000))
mkdir -p "$STATE"
export MONO_IOMAP=all
nohup fastcgi-mono-server4 /socket=tcp:127.0.0.1:$FCGI_PORT /applications=/:"$WEB" \
    > "$STATE/fastcgi.log" 2>&1 < /dev/null &
echo $! > "$STATE/fastcgi.pid"
cat > "$STATE/nginx.conf" <<CONF
daemon off;
worker_processes 1;
pid $STATE/nginx.pid;
error_log $STATE/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $STATE/nginx-access.log;
  client_body_temp_path $STATE/body; proxy_temp_path $STATE/proxy; fastcgi_temp_path $STATE/fastcgi;
  uwsgi_temp_path $STATE/uwsgi; scgi_temp_path $STATE/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $WEB;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
nohup nginx -c "$STATE/nginx.conf" > "$STATE/nginx.out" 2>&1 < /dev/null &
for _ in $(seq 60); do
    curl -sf -o /dev/null "http://127.0.0.1:$PORT/WgrpImplementation.svc?wsdl" && break
    sleep 0.5
done
echo "services host on http://127.0.0.1:$PORT/ (fastcgi pid $(cat "$STATE/fastcgi.pid"), nginx pid $(cat "$STATE/nginx.pid" 2>/dev/null || echo ?))"
