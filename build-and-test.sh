#!/bin/bash
# Builds every project and runs all tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Evsavo.slnx -nologo -v q
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
xvfb-run -a mono "$runner" tests/Evsavo.Tests/bin/Debug/net48/Evsavo.Tests.dll -parallel none
