#!/usr/bin/env bash
# Baut die Lösung und führt die xunit-Tests unter Mono aus (Fenster unter Xvfb).
# Gibt am Ende die Zeile "N passed, N failed" aus; Exit-Code ungleich 0 bei Fehlern.
set -u
cd "$(dirname "$0")/.."
export FONTCONFIG_FILE="$PWD/fonts.conf"
dotnet build DRAVOVIK.slnx -nologo -v q || exit 1
# Ohne eigene AppDomain (-noappdomain) ist das Verzeichnis des Runners das Basisverzeichnis; er liegt daher neben den Tests.
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.* tests/bin/Debug/net48/ || exit 1
runner=tests/bin/Debug/net48/xunit.console.exe
result=tests/bin/TestResults.xml
rm -f "$result"
[ -f stubs/ptyshim/ptyshim.so ] || gcc -shared -fPIC -o stubs/ptyshim/ptyshim.so stubs/ptyshim/ptyshim.c -ldl || exit 1
xvfb-run -a -s "-screen 0 1280x1024x24" env LD_PRELOAD="$PWD/stubs/ptyshim/ptyshim.so" mono "$runner" tests/bin/Debug/net48/DRAVOVIK.Tests.dll -xml "$result" -noshadow -noappdomain
rc=$?
if [ ! -f "$result" ]; then echo "0 passed, 1 failed"; exit 1; fi
passed=$(grep -o 'passed="[0-9]*"' "$result" | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$result" | head -1 | tr -dc 0-9)
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ "${failed:-1}" -eq 0 ]
