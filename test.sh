#!/usr/bin/env bash
# Builds the site, the stand-ins and the tests, then runs the tests under Mono.
# Needs PostgreSQL with the database from db/ (db/setup.sh). Exits non-zero on a failure.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
export MONO_IOMAP=all
dotnet build "$root/tests/Skyline.Tests/Skyline.Tests.csproj" -v q -clp:NoSummary -nologo
out="$root/tests/Skyline.Tests/bin/Debug"
mono "$out/runner/xunit.console.exe" "$out/Skyline.Tests.dll" -noshadow -parallel none "$@"
