#!/usr/bin/env bash
# Builds the site and the tests, starts the site on a fresh database, and runs the tests under Mono.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
bash "$root/start.sh" --reset
dotnet build "$root/tests/LS.Tests/LS.Tests.csproj" -nologo -v q
set +e
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    "$root/tests/LS.Tests/bin/Debug/net48/LS.Tests.dll" -parallel none "$@" | tee "$root/run/tests.log"
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$root/run/tests.log" | tail -1)
if [ -n "$summary" ]; then
    total=$(echo "$summary" | sed -E 's/Total: ([0-9]+).*/\1/')
    errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
    failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
    skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
    echo "tests: $((total - failed - errors - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
fi
exit $status
