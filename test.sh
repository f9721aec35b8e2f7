#!/usr/bin/env bash
# Installs what is missing (Debian's Mono packages, NuGet packages by restore), builds every
# project of the solution and runs all tests under Mono and Xvfb. Exits non-zero on a failure.
set -euo pipefail
cd "$(dirname "$0")"

packages="mono-runtime libmono-system-windows-forms4.0-cil libmono-system-net-http4.0-cil
  libmono-system-runtime-serialization4.0-cil libmono-system-xml-linq4.0-cil mono-devel libgdiplus xvfb xauth"
missing=$(for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends $missing
fi

# Release: Mono 6.8 cannot compile some try blocks of a Debug build (mini.c assertion).
dotnet build Cube.Weather.sln -c Release -nologo -v q

nuget=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$nuget/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
log=$(mktemp)
status=0
xvfb-run -a mono "$runner" tests/Cube.Weather.Tests/bin/Release/net48/Cube.Weather.Tests.dll \
  -parallel none 2>&1 | tee "$log" || status=$?
# The plain closing line: N passed, N failed.
sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/p' "$log" |
  tail -n 1 | { read -r total errors failed skipped || exit 1
    echo "tests: $((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"; } ||
  status=1
rm -f "$log"
exit $status
