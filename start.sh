#!/usr/bin/env bash
# Starts the Skyline site on this machine: PostgreSQL, the database from db/,
# fastcgi-mono-server4 serving web/, and nginx in front of it on 127.0.0.1.
# Build first (see README). Usage: ./start.sh [port]   (default 8080)
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
fcgi=${FCGI_PORT:-9000}
run=/tmp/skyline-run/$port
mkdir -p "$run" /tmp/skyline-mail /tmp/skyline-documents /tmp/skyline-upload /tmp/skyline-errors
ln -sfn /tmp/skyline-documents "$root/web/Documents" # the stored documents (setting Document.Directory) are the site's ~/Documents

bash "$root/db/setup.sh"

# An earlier start on this port: stop the servers it started, by the process ids it kept.
[ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null || true
[ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null || true
sleep 1

export MONO_IOMAP=all
# Mono on Linux knows the IANA zone names only; the code falls back to the Windows name "GMT Standard Time".
tz=/tmp/skyline-zoneinfo; mkdir -p "$tz"; ln -sfn /usr/share/zoneinfo/* "$tz/"; ln -sfn /usr/share/zoneinfo/Europe/London "$tz/GMT Standard Time"
export TZDIR=$tz
nohup fastcgi-mono-server4 /applications=/:"$root/web",/chili:"$root/stubs/ChiliPublisher" /socket=tcp:127.0.0.1:$fcgi \
  /logfile="$run/fastcgi.log" /loglevels=Standard > "$run/fastcgi.out" 2>&1 &
echo $! > "$run/fastcgi.pid"

cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $run/nginx-access.log;
  client_body_temp_path $run/body; fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy; uwsgi_temp_path $run/uwsgi; scgi_temp_path $run/scgi;
  client_max_body_size 200m;
  server {
    listen 127.0.0.1:$port default_server;
    server_name _;
    root $root/web;
    location / {
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param SERVER_NAME \$host;
    }
  }
}
CONF
nginx -c "$run/nginx.conf"

for i in $(seq 1 60); do
  code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$port/NoPortal.aspx" || true)
  [ "$code" != "000" ] && [ "$code" != "502" ] && break
  sleep 2
done
echo "Skyline is up: http://localhost:$port/"
