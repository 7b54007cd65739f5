#!/usr/bin/env bash
# Starts the site on http://127.0.0.1:8080/ with PostgreSQL, the schema and seed, and the
# stand-ins in stubs/. `bash start.sh --reset` recreates the database first; `bash start.sh stop` stops all.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
run=$root/run
mkdir -p "$run/mail" "$run/nginx"

stop() {
    for name in nginx fastcgi smtp supplier; do
        if [ -f "$run/$name.pid" ]; then kill "$(cat "$run/$name.pid")" 2>/dev/null || true; rm -f "$run/$name.pid"; fi
    done
    sleep 1
}
stop
[ "${1:-}" = stop ] && exit 0

# Database
service postgresql start >/dev/null
for i in $(seq 30); do su postgres -c "psql -tAc 'select 1'" >/dev/null 2>&1 && break; sleep 1; done
if [ "${1:-}" = --reset ]; then su postgres -c "psql -qc 'DROP DATABASE IF EXISTS ls'"; fi
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='ls'\"" | grep -q 1 \
    || su postgres -c "psql -qc \"CREATE ROLE ls LOGIN PASSWORD 'ls'\""
if ! su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='ls'\"" | grep -q 1; then
    su postgres -c "psql -qc 'CREATE DATABASE ls OWNER ls'"
    PGPASSWORD=ls psql -q -h 127.0.0.1 -U ls -d ls -v ON_ERROR_STOP=1 -f "$root/db/schema.sql" -f "$root/db/seed.sql"
fi

# Build
dotnet build "$root/src/LS.csproj" -nologo -v q
rm -rf /tmp/$(whoami)-temp-aspnet-0

# Stand-ins
python3 "$root/stubs/smtp/smtp-sink.py" 127.0.0.1 25 "$run/mail" > "$run/smtp.log" 2>&1 &
echo $! > "$run/smtp.pid"
python3 "$root/stubs/supplier/supplier-service.py" 127.0.0.1 8090 > "$run/supplier.log" 2>&1 &
echo $! > "$run/supplier.pid"

# Site: fastcgi-mono-server4 behind nginx, with the SSO stand-in as a second application at /stubs/sso
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$root/src",/stubs/sso:"$root/stubs/sso" /socket=tcp:127.0.0.1:9000 \
    > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
cat > "$run/nginx/nginx.conf" <<CONF
daemon off;
pid $run/nginx/nginx.pid;
error_log $run/nginx/error.log;
events {}
http {
    access_log $run/nginx/access.log;
    client_body_temp_path $run/nginx/body;
    fastcgi_temp_path $run/nginx/fastcgi;
    proxy_temp_path $run/nginx/proxy;
    uwsgi_temp_path $run/nginx/uwsgi;
    scgi_temp_path $run/nginx/scgi;
    include /etc/nginx/mime.types;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:8080;
        charset utf-8;
        # The pop-up window script stand-in (stubs/window), served as a plain file.
        location /stubs/window/ {
            alias $root/stubs/window/;
        }
        location / {
            root $root/src;
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
        location /stubs/sso/ {
            root $root;
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -c "$run/nginx/nginx.conf" > "$run/nginx.log" 2>&1 &
echo $! > "$run/nginx.pid"

for i in $(seq 120); do
    code=$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/Login.aspx || true)
    [ "$code" = 200 ] && { echo "LS is up on http://127.0.0.1:8080/ (mail in $run/mail)"; exit 0; }
    sleep 1
done
echo "LS did not start; see $run/fastcgi.log" >&2
exit 1
