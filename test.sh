#!/usr/bin/env bash
# Builds the site, the stand-ins and the tests, then runs the tests under Mono.
# Needs PostgreSQL with the database from db/ (db/setup.sh). Exits non-zero on a failure.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
export MONO_IOMAP=all
# Mono on Linux knows the IANA zone names only; the code falls back to the Windows name "GMT Standard Time".
tz=/tmp/skyline-zoneinfo; mkdir -p "$tz"; ln -sfn /usr/share/zoneinfo/* "$tz/"; ln -sfn /usr/share/zoneinfo/Europe/London "$tz/GMT Standard Time"
export TZDIR=$tz
mkdir -p /tmp/skyline-mail /tmp/skyline-documents /tmp/skyline-upload /tmp/skyline-errors
ln -sfn /tmp/skyline-documents "$root/web/Documents" # the stored documents (setting Document.Directory) are the site's ~/Documents
dotnet build "$root/tools/FrmChangePortal/FrmChangePortal.csproj" -v q -clp:NoSummary -nologo
dotnet build "$root/tools/PrintstationExample/PrintstationExample.csproj" -v q -clp:NoSummary -nologo
dotnet build "$root/tests/Skyline.Tests/Skyline.Tests.csproj" -v q -clp:NoSummary -nologo
out="$root/tests/Skyline.Tests/bin/Debug"
log=$(mktemp /tmp/skyline-tests.XXXXXX.log)
set +e
# The Windows tools' dialogs need an X display: Xvfb where there is none.
x=(); [ -n "${DISPLAY:-}" ] || x=(xvfb-run -a)
"${x[@]}" mono "$out/runner/xunit.console.exe" "$out/Skyline.Tests.dll" -noshadow -parallel none "$@" | tee "$log"
rc=${PIPESTATUS[0]}
set -e
# The runner's summary as one plain line: "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
  awk '{ printf "%d passed, %d failed, %d skipped\n", $1-$2-$3-$4, $2+$3, $4 }'
exit $rc
