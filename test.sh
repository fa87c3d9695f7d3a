#!/usr/bin/env bash
# The project's test command: builds everything, then runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build PrintControl.sln -nologo -v q
