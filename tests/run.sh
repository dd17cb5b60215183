#!/usr/bin/env bash
# Builds the program and its tests and runs them under Mono and Xvfb (see README).
set -e
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xdotool >/dev/null; then
    apt-get update && apt-get install -y mono-complete xvfb xdotool
fi
dotnet build tests/CustomExplorer.Tests
PATH="$PWD/stubs/bin:$PATH" xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/CustomExplorer.Tests/bin/Debug/net48/CustomExplorer.Tests.dll -noshadow "$@"
