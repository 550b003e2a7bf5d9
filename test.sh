#!/usr/bin/env bash
# Builds the solution and runs its tests under Mono. Starts Xvfb when DISPLAY is unset and a stub
# back office of its own (IXTEDEX_API_PORT, default 8444), copies the device registry stand-in afresh,
# and stops what it started.
set -eu
cd "$(dirname "$0")"
export IXTEDEX_API_PORT=${IXTEDEX_API_PORT:-8444}
export MONO_IOMAP=all
started=()
cleanup() {
  for pid in "${started[@]}"; do
    kill "$pid" 2>/dev/null || continue
    for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
  done
}
trap cleanup EXIT

if [ -z "${DISPLAY:-}" ]; then
  n=90
  while [ -e "/tmp/.X11-unix/X$n" ] || [ -e "/tmp/.X$n-lock" ]; do n=$((n + 1)); done
  Xvfb ":$n" -screen 0 480x640x24 -nolisten tcp >/dev/null 2>&1 &
  started+=($!)
  export DISPLAY=":$n"
  for _ in $(seq 50); do [ -e "/tmp/.X11-unix/X$n" ] && break; sleep 0.1; done
fi

export IXTEDEX_API_DIR=${IXTEDEX_API_DIR:-$PWD/.stub-api}
dir=$IXTEDEX_API_DIR
rm -rf .registry/test && mkdir -p .registry && cp -r stubs/registry .registry/test
export MONO_REGISTRY_PATH=$PWD/.registry/test
if ! [ -f "$dir/server-$IXTEDEX_API_PORT.pid" ] || ! kill -0 "$(cat "$dir/server-$IXTEDEX_API_PORT.pid")" 2>/dev/null; then
  stubs/api/start.sh
  started+=($(cat "$dir/server-$IXTEDEX_API_PORT.pid"))
fi

dotnet test Ixtedex.Mobile.App.sln --nologo --blame-hang-timeout 5m
