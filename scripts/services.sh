#!/usr/bin/env bash
# Starts (or stops) the stand-ins in stubs/ for the outside servers that the base's utility classes
# (009) talk to, each a python3 program on 127.0.0.1 keeping what it receives under .run/:
#   SMTP              127.0.0.1:2525  mails received by BRIDATOEnvoiEmail -> .run/smtp/<n>.eml, dernier.eml
#   RecupInfoDossier  127.0.0.1:8091  company search (opendatasoft sirene_v3) and VIES checkVat
#   Calendrier        127.0.0.1:8092  the .ics calendar that BRIDATOIcs downloads (/paie.ics)
#   ACDOCR            127.0.0.1:8093  OCR service (pdftoppm + tesseract); BDC updates -> .run/acdocr/
#   InformationClient 127.0.0.1:8094  client information posts -> .run/infoclient/<n>.json, dernier.json
# The library reaches them through appSettings (example/App.config, tests/App.config).
#   scripts/services.sh start|stop
set -euo pipefail
cd "$(dirname "$0")/.."
run="$PWD/.run"
services=("SMTP 2525 $run/smtp" "RecupInfoDossier 8091" "Calendrier 8092" "ACDOCR 8093 $run/acdocr" "InformationClient 8094 $run/infoclient")
ecoute() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

case "${1:-start}" in
  start)
    mkdir -p "$run/services"
    for s in "${services[@]}"; do
      read -r nom port dossier <<<"$s"
      ecoute "$port" && continue
      nohup python3 "stubs/$nom/serveur.py" ${dossier:+"$dossier"} "$port" >"$run/services/$nom.log" 2>&1 &
      echo $! >"$run/services/$nom.pid"
    done
    for s in "${services[@]}"; do
      read -r nom port _ <<<"$s"
      for _ in $(seq 1 40); do ecoute "$port" && break; sleep 0.25; done
      ecoute "$port" || { echo "$nom did not start: $(cat "$run/services/$nom.log")" >&2; exit 1; }
    done
    echo "stand-ins on 127.0.0.1: SMTP 2525, RecupInfoDossier 8091, Calendrier 8092, ACDOCR 8093, InformationClient 8094"
    ;;
  stop)
    for f in "$run"/services/*.pid; do
      [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null || true
      rm -f "$f"
    done
    ;;
esac
