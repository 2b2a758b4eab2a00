#!/bin/bash
# ./run.sh setup (once, as root) | ./run.sh test | ./run.sh start   (PORT, FASTCGI_PORT: 8080, 9000)
set -e
cd "$(dirname "$0")"
: "${PORT:=8080}" "${FASTCGI_PORT:=9000}"
export PORT FASTCGI_PORT
case "$1" in
setup)
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx-light postgresql curl
    pg_ctlcluster 15 main start || true
    su postgres -c "psql -c \"CREATE ROLE people LOGIN PASSWORD 'people'\"" || true
    su postgres -c "createdb -O people peopledb" || true
    PGPASSWORD=people psql -h localhost -U people -d peopledb -f SilverlightDataApp.Web/RegTable.sql
    ;;
start)
    web=$PWD/SilverlightDataApp.Web
    sed "s|WEBROOT|$web|; s|FASTCGI_PORT|$FASTCGI_PORT|; s|PORT|$PORT|" nginx.conf > /tmp/silverlightdataapp-nginx.conf
    trap 'kill $(jobs -p) 2>/dev/null' EXIT
    fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" &
    nginx -c /tmp/silverlightdataapp-nginx.conf -g "daemon off;" &
    echo "http://127.0.0.1:$PORT/Ankett.aspx"
    wait -n
    ;;
test)
    dotnet build tests
    ./run.sh start &
    trap 'kill $! 2>/dev/null; wait' EXIT
    until curl -sf "http://127.0.0.1:$PORT/Ankett.aspx" >/dev/null; do sleep 1; done
    mono "$(dotnet nuget locals global-packages -l | cut -d' ' -f2)"xunit.runner.console/2.9.3/tools/net472/xunit.console.exe tests/bin/Debug/net48/Tests.dll
    ;;
esac
