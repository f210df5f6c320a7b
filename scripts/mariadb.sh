#!/usr/bin/env bash
# Starts (or stops) a private MariaDB server for the tests and for runs: its own data folder,
# socket and port on 127.0.0.1, with lower_case_table_names=1 as the code needs (it writes table
# names in mixed case). User root, password "bridato" (the code lowercases passwords).
#   scripts/mariadb.sh start|stop      settings: BRIDATO_MYSQL_PORT (3307), BRIDATO_MYSQL_DIR
set -euo pipefail
cd "$(dirname "$0")/.."
dir="${BRIDATO_MYSQL_DIR:-$PWD/.run/mariadb}"
port="${BRIDATO_MYSQL_PORT:-3307}"
sock="$dir/mysqld.sock"
client=(mariadb --no-defaults -uroot --socket="$sock")

case "${1:-start}" in
  start)
    if "${client[@]}" -pbridato -e 'select 1' >/dev/null 2>&1; then exit 0; fi
    nouveau=0
    if [ ! -d "$dir/data/mysql" ]; then
      mkdir -p "$dir/data"
      mariadb-install-db --no-defaults --user="$(id -un)" --datadir="$dir/data" \
        --lower-case-table-names=1 --auth-root-authentication-method=normal >"$dir/install.log" 2>&1
      nouveau=1
    fi
    mariadbd --no-defaults --user="$(id -un)" --datadir="$dir/data" --socket="$sock" \
      --port="$port" --bind-address=127.0.0.1 --lower-case-table-names=1 \
      --log-bin-trust-function-creators=1 --pid-file="$dir/mysqld.pid" \
      --log-error="$dir/error.log" --skip-log-bin >/dev/null 2>&1 &
    for _ in $(seq 1 60); do
      [ -S "$sock" ] && "${client[@]}" -pbridato -e 'select 1' >/dev/null 2>&1 && break
      [ "$nouveau" = 1 ] && "${client[@]}" -e 'select 1' >/dev/null 2>&1 && break
      sleep 1
    done
    if [ "$nouveau" = 1 ]; then
      "${client[@]}" -e "ALTER USER root@localhost IDENTIFIED BY 'bridato';
        CREATE USER IF NOT EXISTS root@'127.0.0.1' IDENTIFIED BY 'bridato';
        GRANT ALL ON *.* TO root@'127.0.0.1' WITH GRANT OPTION; FLUSH PRIVILEGES;"
    fi
    "${client[@]}" -pbridato -e 'select version()' >/dev/null
    echo "MariaDB on 127.0.0.1:$port (socket $sock)"
    ;;
  stop)
    [ -f "$dir/mysqld.pid" ] && kill "$(cat "$dir/mysqld.pid")" 2>/dev/null || true
    ;;
esac
