#!/usr/bin/env bash
# Builds the solution and runs the tests with the xunit console runner under Mono and Xvfb.
# The last line reads "N passed, N failed"; the exit code is the runner's.
set -euo pipefail
cd "$(dirname "$0")/.."

dotnet build KanaPuddle.slnx

packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
results=$(mktemp)
status=0
timeout 1200 xvfb-run -a mono "$runner" tests/KanaPuddle.Tests/bin/Debug/net48/KanaPuddle.Tests.dll \
    -noshadow -xml "$results" || status=$?

passed=$(grep -o ' passed="[0-9]*"' "$results" | head -n 1 | tr -dc '0-9')
failed=$(grep -o ' failed="[0-9]*"' "$results" | head -n 1 | tr -dc '0-9')
rm -f "$results"
echo "${passed:-0} passed, ${failed:-0} failed"
exit "$status"
