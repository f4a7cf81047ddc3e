#!/usr/bin/env bash
# Builds the program and runs its tests under Mono, as ../shared/GUIDE.md sets out: a copy of Mono's binary
# first on PATH makes a scratch folder the program's folder, Xvfb gives Windows Forms a display, and the
# modem-lines library lets Mono open the pseudo-terminals that stand in for the serial cable.
set -euo pipefail
cd "$(dirname "$0")/.."
T=$(mktemp -d)
trap 'rm -rf "$T"' EXIT
mkdir -p "$T/bin"
cp "$(readlink -f "$(command -v mono)")" "$T/bin/mono"
gcc -shared -fPIC -o "$T/modemlines.so" stubs/ModemLines/modemlines.c -ldl
LD_PRELOAD="$T/modemlines.so" PATH="$T/bin:$PATH" MONO_IOMAP=all xvfb-run -a dotnet test tests/IXSAVIOSenseConfigurator.Tests.csproj "$@"
