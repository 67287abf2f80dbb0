#!/bin/sh
# Serves this site on http://127.0.0.1:PORT/ : fastcgi-mono-server4 (Debian mono-fastcgi-server4) on
# 127.0.0.1:FCGIPORT behind nginx (nginx-light), nginx.conf and logs in a temp folder; nothing outside
# it changes. The Bridge root folder (INI files, logs) is the one MONO_REGISTRY_PATH's HKLM names
# (Software/Bridge/CommonValues RootFolderPath). Without MONO_REGISTRY_PATH: a new root in the temp
# folder, with the store DB that WebFormBase reads (INIWebEnvironments through INIStore) on
# stubs/sqlserver, set up through the library (INIDBMasterConnect, INIStoreCentral, StoreDBCreator)
# in Mono's C# shell (csharp).
# usage: run-site.sh [PORT [FCGIPORT]]   (defaults 8080, PORT+1; Ctrl+C or SIGTERM stops both)
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
fport=${2:-$((port + 1))}
[ -f "$here/bin/lorrevia.com.Site.dll" ] || dotnet build "$here/lorreviacom.Site.csproj" -nologo -v q
work=$(mktemp -d "${TMPDIR:-/tmp}/lorreviacom-site.XXXXXX")
mkdir -p "$work/tmp"
spid=
if [ -z "${MONO_REGISTRY_PATH:-}" ]; then
  reg="$work/registry/LocalMachine/software/bridge/commonvalues"
  mkdir -p "$work/root" "$work/sql" "$reg"
  printf '<values>\n<value name="RootFolderPath"\ntype="string">%s</value>\n</values>\n' "$work/root" > "$reg/values.xml"
  export MONO_REGISTRY_PATH="$work/registry"
  python3 "$here/../../stubs/sqlserver/tdsserver.py" --port 0 --data "$work/sql" --user sa --password Sa-Site-1 >"$work/sql.log" 2>&1 &
  spid=$!
  for i in $(seq 50); do grep -q listening "$work/sql.log" && break; sleep 0.2; done
  sport=$(sed -n 's/.*127\.0\.0\.1:\([0-9]*\).*/\1/p' "$work/sql.log")
  csharp -r:"$here/bin/lorrevia.com.dll" <<CS
lorrevia.com.Bridge.DB.INIDBMasterConnect.PortNumber = $sport;
lorrevia.com.Bridge.DB.INIDBMasterConnect.ConnectionType = lorrevia.com.Bridge.DB.INIDBMasterConnect.ConnectionTypeCode.SQL_Authentication;
lorrevia.com.Bridge.DB.INIDBMasterConnect.SQLUserID = "sa";
lorrevia.com.Bridge.DB.INIDBMasterConnect.SQLUserPassword = "Sa-Site-1";
lorrevia.com.Bridge.DB.INIDBMasterConnect.Save();
lorrevia.com.Bridge.Common.INIStoreCentral.StoreDBFQDN = "127.0.0.1";
lorrevia.com.Bridge.Common.INIStoreCentral.StoreDBPort = $sport;
lorrevia.com.Bridge.Common.INIStoreCentral.StoreDBName = "SmallStore";
lorrevia.com.Bridge.Common.INIStoreCentral.StoreDBUser = "StoreUser";
lorrevia.com.Bridge.Common.INIStoreCentral.StoreDBPassword = "Store-Site-1";
lorrevia.com.Bridge.Common.INIStoreCentral.Save();
lorrevia.com.Bridge.Common.StoreDBCreator.CreateDB("$work/sql");
CS
fi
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
fastcgi-mono-server4 --applications=/:"$here" --socket=tcp:127.0.0.1:$fport >"$work/fastcgi.log" 2>&1 &
fpid=$!
nginx -e "$work/error.log" -p "$work" -c "$work/nginx.conf" &
npid=$!
trap 'kill $fpid $npid $spid 2>/dev/null; wait; rm -rf "$work"; exit 0' INT TERM
echo "site: http://127.0.0.1:$port/  (work folder $work)"
wait
