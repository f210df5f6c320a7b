#!/usr/bin/env bash
# Builds the stand-in for the native report engine BridatoEditionDsn.dll (stubs/BridatoEditionDsn/
# editiondsn.c) with gcc into libBridatoEditionDsn.so beside the built programs, where Mono loads
# it: BRIDATO.dll.config maps the DLL's name to it.
#   scripts/editiondsn.sh [folder ...]      (default: example/bin/Release/net48 tests/bin/Release/net48)
set -euo pipefail
cd "$(dirname "$0")/.."
[ $# -gt 0 ] || set -- example/bin/Release/net48 tests/bin/Release/net48
for dossier in "$@"; do
  mkdir -p "$dossier"
  gcc -shared -fPIC -O2 -Wall -o "$dossier/libBridatoEditionDsn.so" stubs/BridatoEditionDsn/editiondsn.c
done
