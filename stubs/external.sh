#!/usr/bin/env bash
# Builds and starts the stand-in for the outside HTTP services (stubs/ExternalServices) on
# 127.0.0.1:5090 when it is not running; it records what it is sent in $ESERVICE_EXTERNAL_DIR.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
export ESERVICE_EXTERNAL_DIR=${ESERVICE_EXTERNAL_DIR:-/tmp/eservice-external}
if ! (echo > /dev/tcp/127.0.0.1/5090) 2>/dev/null; then
  dotnet build "$here/ExternalServices" -v q -nologo >/dev/null
  mkdir -p "$ESERVICE_EXTERNAL_DIR"
  (dotnet "$here/ExternalServices/bin/Debug/net10.0/ExternalServices.dll" >"$ESERVICE_EXTERNAL_DIR/service.log" 2>&1 &)
  for _ in $(seq 60); do (echo > /dev/tcp/127.0.0.1/5090) 2>/dev/null && break; sleep 0.5; done
fi
echo "Outside-services stand-in on 127.0.0.1:5090, requests kept in $ESERVICE_EXTERNAL_DIR"
