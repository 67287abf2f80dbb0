#!/bin/sh
# Serves this site on http://127.0.0.1:PORT/ : fastcgi-mono-server4 (Debian mono-fastcgi-server4) on
# 127.0.0.1:FCGIPORT behind nginx (nginx-light), with nginx.conf, logs, the Bridge root folder and Mono's
# HKLM registry (MONO_REGISTRY_PATH, holding RootFolderPath) in a temp folder; nothing outside it changes.
# usage: run-site.sh [PORT [FCGIPORT]]   (defaults 8080, PORT+1; Ctrl+C stops both)
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
fport=${2:-$((port + 1))}
[ -f "$here/bin/lorrevia.com.Site.dll" ] || dotnet build "$here/lorreviacom.Site.csproj" -nologo -v q
work=$(mktemp -d "${TMPDIR:-/tmp}/lorreviacom-site.XXXXXX")
reg="$work/registry/LocalMachine/software/bridge/commonvalues"
mkdir -p "$work/tmp" "$work/root" "$reg"
printf '<values>\n<value name="RootFolderPath"\ntype="string">%s</value>\n</values>\n' "$work/root" > "$reg/values.xml"
cat > "$work/nginx.conf" <<CONF
daemon off;
pid $work/nginx.pid;
error_log $work/error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $work/tmp; fastcgi_temp_path $work/tmp; proxy_temp_path $work/tmp;
  uwsgi_temp_path $work/tmp; scgi_temp_path $work/tmp;
  server {
    listen 127.0.0.1:$port;
    root $here;
    index Default.aspx;
    location / {
      fastcgi_pass 127.0.0.1:$fport;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
MONO_REGISTRY_PATH="$work/registry" fastcgi-mono-server4 --applications=/:"$here" --socket=tcp:127.0.0.1:$fport >"$work/fastcgi.log" 2>&1 &
fpid=$!
trap 'kill $fpid 2>/dev/null; [ -f "$work/nginx.pid" ] && kill $(cat "$work/nginx.pid") 2>/dev/null; exit 0' INT TERM
echo "site: http://127.0.0.1:$port/  (work folder $work)"
nginx -e "$work/error.log" -p "$work" -c "$work/nginx.conf" &
wait
