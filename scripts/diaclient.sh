#!/usr/bin/env bash
# (Re)creates a DiaClient database on the private MariaDB server of scripts/mariadb.sh from the
# schema shipped with the code (BRIDATODiaClient/sql/DIACLIENT.sql), then loads the data files
# given (collaborators' logins, dossiers, alarms...).
#   scripts/diaclient.sh <base> [données.sql ...]      settings: BRIDATO_MYSQL_PORT (3307)
set -euo pipefail
cd "$(dirname "$0")/.."
base="$1"; shift
client=(mariadb --no-defaults -uroot -pbridato -h127.0.0.1 -P"${BRIDATO_MYSQL_PORT:-3307}")
"${client[@]}" -e "DROP DATABASE IF EXISTS \`$base\`; CREATE DATABASE \`$base\`"
"${client[@]}" "$base" < BRIDATODiaClient/sql/DIACLIENT.sql
for f in "$@"; do "${client[@]}" "$base" < "$f"; done
echo "DiaClient database $base ready"
