#!/usr/bin/env bash
# i-STAT/DE stand-in (stands in for the i-STAT/DE host program's web service, which can't be had here):
# builds it when a source is newer than the build and starts it in the background.
# Port: ISTATDE_PORT (8095). Data: ISTATDE_DATA (out/istatde-data). Log: out/istatde/standin.log.
set -euo pipefail
cd "$(dirname "$0")/../.."
port="${ISTATDE_PORT:-8095}"
(exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null && exit 0
[ -f out/istatde/iSTATDEStandIn.dll ] && [ -z "$(find stubs/iSTATDE -name '*.cs' -newer out/istatde/iSTATDEStandIn.dll)" ] || dotnet build stubs/iSTATDE -nologo -v:q
ISTATDE_PORT="$port" ISTATDE_DATA="${ISTATDE_DATA:-$PWD/out/istatde-data}" nohup dotnet out/istatde/iSTATDEStandIn.dll >> out/istatde/standin.log 2>&1 &
for _ in $(seq 1 40); do
  (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null && { echo "i-STAT/DE stand-in up on 127.0.0.1:$port"; exit 0; }
  sleep 0.5
done
echo "i-STAT/DE stand-in did not come up: see out/istatde/standin.log" >&2
exit 1
