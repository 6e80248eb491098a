#!/usr/bin/env bash
# Builds DosiMed and its tests and runs them; needs a display (xvfb-run -a bash tests/run.sh).
set -eu
cd "$(dirname "$0")"
dotnet build DosiMed.Tests
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
tests=DosiMed.Tests/bin/Debug/net48/DosiMed.Tests.dll
mono "$runner" "$tests"
