#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono; the last line says 'N passed, N failed'.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build Cytebex.sln -nologo -v:q -clp:ErrorsOnly || { echo "build failed"; exit 1; }
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export MONO_IOMAP=all
timeout 900 mono "$runner" tests/bin/Cytebex.Tests.dll -xml out/test-results.xml -noshadow
rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('out/test-results.xml').getroot().find('assembly')
total, failed, errors = int(a.get('total')), int(a.get('failed')), int(a.get('errors', 0))
skipped = int(a.get('skipped'))
print('%d passed, %d failed' % (total - failed - skipped, failed + errors))
PY
exit $rc
