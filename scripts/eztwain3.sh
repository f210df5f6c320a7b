#!/usr/bin/env bash
# Builds the stand-in for the native Eztwain3.dll (stubs/Eztwain3/eztwain3.c) with gcc and puts it,
# under that Windows name (BRIDATOEzTWAIN checks the file in the current folder; Mono loads a
# DllImport'ed library from the program's folder), beside the built programs.
#   scripts/eztwain3.sh [folder ...]      (default: example/bin/Release/net48 tests/bin/Release/net48)
set -euo pipefail
cd "$(dirname "$0")/.."
[ $# -gt 0 ] || set -- example/bin/Release/net48 tests/bin/Release/net48
for dossier in "$@"; do
  mkdir -p "$dossier"
  gcc -shared -fPIC -O2 -o "$dossier/Eztwain3.dll" stubs/Eztwain3/eztwain3.c
done
