#!/usr/bin/env bash
# PKCS#11 token for BRIDATOSign: a SoftHSM2 token "BRIDATO" (user PIN 1234) in .run/softhsm/
# holding an RSA key and its certificate (CN=Jeton BRIDATO, id 01), made here. The token's
# certificate goes into Mono's "My" store (as Windows' store gets it from the card's middleware), and
# a software certificate with its private key (CN=Logiciel BRIDATO) too.
# Installs nothing (Debian: softhsm2, opensc, openssl, mono-complete's certmgr). Idempotent.
#   scripts/softhsm.sh [start]   initialise if needed
#   scripts/softhsm.sh env       print the export line that points libsofthsm2 at this token
# The programs that load /usr/lib/softhsm/libsofthsm2.so need SOFTHSM2_CONF=.run/softhsm/softhsm2.conf.
set -euo pipefail
cd "$(dirname "$0")/.."
d="$PWD/.run/softhsm"
export SOFTHSM2_CONF="$d/softhsm2.conf"
if [ "${1:-start}" = env ]; then echo "export SOFTHSM2_CONF=$SOFTHSM2_CONF"; exit 0; fi
module=/usr/lib/softhsm/libsofthsm2.so

# Removes the certificates of that name from Mono's store.
oter() {
  certmgr -list -c My 2>/dev/null | awk -v cn="$1" '/Subject Name:/ { s = index($0, "CN=" cn) } /Unique Hash:/ && s { print $3 }' |
    while read -r h; do certmgr -del -c My "$h" >/dev/null; done
}

if [ ! -f "$d/pret" ] || ! softhsm2-util --show-slots 2>/dev/null | grep -q 'Label: *BRIDATO'; then
  rm -rf "$d"
  mkdir -p "$d/tokens"
  printf 'directories.tokendir = %s/tokens\nobjectstore.backend = file\nlog.level = ERROR\n' "$d" > "$SOFTHSM2_CONF"
  cd "$d"
  softhsm2-util --init-token --free --label BRIDATO --pin 1234 --so-pin 12345678 >/dev/null
  openssl req -x509 -newkey rsa:2048 -nodes -keyout jeton.key -out jeton.pem -days 3650 -subj "/CN=Jeton BRIDATO" 2>/dev/null
  openssl pkcs8 -topk8 -nocrypt -in jeton.key -out jeton.p8
  softhsm2-util --import jeton.p8 --token BRIDATO --label jeton --id 01 --pin 1234 >/dev/null
  openssl x509 -in jeton.pem -outform DER -out jeton.cer
  pkcs11-tool --module "$module" --token-label BRIDATO --login --pin 1234 --write-object jeton.cer --type cert --id 01 --label jeton >/dev/null
  rm -f jeton.key jeton.p8
  openssl req -x509 -newkey rsa:2048 -nodes -keyout logiciel.key -out logiciel.pem -days 3650 -subj "/CN=Logiciel BRIDATO" 2>/dev/null
  openssl pkcs12 -export -in logiciel.pem -inkey logiciel.key -out logiciel.p12 -passout pass:bridato -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
  openssl x509 -in logiciel.pem -outform DER -out logiciel.cer
  rm -f logiciel.key
  cd - >/dev/null
  touch "$d/pret"
fi
# Mono's store holds exactly these two (another checkout's initialisation may have left its own).
oter "Jeton BRIDATO"
oter "Logiciel BRIDATO"
certmgr -add -c My "$d/jeton.cer" >/dev/null
certmgr -add -c My "$d/logiciel.cer" >/dev/null
certmgr -importKey -c -p bridato My "$d/logiciel.p12" >/dev/null
