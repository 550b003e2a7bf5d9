#!/usr/bin/env bash
# Starts the app under Mono: builds it if needed, starts the stub back office (port 8443) when it
# is not running, copies the device registry stand-in once into .registry/run, then runs the program;
# its standard input is the scanner (one line, one read).
set -eu
cd "$(dirname "$0")"
dotnet build src/Ixtedex.Mobile.App.csproj --nologo -v q >&2
IXTEDEX_API_PORT=${IXTEDEX_API_PORT:-8443} stubs/api/start.sh >&2
[ -d .registry/run ] || { mkdir -p .registry && cp -r stubs/registry .registry/run; }
export MONO_REGISTRY_PATH=$PWD/.registry/run
cd src/bin/Debug
MONO_IOMAP=all exec mono Ixtedex.Mobile.App.exe
