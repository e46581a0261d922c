#!/usr/bin/env bash
# Starts the thermostat assistant against the stand-ins (stubs/): builds what is missing, starts
# the thermostat stand-in and the update-server stand-in, points the program's HomeUrl setting at
# the latter, and runs the program under Mono. Stopping the program stops the stand-ins.
#
#   ./start.sh [TIGER] [-- thermostat stand-in options, e.g. --report-length 17 --firmware 0]
set -eu
cd "$(dirname "$0")"
args=(); therm=()
while [ $# -gt 0 ]; do
  if [ "$1" = "--" ]; then shift; therm=("$@"); break; fi
  args+=("$1"); shift
done
make -s -C stubs/winapi
dotnet build -v q -nologo ThermWin.sln > /dev/null
export LD_LIBRARY_PATH="$PWD/stubs/winapi/lib" MONO_IOMAP=all
update_port=${UPDATE_STANDIN_PORT:-38251}
mono stubs/Thermostat/bin/Debug/net48/Thermostat.exe "${therm[@]}" &
thermostat=$!
mono stubs/UpdateServer/bin/Debug/net48/UpdateServer.exe --port "$update_port" &
server=$!
trap 'kill $thermostat $server 2>/dev/null || true' EXIT
bin=ThermWin/bin/Debug/net48
sed -i "s#<value>http[^<]*/</value>#<value>http://127.0.0.1:$update_port/</value>#" "$bin/ThermWin.exe.config"
sleep 1
cd "$bin" && mono ThermWin.exe "${args[@]}"
