#!/usr/bin/env bash
# Installs, once, what the build and the runs need from Debian's packages: Mono (to run the
# programs and the tests), Apache with mod_mono (the web app), PostgreSQL (under the SQL Server
# stand-in) and Xvfb (the WinForms programs). Does nothing where they are already there.
set -euo pipefail
packages=(mono-complete libapache2-mod-mono postgresql xvfb)
missing=()
for p in "${packages[@]}"; do
  dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q 'install ok installed' || missing+=("$p")
done
[ ${#missing[@]} -eq 0 ] && exit 0
sudo=""; [ "$(id -u)" -eq 0 ] || sudo=sudo
$sudo apt-get update -q
DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -q "${missing[@]}"
