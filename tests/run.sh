#!/usr/bin/env bash
# Builds the program and runs its tests under Mono, as ../shared/GUIDE.md sets out: a copy of Mono's binary
# first on PATH makes a scratch folder the program's folder, Xvfb gives Windows Forms a display.
set -euo pipefail
cd "$(dirname "$0")/.."
T=$(mktemp -d)
trap 'rm -rf "$T"' EXIT
mkdir -p "$T/bin"
cp "$(readlink -f "$(command -v mono)")" "$T/bin/mono"
PATH="$T/bin:$PATH" MONO_IOMAP=all xvfb-run -a dotnet test tests/IXSAVIOSenseConfigurator.Tests.csproj "$@"
