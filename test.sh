#!/usr/bin/env bash
# The project's test command: builds everything, starts the site, runs the xunit tests under Mono,
# then stops the site. Exits non-zero when the build or any test fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build PrintControl.sln -nologo -v q
if [ -x ./start.sh ]; then
    ./start.sh
    trap './start.sh stop' EXIT
fi
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
export MONO_IOMAP=all
mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    tests/PrintControl.Tests/bin/Debug/net48/PrintControl.Tests.dll -parallel none -noshadow
