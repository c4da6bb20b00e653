#!/usr/bin/env bash
# Stand-in for the SMTP server: Debian's aiosmtpd on 127.0.0.1:2525 (the tenant's SMTPServer and
# SMTPPort settings), keeping every mail it is sent in the Maildir $ESERVICE_MAILDIR
# (default /tmp/eservice-mail). Installs python3-aiosmtpd when it is missing.
set -euo pipefail
maildir=${ESERVICE_MAILDIR:-/tmp/eservice-mail}
if [ ! -x /usr/bin/aiosmtpd ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq python3-aiosmtpd >/dev/null
fi
if ! pgrep -f "aiosmtpd.*127.0.0.1:2525.*$maildir" >/dev/null; then
  mkdir -p "$maildir"/{cur,new,tmp}
  (/usr/bin/aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$maildir" >/dev/null 2>&1 &)
  for _ in $(seq 20); do (echo > /dev/tcp/127.0.0.1/2525) 2>/dev/null && break; sleep 0.5; done
fi
echo "SMTP stand-in on 127.0.0.1:2525, mail kept in $maildir"
