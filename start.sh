#!/usr/bin/env bash
# Starts the back end on loopback: fastcgi-mono-server4 serving the site folder behind nginx.
# Usage: ./start.sh [port] [site folder] [fastcgi port]   (defaults: 8080, web/, port + 1)
# Makes the SQLite database in <site folder>/App_Data from db/schema.sql and db/seed.sql when it is
# absent. Both servers stop when this script stops.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
site=$(cd "${2:-$here/web}" && pwd)
fcgi=${3:-$((port + 1))}

if [ ! -f "$site/App_Data/backend.db" ]; then
  mkdir -p "$site/App_Data"
  cat "$here/db/schema.sql" "$here/db/seed.sql" | sqlite3 "$site/App_Data/backend.db"
fi

run=$(mktemp -d)
chmod 755 "$run"
cat > "$run/nginx.conf" <<EOF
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
    listen 127.0.0.1:$port;
    root $site;
    location = / { return 302 /Login.aspx; }
    location ~ ^/(bin|App_Data)/ { return 404; }
    location / {
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
EOF

fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi &
fpid=$!
nginx -e "$run/error.log" -c "$run/nginx.conf" &
npid=$!
trap 'kill $fpid $npid 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
echo "Back end: http://127.0.0.1:$port/Login.aspx"
wait -n
