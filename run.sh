#!/bin/sh
# Builds the site and serves src/ at http://127.0.0.1:${PORT:-8080}/ through nginx and
# fastcgi-mono-server4 until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q
tmp=$(mktemp -d)
cat > "$tmp/nginx.conf" <<CONF
daemon off;
user $(id -un);
pid $tmp/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  client_body_temp_path $tmp/body;
  fastcgi_temp_path $tmp/fastcgi;
  proxy_temp_path $tmp/proxy;
  scgi_temp_path $tmp/scgi;
  uwsgi_temp_path $tmp/uwsgi;
  server {
    listen 127.0.0.1:${PORT:-8080};
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME $PWD/src\$fastcgi_script_name;
      fastcgi_pass unix:$tmp/fastcgi.sock;
    }
  }
}
CONF
trap 'kill $pids 2>/dev/null; rm -rf "$tmp"' EXIT
trap 'exit' INT TERM
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=unix:"$tmp/fastcgi.sock" &
pids=$!
nginx -p "$tmp" -c "$tmp/nginx.conf" &
pids="$pids $!"
wait
