#!/usr/bin/env bash
# Starts the stand-in back office (server.py) in the background, unless it is already running.
# The first time it makes a local CA (its name unique, so that Mono's store, which files CAs by
# subject, keeps each one) and a localhost certificate with openssl, and trusts the CA for Mono
# (cert-sync --user), so the app's certificate check passes as it is written.
# Settings: IXTEDEX_API_PORT (default 8443), IXTEDEX_API_DIR (default .stub-api at the repository root).
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${IXTEDEX_API_PORT:-8443}
dir=${IXTEDEX_API_DIR:-$here/../../.stub-api}
mkdir -p "$dir"
dir=$(cd "$dir" && pwd)

if [ -f "$dir/server-$port.pid" ] && kill -0 "$(cat "$dir/server-$port.pid")" 2>/dev/null; then
  echo "stub back office already running (pid $(cat "$dir/server-$port.pid")), log: $dir/server-$port.log"
  exit 0
fi

if [ ! -f "$dir/server.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Ixtedex stub CA $(date +%s)-$RANDOM" \
    -keyout "$dir/ca.key" -out "$dir/ca.pem" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" -keyout "$dir/server.key" -out "$dir/server.csr" 2>/dev/null
  printf 'subjectAltName=DNS:localhost,IP:127.0.0.1\nbasicConstraints=CA:FALSE\nextendedKeyUsage=serverAuth\n' > "$dir/server.ext"
  openssl x509 -req -in "$dir/server.csr" -CA "$dir/ca.pem" -CAkey "$dir/ca.key" -CAcreateserial -days 3650 \
    -extfile "$dir/server.ext" -out "$dir/server.pem" 2>/dev/null
fi
cert-sync --quiet --user "$dir/ca.pem" >/dev/null 2>&1 || cert-sync --user "$dir/ca.pem"

nohup python3 "$here/server.py" --port "$port" --cert "$dir/server.pem" --key "$dir/server.key" >> "$dir/server-$port.log" 2>&1 &
echo $! > "$dir/server-$port.pid"
for _ in $(seq 50); do
  if (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null; then
    echo "stub back office on https://localhost:$port/api (pid $(cat "$dir/server-$port.pid")), log: $dir/server-$port.log"
    exit 0
  fi
  sleep 0.2
done
echo "stub back office did not start, see $dir/server-$port.log" >&2
exit 1
