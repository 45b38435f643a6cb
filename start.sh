#!/usr/bin/env bash
# Starts the site on 127.0.0.1:$PORT (default 8080): nginx in front of fastcgi-mono-server4 over src/.
# MOHASEB_DB names the database file (default src/App_Data/mohaseb.db); it is made from src/App_Data/schema.sql when absent.
# Ctrl-C (or a signal to the process group) stops both.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-$((PORT + 1))}
db=${MOHASEB_DB:-src/App_Data/mohaseb.db}
[ -f "$db" ] || sqlite3 "$db" < src/App_Data/schema.sql
run=$(mktemp -d)
chmod 755 "$run"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $PWD/src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
    }
  }
}
CONF
nginx -c "$run/nginx.conf" -p "$run" &
exec fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$FASTCGI_PORT
