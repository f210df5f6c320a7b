#!/usr/bin/env bash
# Starts (or stops) the stand-in of the iSuite web portal of ProxyiSuite (stubs/iSuite/serveur.py)
# on 127.0.0.1:8097, for the tests and runs. The portal's address is the DiaClient parameter
# URL/ISUITEEXPERT; tests and the host example write it from the appSettings key BRIDATO.Url.iSuite.
# Pid and log in .run/isuite/.
#   scripts/isuite.sh start|stop
set -euo pipefail
cd "$(dirname "$0")/.."
dir="$PWD/.run/isuite"
port=8097
mkdir -p "$dir"
case "${1:-start}" in
  start)
    if [ -f "$dir/pid" ] && kill -0 "$(cat "$dir/pid")" 2>/dev/null; then exit 0; fi
    python3 stubs/iSuite/serveur.py "$port" >"$dir/log" 2>&1 &
    echo $! >"$dir/pid"
    for _ in $(seq 1 50); do
      (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && exit 0
      sleep 0.1
    done
    echo "isuite: the stand-in did not start, see $dir/log" >&2
    exit 1
    ;;
  stop)
    if [ -f "$dir/pid" ]; then kill "$(cat "$dir/pid")" 2>/dev/null || true; rm -f "$dir/pid"; fi
    ;;
esac
