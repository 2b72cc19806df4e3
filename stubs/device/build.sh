#!/bin/sh
# Builds the device stand-in (libcoredll.so, libexioapi.so) into the folder given (default: here).
# Mono finds them beside the exe for DllImport("coredll.dll") / ("exioapi.dll").
set -e
cd "$(dirname "$0")"
out="${1:-.}"
mkdir -p "$out"
gcc -shared -fPIC -O2 -Wall -Wno-unused-parameter -o "$out/libcoredll.so" coredll.c -ldl
gcc -shared -fPIC -O2 -Wall -Wno-unused-parameter -o "$out/libexioapi.so" exioapi.c
