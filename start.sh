#!/usr/bin/env bash
# Builds the web application (and the assemblies it loads) and serves the web application (034_ElrarelWebUI/src/Elrarel.Web.UI) on
# http://127.0.0.1:8080 until stopped (Ctrl+C or SIGTERM): nginx (serve/nginx.conf) in front of
# fastcgi-mono-server4 on 127.0.0.1:9080. Pid, temp files and logs go to .run/web.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
site="$here/034_ElrarelWebUI/src/Elrarel.Web.UI"
run="$here/.run/web"

dotnet build "$site/Elrarel.Web.UI.csproj" -v q -nologo
mkdir -p "$run/logs" "$run/temp"
ln -sfn "$site" "$run/site"

pids=()
stop()
{
    kill "${pids[@]}" 2>/dev/null || true
    wait || true
}
trap stop EXIT
trap 'exit 130' INT
trap 'exit 143' TERM

fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:9080 \
    --logfile="$run/logs/fastcgi.log" --loglevels=Standard &
pids+=($!)
nginx -p "$run/" -c "$here/serve/nginx.conf" -e logs/error.log &
pids+=($!)
echo "Elrarel: http://127.0.0.1:8080/ (logs in $run/logs)"
wait -n
