#!/usr/bin/env bash
# Starts the program with its stand-ins: the device stand-in (stubs/Device) on a socat pty pair,
# the Excel stand-in (stubs/Excel) beside the program, and a PDF printer (stubs/printer/setup.sh) when
# no printer is installed. Pick the port /tmp/ttr01d-port in the status bar. Needs a display: run it
# on a desktop, or under `xvfb-run -a`. Arguments go to the device stand-in ([ADDRESS] [--flash FILE]).
set -e
cd "$(dirname "$0")"
for p in src stubs/Device stubs/Excel; do dotnet build "$p" -c Release -nologo -v q; done
out=src/bin/Release/net48
cp stubs/Excel/bin/Release/net48/ExcelStub.dll "$out/"
gcc -shared -fPIC -o stubs/ptyfix/ptyfix.so stubs/ptyfix/ptyfix.c -ldl
stubs/printer/setup.sh
socat pty,raw,echo=0,link=/tmp/ttr01d-device pty,raw,echo=0,link=/tmp/ttr01d-port &
socat_pid=$!
sleep 1
mono stubs/Device/bin/Release/net48/DeviceStub.exe /tmp/ttr01d-device "$@" &
device_pid=$!
trap 'kill $device_pid $socat_pid 2>/dev/null' EXIT
echo "Device stand-in answers on /tmp/ttr01d-port: type that name into the port box."
LD_PRELOAD="$PWD/stubs/ptyfix/ptyfix.so" MONO_IOMAP=all mono "$out/TTR01D_U01.exe"
