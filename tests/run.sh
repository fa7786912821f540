#!/bin/bash
# Builds the program and the tests, then runs the tests under Mono and Xvfb in the pl-PL culture.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/AnalizaSprzedazy.Tests/AnalizaSprzedazy.Tests.csproj -c Release -nologo -v q
# the serial-line tests need the pty shim under Mono (stubs/serial.sh)
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
# Mono's X11 driver can throw inside the splash's own UI thread (a race between the two UI threads
# in Mono's Hwnd code, not in the program): with the legacy policy that thread ends, not the run.
rm -rf tests/AnalizaSprzedazy.Tests/bin/xunit && cp -r "$(dirname "$runner")" tests/AnalizaSprzedazy.Tests/bin/xunit
sed -i 's|<runtime>|<runtime><legacyUnhandledExceptionPolicy enabled="1" />|' tests/AnalizaSprzedazy.Tests/bin/xunit/xunit.console.exe.config
runner=tests/AnalizaSprzedazy.Tests/bin/xunit/xunit.console.exe
export LANG=pl_PL.UTF-8 LC_ALL=pl_PL.UTF-8 MONO_IOMAP=all
# -verbose names each test as it starts. Mono's X11 driver and libgdiplus are not safe with the
# splash's second UI thread: now and then a thread dies, or the heap is corrupted and Mono hangs in
# its crash report. A run that hangs gets SIGQUIT after 15 minutes, so Mono prints every thread's
# stack, and is killed a minute later; a run that hung or died of a signal runs again.
run() {
    # a fresh home: the settings that rejestr keeps in ~/.mono/registry start empty on every run;
    # with a Desktop folder, where Mono's file dialog may open (it refuses to save from a missing one)
    local home; home=$(mktemp -d); mkdir "$home/Desktop"
    HOME=$home xvfb-run -a -s "-screen 0 1280x1024x24" env LD_PRELOAD="$PWD/stubs/ptyshim.so" timeout -s QUIT -k 60 900 \
        mono --debug "$runner" tests/AnalizaSprzedazy.Tests/bin/Release/net48/AnalizaSprzedazy.Tests.dll -noshadow -parallel none -verbose "$@"
}
# up to three runs in all: at worst about 50 minutes
for i in 1 2 3; do
    rc=0
    run "$@" || rc=$?
    if [ $rc -lt 124 ]; then exit $rc; fi
    echo "tests/run.sh: the test run hung or died (exit status $rc, see above)" >&2
    pkill -f 'stubs/(serial.sh|kasa.py|serwer_aktualizacji.py)' || true
done
exit $rc
