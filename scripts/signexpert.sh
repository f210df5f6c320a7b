#!/usr/bin/env bash
# Starts (or stops) the stand-in of the remote signing service of MelneNex
# (stubs/SignExpert/service.py) on 127.0.0.1:8741, for the tests and runs; the host points
# ACDAPISignExpert at it with the appSettings key BRIDATO.Url.SignExpert = http://127.0.0.1:8741.
# Editor known to it: shortcut BRIDATO, secret bridato-secret. Pid and log in .run/signexpert/.
#   scripts/signexpert.sh start|stop
set -euo pipefail
cd "$(dirname "$0")/.."
dir="$PWD/.run/signexpert"
port=8741
mkdir -p "$dir"
case "${1:-start}" in
  start)
    if [ -f "$dir/pid" ] && kill -0 "$(cat "$dir/pid")" 2>/dev/null; then exit 0; fi
    python3 stubs/SignExpert/service.py --port "$port" --editeur BRIDATO:bridato-secret >"$dir/log" 2>&1 &
    echo $! >"$dir/pid"
    for _ in $(seq 1 50); do
      (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && exit 0
      sleep 0.1
    done
    echo "signexpert: the stand-in did not start, see $dir/log" >&2
    exit 1
    ;;
  stop)
    if [ -f "$dir/pid" ]; then kill "$(cat "$dir/pid")" 2>/dev/null || true; rm -f "$dir/pid"; fi
    ;;
esac
