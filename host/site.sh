#!/usr/bin/env bash
# Starts or stops the site: Debian's fastcgi-mono-server4 serving 001_RESTfulAPI on a loopback TCP socket, behind
# nginx listening on 127.0.0.1. Ports come from host/site.conf. Usage: host/site.sh start|stop
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(dirname "$here")
site="$root/001_RESTfulAPI"
. "$here/site.conf"
run="${SITE_RUN_DIR:-$here/run}"
export RESTFULAPI_DATA_DIR

stop() {
  for p in nginx fastcgi; do
    if [ -f "$run/$p.pid" ]; then
      kill "$(cat "$run/$p.pid")" 2>/dev/null || true
      rm -f "$run/$p.pid"
    fi
  done
}

start() {
  stop
  mkdir -p "$run/tmp"
  if [ -n "$RESTFULAPI_DATA_DIR" ]; then
    mkdir -p "$RESTFULAPI_DATA_DIR"
    [ -f "$RESTFULAPI_DATA_DIR/Southwind.sql" ] || cp "$site/App_Data/Southwind.sql" "$RESTFULAPI_DATA_DIR/"
  fi
  dotnet build "$root/001_RESTfulAPI/RESTfulAPI.csproj" -nologo -v q >"$run/build.log" 2>&1 || { cat "$run/build.log"; exit 1; }
  sed -e "s|@RUN@|$run|g" -e "s|@SITE@|$site|g" -e "s|@SITE_PORT@|$SITE_PORT|g" -e "s|@FASTCGI_PORT@|$FASTCGI_PORT|g" \
    "$here/nginx.conf.in" >"$run/nginx.conf"
  # its own temporary folder: the pages compiled there are not shared with another site started from this folder
  MONO_IOMAP=all TMPDIR="$run/tmp" nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" \
    /logfile="$run/fastcgi.log" /loglevels=Standard >"$run/fastcgi.out" 2>&1 &
  echo $! >"$run/fastcgi.pid"
  nohup nginx -c "$run/nginx.conf" -p "$run" >"$run/nginx.out" 2>&1 &
  echo $! >"$run/nginx.pid"
  for _ in $(seq 1 120); do
    code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$SITE_PORT/" || true)
    if [ "$code" != "000" ] && [ "$code" != "502" ] && [ "$code" != "504" ]; then
      echo "RESTfulAPI is serving at http://127.0.0.1:$SITE_PORT/"
      return 0
    fi
    sleep 1
  done
  echo "the site did not answer; see $run" >&2
  exit 1
}

case "${1:-start}" in
  start) start ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
