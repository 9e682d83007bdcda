#!/usr/bin/env bash
# Starts the web app (097): Apache with build/apache-web.conf serves out/ at
# http://127.0.0.1:$DM_WEB_PORT/DM.WebSite/ through mod_mono; its workers and Mono run as
# $DM_WEB_USER. Needs the build (out/) and, for anything past the login page's first
# render, the SQL Server stand-in with the database (README). 'stop' stops it.
set -euo pipefail
cd "$(dirname "$0")/.."
export DM_SITE="$PWD/out" DM_WEB_RUN="$PWD/out/web-run"
export DM_WEB_PORT="${DM_WEB_PORT:-8080}" DM_WEB_USER="${DM_WEB_USER:-www-data}"
conf="$PWD/build/apache-web.conf"
if [ "${1:-}" = stop ]; then
  apache2 -f "$conf" -k stop; exit
fi
[ -f out/bin/Cytebex.POC.DM.Web.App.dll ] || { echo "build first: dotnet build Cytebex.sln"; exit 1; }
# What the site and the programs its Agent jobs run (118, 077) write, as that user: the report PDFs
# and spreadsheet exports (BatchReports, EmailReports, PVReports), the logs and the files the upload pages import (LogFiles), and the seeded backup
# folder (DBBackupPath) with its sibling db_archive, whose files the SQL Server stand-in writes as root.
mkdir -p "$DM_WEB_RUN/home" out/Configuration/LogFiles out/LogFiles out/BatchReports out/EmailReports out/PVReports \
  /var/tmp/ivisdm/backup /var/tmp/ivisdm/db_archive
chown -R "$DM_WEB_USER" "$DM_WEB_RUN" out/Configuration/LogFiles out/LogFiles out/BatchReports out/EmailReports out/PVReports \
  /var/tmp/ivisdm
apache2 -f "$conf" -k start
echo "web app: http://127.0.0.1:$DM_WEB_PORT/DM.WebSite/Login.aspx (log: $DM_WEB_RUN/error.log)"
