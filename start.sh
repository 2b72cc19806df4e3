#!/usr/bin/env bash
# Runs a PC600 program under Mono (README "Start"): ./start.sh shell | ./start.sh updater
# The CE paths in the code land in /FlashDisk/... (MONO_IOMAP=all); Xvfb is started when there is no DISPLAY.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
export MONO_IOMAP=all
# the font families the programs ask for, given the nearest installed ones (fonts.conf; fonts-paratype)
export FONTCONFIG_FILE=$ROOT/fonts.conf

run_x() {
  if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a -s "-screen 0 ${SCREEN:-800x480}x24" "$@"; fi
}

# the update host names of 012 UpdateConstants (production and, for a ".test." hostedWebServer, test) go to the
# stand-in server on 127.0.0.1, which serves both
map_update_host() {
  grep -q 'www.swdistribution.example' /etc/hosts ||
    echo '127.0.0.1 www.swdistribution.example www.test.swdistribution.example' >> /etc/hosts
}
UPDATE_PREFIXES="http://www.swdistribution.example:80/ http://www.test.swdistribution.example:80/"

case "${1:-shell}" in
  shell)
    # \FlashDisk\PC600: CT7X.Shell.exe, its DLLs and module DLLs, CT7X.Shell.exe.config, ProfileCatalog.xml,
    # the device stand-in; the database \FlashDisk\PC600.sdf is made by the program on first start
    mkdir -p /FlashDisk/PC600
    dotnet build 007_PC600Shell/CT7X.Shell.csproj -nologo -v q -clp:ErrorsOnly -o /FlashDisk/PC600 # builds what changed
    [ -f stubs/device/build.sh ] && sh stubs/device/build.sh /FlashDisk/PC600
    [ -f /FlashDisk/PC600.ini ] || printf '[PC600]\r\nAPP_NAME=\\FlashDisk\\PC600\\CT7X.Shell.exe\r\n' > /FlashDisk/PC600.ini
    # the terminal host stand-in on HTTPS's port 443 (hostedWebServer 127.0.0.1 in CT7X.Shell.exe.config), its data file
    # stubs/TerminalHost/HostData.xml, what it receives in /tmp/pc600-terminalhost/HostStore.xml
    dotnet build stubs/TerminalHost/TerminalHost.csproj -nologo -v q -clp:ErrorsOnly -o /tmp/pc600-terminalhost
    mono /tmp/pc600-terminalhost/TerminalHost.exe 443 "$ROOT/stubs/TerminalHost/HostData.xml" /tmp/pc600-terminalhost/HostStore.xml &
    HOST=$!
    # the badge reader: ProxReader's commPort is /tmp/ttyBadgeA; a badge number written to /tmp/ttyBadgeB is a swipe
    # (printf 0000000001 > /tmp/ttyBadgeB: badgeDigits digits, no newline)
    socat pty,raw,echo=0,link=/tmp/ttyBadgeA pty,raw,echo=0,link=/tmp/ttyBadgeB &
    BADGE=$!
    # the update stand-in for Admin -> Device information -> Check for updates (as ./start.sh updater)
    dotnet build stubs/UpdateServer/UpdateServer.csproj -nologo -v q -clp:ErrorsOnly -o /tmp/pc600-updateserver
    map_update_host
    # Test connection asks www.google.com (DNS, port 80) before the host: with no internet here, that is this
    # machine, where the update stand-in answers on port 80
    getent hosts www.google.com >/dev/null || echo '127.0.0.1 www.google.com' >> /etc/hosts
    mono /tmp/pc600-updateserver/UpdateServer.exe "${UPDATES:-$ROOT/stubs/UpdateServer/updates}" $UPDATE_PREFIXES &
    UPD=$!
    trap 'kill $HOST $BADGE $UPD' EXIT
    for i in 1 2 3 4 5 6 7 8 9 10; do [ -e /tmp/ttyBadgeA ] && break; sleep 0.2; done
    cd /FlashDisk/PC600 && SCREEN=240x320 run_x mono --debug CT7X.Shell.exe
    ;;
  updater)
    # \FlashDisk\Updater\PC600.Updater.exe with the device stand-in beside it, \Windows\wceload.exe,
    # and the update stand-in serving UPDATES (default stubs/UpdateServer/updates) on port 80
    B="dotnet build -nologo -v q -clp:ErrorsOnly"
    mkdir -p /FlashDisk/Updater /FlashDisk/PC600 /Windows
    $B 013_PC600/PC600.Updater.csproj -o /FlashDisk/Updater
    sh stubs/device/build.sh /FlashDisk/Updater
    $B stubs/wceload/wceload.csproj -o /Windows
    $B stubs/UpdateServer/UpdateServer.csproj -o /tmp/pc600-updateserver
    [ -f /FlashDisk/PC600/CT7X.Shell.exe ] || $B 007_PC600Shell/CT7X.Shell.csproj -o /FlashDisk/PC600 ||
      echo "CT7X.Shell.exe not built: the updater asks as version 9.9.9.9" >&2
    [ -f /FlashDisk/PC600.ini ] || printf '[PC600]\r\nAPP_NAME=\\FlashDisk\\Updater\\PC600.Updater.exe\r\n' > /FlashDisk/PC600.ini
    map_update_host
    mono /tmp/pc600-updateserver/UpdateServer.exe "${UPDATES:-$ROOT/stubs/UpdateServer/updates}" $UPDATE_PREFIXES &
    SERVER=$!
    trap 'kill $SERVER' EXIT
    sleep 1
    cd / && run_x mono --debug /FlashDisk/Updater/PC600.Updater.exe
    ;;
  *)
    echo "usage: $0 shell|updater" >&2; exit 2
    ;;
esac
