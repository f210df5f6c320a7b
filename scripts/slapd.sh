#!/usr/bin/env bash
# Starts (or stops) Debian's slapd (OpenLDAP) as the stand-in for the Active Directory domain that
# BRIDATOLdap (009) talks to: own config and data under .run/slapd, on 127.0.0.1 only, loaded
# afresh at each start from stubs/ActiveDirectory (schema ad.schema, root DSE rootdse.ldif,
# directory annuaire.ldif). Domain bridato.test (dc=bridato,dc=test); its administrator is
# "administrateur" / "Admin-2024" (member of "Admins du domaine", who may write); anyone reads.
#   scripts/slapd.sh start|stop      settings: BRIDATO_LDAP_PORT (3389), BRIDATO_LDAP_DIR
set -euo pipefail
cd "$(dirname "$0")/.."
PATH="$PATH:/usr/sbin"
dir="${BRIDATO_LDAP_DIR:-$PWD/.run/slapd}"
port="${BRIDATO_LDAP_PORT:-3389}"
ad="$PWD/stubs/ActiveDirectory"
pret() { ldapsearch -x -H "ldap://127.0.0.1:$port" -b "" -s base >/dev/null 2>&1; }

case "${1:-start}" in
  start)
    if pret; then exit 0; fi
    rm -rf "$dir/data"
    mkdir -p "$dir/data"
    cat >"$dir/slapd.conf" <<EOF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $ad/ad.schema
pidfile $dir/slapd.pid
modulepath /usr/lib/ldap
moduleload back_mdb
rootDSE $ad/rootdse.ldif
database mdb
suffix "dc=bridato,dc=test"
directory $dir/data
access to attrs=userPassword by anonymous auth by * none
access to * by group.exact="cn=Admins du domaine,ou=Administration,dc=bridato,dc=test" write by * read
EOF
    slapadd -q -f "$dir/slapd.conf" -l "$ad/annuaire.ldif"
    slapd -f "$dir/slapd.conf" -h "ldap://127.0.0.1:$port/"
    for _ in $(seq 1 30); do pret && break; sleep 0.5; done
    pret
    echo "slapd on 127.0.0.1:$port (dc=bridato,dc=test)"
    ;;
  stop)
    [ -f "$dir/slapd.pid" ] && kill "$(cat "$dir/slapd.pid")" 2>/dev/null || true
    ;;
esac
