#!/usr/bin/env bash
# Registers the stand-in DSN controller (stubs/DsnCtl, built by the solution as DSN-CTL-V26R01.exe)
# where ControleDSN (003) looks for the official one: the key
# HKCU\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\DSN-CTL-V26R01_is1, value InstallLocation
# (the folder, ending with a slash, that the code puts before the exe's name), in Mono's registry
# (~/.mono/registry, where Microsoft.Win32.Registry keeps its keys, in lower case). Builds nothing.
#   scripts/dsnctl.sh [folder holding DSN-CTL-V26R01.exe]   (default: stubs/DsnCtl/bin/Release/net48)
set -euo pipefail
cd "$(dirname "$0")/.."
dossier="$(cd "${1:-stubs/DsnCtl/bin/Release/net48}" && pwd)/"
[ -f "${dossier}DSN-CTL-V26R01.exe" ] || { echo "dsnctl: ${dossier}DSN-CTL-V26R01.exe absent (build Backend.sln first)" >&2; exit 1; }
cle="$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/uninstall/dsn-ctl-v26r01_is1"
mkdir -p "$cle"
valeur="$(printf '%s' "$dossier" | sed 's/&/\&amp;/g; s/</\&lt;/g; s/>/\&gt;/g')"
printf '<values>\n<value name="InstallLocation"\ntype="string">%s</value>\n</values>\n' "$valeur" > "$cle/values.xml"
echo "dsnctl: ${dossier}DSN-CTL-V26R01.exe"
