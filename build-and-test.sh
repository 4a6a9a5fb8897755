#!/bin/bash
# Builds every project and runs all tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Evsavo.slnx -nologo -v q
out=tests/Evsavo.Tests/bin/Debug/net48
# The runner is copied beside the tests, so that the program's StartupPath is the folder that holds its
# Resources/ and etc/ art, as it is for Evsavo.exe.
cp "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/"* "$out/"
# A private home for this run: the program's data folder (WorkPath: log, undo snapshots), and Mono's
# registry and file-dialog settings (whose remembered folder may no longer exist).
export HOME="$(mktemp -d)"
export XDG_DATA_HOME="$HOME/.local/share"
xvfb-run -a mono "$out/xunit.console.exe" "$out/Evsavo.Tests.dll" -parallel none
