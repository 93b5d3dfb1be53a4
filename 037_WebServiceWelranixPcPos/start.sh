#!/usr/bin/env bash
# Builds the PosCommander web service and serves it on http://127.0.0.1:8081/PosCommander.asmx until
# stopped (Ctrl+C or SIGTERM): nginx (serve/nginx.conf) in front of fastcgi-mono-server4 on
# 127.0.0.1:9081. Pid, temp files and logs go to .run/pcpos at the checkout root.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
site="$here/src/WebServiceWelranixPcPos_alltogether_for_windows/WebServiceWelranixPcPos"
run="$(dirname "$here")/.run/pcpos"

dotnet build "$here/WebServiceWelranixPcPos.csproj" -v q -nologo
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

fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:9081 \
    --logfile="$run/logs/fastcgi.log" --loglevels=Standard &
pids+=($!)
nginx -p "$run/" -c "$here/serve/nginx.conf" -e logs/error.log &
pids+=($!)
echo "PosCommander: http://127.0.0.1:8081/PosCommander.asmx (logs in $run/logs)"
wait -n
