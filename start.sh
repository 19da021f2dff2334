#!/bin/bash
# Builds the program and the stand-ins in stubs/, starts socat with a pty pair, the relay
# stand-in on one end with the register image given (else stubs/REF601/sample.img), and the
# program on the other end as COM<n> (COM=n, default 1). The stand-in and socat stop with it.
set -e
cd "$(dirname "$0")"
image=$(realpath "${1:-stubs/REF601/sample.img}")
make -s -C stubs
dotnet build -nologo -v q src/DataLoggerREF601R2.csproj
run=$(mktemp -d)
socat pty,raw,echo=0,link="$run/relay" pty,raw,echo=0,link="$run/com" &
socat_pid=$!
trap 'kill $relay_pid $socat_pid 2>/dev/null; rm -rf "$run"' EXIT
for i in $(seq 50); do [ -e "$run/relay" ] && [ -e "$run/com" ] && break; sleep 0.1; done
stubs/bin/ref601 "$run/relay" "${STATION:-1}" "$image" &
relay_pid=$!
export "MODBUS_COM${COM:-1}=$run/com"
export LD_LIBRARY_PATH="$PWD/stubs/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_IOMAP=all MONO_HELP_VIEWER=xchm
cd src/bin/Debug/net48
if [ -n "$DISPLAY" ]; then mono DataLoggerREF601R2.exe; else xvfb-run -a mono DataLoggerREF601R2.exe; fi
