#!/usr/bin/env bash
# Starts the program with the stand-ins it needs: the SQL Server stand-in (database run/pos.db, made from
# db/schema.sql when absent) and the SMS gateway stand-in; both stop when the main window closes.
cd "$(dirname "$0")"
mkdir -p run
dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll 14330 run/pos.db db/schema.sql &
sql=$!
python3 stubs/SmsGateway/gateway.py 18080 run/sms.log &
gateway=$!
for i in $(seq 1 60); do (echo > /dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 1; done
# The code checks the internet by fetching a fixed outside address; the proxy setting sends that to the
# gateway stand-in on this machine.
(cd src && http_proxy=http://127.0.0.1:18080 no_proxy=127.0.0.1,localhost LANG=en_IN.UTF-8 MONO_IOMAP=all mono bin/Debug/net48/POS.exe)
kill $sql $gateway
