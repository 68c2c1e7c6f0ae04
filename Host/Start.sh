#!/usr/bin/env bash
# Starts the site: the SQL Server stand-in loaded with the database script, fastcgi-mono-server4
# serving PrintTest/, and nginx in front of it, all on 127.0.0.1. Build first (dotnet build).
# Usage: Host/Start.sh [database script, by default PrintTest/App_Data/PrintTest.sql]
# Prints the page's URL once it answers; Ctrl+C (or SIGTERM) stops all three.
set -eu
Top=$(cd "$(dirname "$0")/.." && pwd)
Sql=$(realpath "${1:-$Top/PrintTest/App_Data/PrintTest.sql}")
Run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$Run"' EXIT
trap 'exit 0' INT TERM

dotnet "$Top/stubs/SqlServer/bin/SqlServer.dll" "$Sql" &
fastcgi-mono-server4 --applications=/:"$Top/PrintTest" --socket=tcp:127.0.0.1:9000 &
nginx -p "$Run/" -c "$Top/Host/nginx.conf" &

Url=http://127.0.0.1:8080/Default.aspx
for i in $(seq 120); do
    curl -sf -o /dev/null "$Url" && break
    sleep 1
done
echo "$Url"
wait
