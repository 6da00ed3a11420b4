#!/bin/bash
# Builds the site, starts it with run.sh and checks each job over HTTP.
cd "$(dirname "$0")"
dotnet build src/Web -v q || exit 1
log=$(mktemp)
bash run.sh > "$log" 2>&1 &
trap "kill $!; wait" EXIT
pass=0 fail=0
check() { if [[ $2 == $3 ]]; then ((pass++)); else ((fail++)); echo "FAIL: $1"; fi; }
for i in {1..60}; do curl -sf -o /dev/null localhost:8080/ && break; sleep 1; done
check "/Default renders the home page through Site.Master" "$(curl -s -w %{http_code} localhost:8080/Default)" \
  '*<link id="ctl00_Link1" rel="stylesheet" href="Content/Site.css"*<h1>EA Style Guide</h1>*200'
check "/Nope answers 404" "$(curl -s -o /dev/null -w %{http_code} localhost:8080/Nope)" 404
send() { curl -s "${@:2}" -H 'Content-Type: application/json' localhost:8080/easg.asmx/SendEmail -d \
  '{"Msg":"Hello there","To":"'"$1"'","From":"c@example.org","Name":"Ann","Subject":"Hi","Phone":"555"}'; }
check "SendEmail answers" "$(send 'a@example.org; ;b@example.org;')" '{"d":null}'
check "SendEmail refuses a recipient that MAIL_TO doesn't list" "$(send x@elsewhere.example -o /dev/null -w %{http_code})" 500
sleep 1
check "the relay got one mail to both, with subject and body" "$(grep -c 'MESSAGE FOLLOWS' "$log") $(cat "$log")" \
  '1 *To: a@example.org, b@example.org?Subject: Hi*From: Ann*Phone: 555*Hello there*END MESSAGE*'
pkill -f aiosmtpd; sleep 1
check "SendEmail fails when the relay is down" "$(send a@example.org -o /dev/null -w %{http_code})" 500
echo "$pass passed, $fail failed"
((fail == 0))
