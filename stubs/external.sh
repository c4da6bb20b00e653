#!/usr/bin/env bash
# Builds and starts the stand-in for the outside HTTP services (stubs/ExternalServices) on
# 127.0.0.1:5090 (http) and 5091 (https) when it is not running; it records what it is sent in
# $ESERVICE_EXTERNAL_DIR. The https certificate (for 127.0.0.1) is made once and added to the
# machine's trusted certificates, as the SOAP clients insist on TLS.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
export ESERVICE_EXTERNAL_DIR=${ESERVICE_EXTERNAL_DIR:-/tmp/eservice-external}
export ESERVICE_EXTERNAL_CERT=/usr/local/share/ca-certificates/eservice-external.pfx
if [ ! -f "$ESERVICE_EXTERNAL_CERT" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=127.0.0.1" -addext "subjectAltName=IP:127.0.0.1" \
    -keyout /tmp/eservice-external.key -out /usr/local/share/ca-certificates/eservice-external.crt 2>/dev/null
  openssl pkcs12 -export -passout pass: -inkey /tmp/eservice-external.key -in /usr/local/share/ca-certificates/eservice-external.crt -out "$ESERVICE_EXTERNAL_CERT"
  rm -f /tmp/eservice-external.key
  update-ca-certificates >/dev/null 2>&1
fi
if ! (echo > /dev/tcp/127.0.0.1/5090) 2>/dev/null; then
  dotnet build "$here/ExternalServices" -v q -nologo >/dev/null
  mkdir -p "$ESERVICE_EXTERNAL_DIR"
  (dotnet "$here/ExternalServices/bin/Debug/net10.0/ExternalServices.dll" >"$ESERVICE_EXTERNAL_DIR/service.log" 2>&1 &)
  for _ in $(seq 60); do (echo > /dev/tcp/127.0.0.1/5090) 2>/dev/null && break; sleep 0.5; done
fi
echo "Outside-services stand-in on 127.0.0.1:5090, requests kept in $ESERVICE_EXTERNAL_DIR"
