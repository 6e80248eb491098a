#!/usr/bin/env bash
# Builds DosiMed and its tests and runs them; needs a display (xvfb-run -a bash tests/run.sh) and CUPS with the printer PDF.
set -eu
cd "$(dirname "$0")"
dotnet build DosiMed.Tests
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
tests=DosiMed.Tests/bin/Debug/net48/DosiMed.Tests.dll
mono "$runner" "$tests" -notrait Drucker=keiner
# The printer error path: a CUPS server that does not exist, so there is no printer.
CUPS_SERVER=/nonexistent/cups.sock mono "$runner" "$tests" -trait Drucker=keiner
