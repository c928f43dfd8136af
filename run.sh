#!/bin/sh
# Starts one of the built programs under Mono and Xvfb with a machine of its own in RUNDIR:
# home, temp, registry, %SystemDrive% (C, with its OEM folder oem) and %SystemRoot% (C/Windows,
# with the msiexec stand-in).
# With no DISPLAY it starts an Xvfb of its own. With AOP_WEB=DIR the programs reach the web servers
# through the stand-in serving DIR (stubs/WebServer): its address is their http_proxy, and the
# machine trusts its certificate authority.
#   ./run.sh RUNDIR out/Setup/Setup.exe [ARGS...]
set -e
run=$(mkdir -p "$1" && cd "$1" && pwd); shift
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$run/home" "$run/temp" "$run/registry" "$run/C/Windows" "$run/C/oem"
cp -r "$here/out/Windows/." "$run/C/Windows/"
export HOME="$run/home" TEMP="$run/temp" TMP="$run/temp" MONO_REGISTRY_PATH="$run/registry" \
       XDG_CONFIG_HOME="$run/home/.config" XDG_DATA_HOME="$run/home/.local/share" \
       SystemDrive="$run/C" SystemRoot="$run/C/Windows" windir="$run/C/Windows" MONO_IOMAP=all
if [ -n "$AOP_WEB" ]; then
    export http_proxy="http://$(cat "$AOP_WEB/address")"
    [ ! -f "$AOP_WEB/ca.pem" ] || cert-sync --quiet --user "$AOP_WEB/ca.pem" >/dev/null
fi
prog=$(cd "$(dirname "$1")" && pwd)/$(basename "$1"); shift
cd "$run"
[ -n "$DISPLAY" ] && exec mono "$prog" "$@"
exec xvfb-run -a mono "$prog" "$@"
