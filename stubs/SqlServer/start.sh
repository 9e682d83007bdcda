#!/usr/bin/env bash
# SQL Server stand-in (stands in for Microsoft SQL Server, which can't be had here): starts
# PostgreSQL and the stand-in in the background, and waits until the stand-in's port answers.
# Port: SQLSERVER_PORT (1433). Log: out/sqlserver/standin.log. Does nothing where both already run.
set -euo pipefail
cd "$(dirname "$0")/../.."
port="${SQLSERVER_PORT:-1433}"
as_postgres() { if [ "$(id -u)" -eq 0 ]; then runuser -u postgres -- "$@"; else sudo -u postgres "$@"; fi; }
cluster=$(pg_lsclusters -h | awk 'NR==1 {print $1 " " $2}')
[ -n "$cluster" ] || { echo "no PostgreSQL cluster found" >&2; exit 1; }
pg_lsclusters -h | awk 'NR==1 {print $4}' | grep -q online || \
  { if [ "$(id -u)" -eq 0 ]; then pg_ctlcluster $cluster start; else sudo pg_ctlcluster $cluster start; fi; }
# The stand-in's own PostgreSQL login (local only), made once.
as_postgres psql -qtAc "SELECT 1 FROM pg_roles WHERE rolname = 'sqlserver'" | grep -q 1 || \
  as_postgres psql -qc "CREATE ROLE sqlserver LOGIN SUPERUSER PASSWORD 'sqlserver'"
# SQL Server Agent beside it (stubs/SqlAgent, built with the solution into out/bin/SQLAGENT.exe): one per
# stand-in port, run from out/bin, where the jobs' programs are. It runs on a copy of the Mono runtime
# named SQLAGENT, so that its process goes by the Agent's name (as 078's "is the Agent running" asks).
agent() {
  [ -f out/bin/SQLAGENT.exe ] || return 0
  local pidfile="out/sqlserver/sqlagent-$port.pid"
  [ -f "$pidfile" ] && kill -0 "$(cat "$pidfile")" 2>/dev/null && return 0
  [ -x out/sqlserver/SQLAGENT ] || cp "$(readlink -f "$(command -v mono)")" out/sqlserver/SQLAGENT
  (cd out/bin; PATH="$PWD/../sqlserver:$PATH" SQLSERVER_PORT="$port" MONO_IOMAP=all nohup SQLAGENT SQLAGENT.exe >> ../sqlserver/sqlagent.log 2>&1 & echo $! > "../sqlserver/sqlagent-$port.pid")
  echo "SQL Server Agent stand-in started for 127.0.0.1:$port"
}
(exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null && { agent; exit 0; }
# built anew when a source is newer than the build
[ -f out/sqlserver/SqlServerStandIn.dll ] && [ -z "$(find stubs/SqlServer -name '*.cs' -newer out/sqlserver/SqlServerStandIn.dll)" ] || dotnet build stubs/SqlServer -nologo -v:q
mkdir -p out/sqlserver
SQLSERVER_PORT="$port" nohup dotnet out/sqlserver/SqlServerStandIn.dll >> out/sqlserver/standin.log 2>&1 &
for _ in $(seq 1 60); do
  (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null && { echo "SQL Server stand-in up on 127.0.0.1:$port"; agent; exit 0; }
  sleep 0.5
done
echo "SQL Server stand-in did not come up: see out/sqlserver/standin.log" >&2
tail -20 out/sqlserver/standin.log >&2
exit 1
