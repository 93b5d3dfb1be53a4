#!/usr/bin/env bash
# Builds the web application (and the assemblies it loads) and serves the web application (034_ElrarelWebUI/src/Elrarel.Web.UI) on
# http://127.0.0.1:8080 until stopped (Ctrl+C or SIGTERM): nginx (serve/nginx.conf) in front of
# fastcgi-mono-server4 on 127.0.0.1:9080. Pid, temp files and logs go to .run/web.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
site="$here/034_ElrarelWebUI/src/Elrarel.Web.UI"
run="$here/.run/web"

dotnet build "$site/Elrarel.Web.UI.csproj" -v q -nologo
# The stand-in servers of the outside services the jobs reach before the database (stubs/, README).
standins=("Esb165Sms Esb165Sms 18091" "ValsaVanApi ValsaVanApi 18090" "Neshan NeshanStub 18010" "Utcms Utcms 8091" "Sipaad Sipaad 8092")
for s in "${standins[@]}"; do
    set -- $s
    dotnet build "$here/stubs/$1/$1.csproj" -v q -nologo >/dev/null
done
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

for s in "${standins[@]}"; do
    set -- $s
    # a stand-in already listening (e.g. one a test started) is left to serve
    if ! (exec 3<>"/dev/tcp/127.0.0.1/$3") 2>/dev/null; then
        mono "$here/stubs/$1/bin/Debug/net48/$2.exe" > "$run/logs/$1.log" 2>&1 &
        pids+=($!)
    fi
done
fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:9080 \
    --logfile="$run/logs/fastcgi.log" --loglevels=Standard &
pids+=($!)
nginx -p "$run/" -c "$here/serve/nginx.conf" -e logs/error.log &
pids+=($!)
echo "Elrarel: http://127.0.0.1:8080/ (logs in $run/logs)"
wait -n
