#!/usr/bin/env bash
# Installs, once, what the build and the runs need from Debian's packages: Mono (to run the
# programs and the tests), Apache with mod_mono (the web app), PostgreSQL (under the SQL Server
# stand-in), Xvfb (the WinForms programs) and ping (Mono's Ping runs it). Installs nothing where
# they are already there; starts PostgreSQL where it is down.
set -euo pipefail
packages=(mono-complete libapache2-mod-mono postgresql xvfb iputils-ping)
missing=()
for p in "${packages[@]}"; do
  dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q 'install ok installed' || missing+=("$p")
done
sudo=""; [ "$(id -u)" -eq 0 ] || sudo=sudo
if [ ${#missing[@]} -gt 0 ]; then
  $sudo apt-get update -q
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -q "${missing[@]}"
fi
# PostgreSQL (under the SQL Server stand-in) runs from here on; started only where it is down.
cluster=$(pg_lsclusters -h | awk 'NR==1 {print $1 " " $2}')
pg_lsclusters -h | awk 'NR==1 {print $4}' | grep -q online || $sudo pg_ctlcluster $cluster start
