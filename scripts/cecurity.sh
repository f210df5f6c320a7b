#!/usr/bin/env bash
# Starts (or stops) the stand-in of the Cecurity archiving service (stubs/Cecurity/serveur.py) on
# 127.0.0.1:8096, for the tests and runs; the appSettings key BRIDATO.Url.Cecurity =
# http://127.0.0.1:8096 points BRIDATOMetierCecurity at it. Account known to it: CABINET, password
# archive-2024. Archives in .run/cecurity/archives/, pid and log in .run/cecurity/.
#   scripts/cecurity.sh start|stop
set -euo pipefail
cd "$(dirname "$0")/.."
dir="$PWD/.run/cecurity"
port=8096
mkdir -p "$dir"
case "${1:-start}" in
  start)
    if [ -f "$dir/pid" ] && kill -0 "$(cat "$dir/pid")" 2>/dev/null; then exit 0; fi
    python3 stubs/Cecurity/serveur.py "$dir/archives" --port "$port" --compte CABINET:archive-2024 >"$dir/log" 2>&1 &
    echo $! >"$dir/pid"
    for _ in $(seq 1 50); do
      (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && exit 0
      sleep 0.1
    done
    echo "cecurity: the stand-in did not start, see $dir/log" >&2
    exit 1
    ;;
  stop)
    if [ -f "$dir/pid" ]; then kill "$(cat "$dir/pid")" 2>/dev/null || true; rm -f "$dir/pid"; fi
    ;;
esac
