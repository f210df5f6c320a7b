#!/usr/bin/env bash
# Starts (or stops) the stand-in of the MEG web API (stubs/Meg/serveur.py) on 127.0.0.1:8095, for
# the tests and runs; the host points BRIDATOMetierMeg at it with the appSettings key
# BRIDATO.Url.Meg = http://127.0.0.1:8095/. Firm account known to it: cabinet-bridato / meg-secret
# (the DiaClient base holds it in PARAMETRE, section MEG). Pid and log in .run/meg/.
#   scripts/meg.sh start|stop
set -euo pipefail
cd "$(dirname "$0")/.."
dir="$PWD/.run/meg"
port=8095
mkdir -p "$dir"
case "${1:-start}" in
  start)
    if [ -f "$dir/pid" ] && kill -0 "$(cat "$dir/pid")" 2>/dev/null; then exit 0; fi
    python3 stubs/Meg/serveur.py --port "$port" --compte cabinet-bridato:meg-secret >"$dir/log" 2>&1 &
    echo $! >"$dir/pid"
    for _ in $(seq 1 50); do
      (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && exit 0
      sleep 0.1
    done
    echo "meg: the stand-in did not start, see $dir/log" >&2
    exit 1
    ;;
  stop)
    if [ -f "$dir/pid" ]; then kill "$(cat "$dir/pid")" 2>/dev/null || true; rm -f "$dir/pid"; fi
    ;;
esac
