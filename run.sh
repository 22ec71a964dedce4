#!/usr/bin/env bash
# ./run.sh       build and serve the site at http://127.0.0.1:$PORT/ (8080 unless set) until stopped
# ./run.sh test  the same on a fresh database, then run the tests against it and stop
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
packages="mono-devel mono-fastcgi-server4 nginx-light libmono-microsoft-web-infrastructure1.0-cil sqlite3 curl"
dpkg -s $packages >/dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $packages; }
npm ci --no-audit --no-fund
mkdir -p src/Scripts src/Content
cp node_modules/jquery/dist/jquery.js "src/Scripts/jquery-$(node -p 'require("jquery/package.json").version').js"
cp node_modules/bootstrap/dist/js/bootstrap.js src/Scripts/
cp node_modules/bootstrap/dist/css/bootstrap.css src/Content/
dotnet build src/Urbans.csproj
[ "$1" != test ] || rm -f src/App_Data/Urban.db
[ -f src/App_Data/Urban.db ] || sqlite3 src/App_Data/Urban.db < src/App_Data/Urban.sql

run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    fastcgi_temp_path $run;
    server {
        listen 127.0.0.1:$PORT;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((PORT + 1));
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:$((PORT + 1)) &
servers=$!
nginx -p "$run" -c "$run/nginx.conf" &
servers="$servers $!"
trap 'kill $servers' EXIT
for i in $(seq 60); do curl -sf -o /dev/null "http://127.0.0.1:$PORT/" && break; sleep 1; done
echo "Serving http://127.0.0.1:$PORT/"
if [ "$1" = test ]; then
    SITE="http://127.0.0.1:$PORT/" DB="$PWD/src/App_Data/Urban.db" dotnet test tests
else
    wait
fi
