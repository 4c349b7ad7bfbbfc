#!/usr/bin/env bash
# Starts the settings program: ./run.sh [settings|changelocation]
# Builds it first when there is no build yet. The weather data service's stand-in answers on
# the port of the program's default address (8080) while the program runs. Without a DISPLAY it
# brings its own X server (Xvfb) and window manager, standing in for the device's shell. All
# that it started is stopped afterwards.
set -u
here=$(cd "$(dirname "$0")" && pwd)
out="$here/001_BELLATIAUI/bin/Debug/net48"
service="$here/stubs/WeatherService/bin/Debug/net48/WeatherService.exe"
[ -f "$out/BELLATIA.UI.exe" ] && [ -f "$service" ] || dotnet build "$here/BELLATIA.slnx" -nologo -v q >&2 || exit 1

started=()
stop() { [ ${#started[@]} -eq 0 ] || kill "${started[@]}" 2>/dev/null; }
trap stop EXIT

mono "$service" 8080 >/dev/null & started+=($!)

if [ -z "${DISPLAY:-}" ]; then
  n=90
  while [ -e "/tmp/.X$n-lock" ]; do n=$((n + 1)); done
  Xvfb ":$n" -screen 0 480x640x24 -nolisten tcp >/dev/null 2>&1 & started+=($!)
  export DISPLAY=":$n"
  for _ in $(seq 50); do [ -e "/tmp/.X11-unix/X$n" ] && break; sleep 0.1; done
  matchbox-window-manager -use_titlebar no >/dev/null 2>&1 & started+=($!)
fi

cd "$out" && mono BELLATIA.UI.exe "$@"
