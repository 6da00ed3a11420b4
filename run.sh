#!/bin/bash
# Starts the site on http://localhost:8080/ (nginx, Mono's FastCGI server) and the mail relay's stand-in;
# stops them all when it ends.
cd "$(dirname "$0")"
trap exit INT TERM
trap 'kill $(jobs -p) 2>/dev/null' EXIT
/usr/bin/python3 -u -m aiosmtpd -n -l 127.0.0.1:25 &
MAIL_RELAY=localhost MAIL_TO="a@example.org;b@example.org" fastcgi-mono-server4 /applications=/:"$PWD/src/Web" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c nginx.conf -e stderr &
wait
