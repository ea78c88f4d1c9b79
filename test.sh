#!/usr/bin/env bash
# Builds the tests, runs them under Mono with xunit's console runner on a virtual display, and
# prints one line: "xunit: N passed, M failed, K skipped". Fails on a build failure, a failed
# test or no test run.
set -euo pipefail
cd "$(dirname "$0")"

dotnet build tests/Tests.csproj -c Release

packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
runner="${packages%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xml=$(mktemp)
trap 'rm -f "$xml"' EXIT

status=0
xvfb-run -a mono "$runner" tests/bin/Release/net48/Tests.dll -xml "$xml" || status=$?

python3 - "$xml" "$status" <<'PY'
import sys, xml.etree.ElementTree as ET
path, status = sys.argv[1], int(sys.argv[2])
try:
    assemblies = ET.parse(path).getroot().iter("assembly")
except (ET.ParseError, OSError):
    assemblies = []
count = {k: 0 for k in ("total", "passed", "failed", "skipped", "errors")}
for a in assemblies:
    for k in count:
        count[k] += int(a.get(k, 0))
failed = count["failed"] + count["errors"]
print(f"xunit: {count['passed']} passed, {failed} failed, {count['skipped']} skipped")
sys.exit(1 if status or failed or count["total"] == 0 else 0)
PY
