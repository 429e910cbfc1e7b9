#!/bin/sh
# Builds libUnmanaged.so, the stand-in for Unmanaged.dll, into the folder given.
set -e
out="${1:?usage: build.sh OUTPUT_FOLDER}"
mkdir -p "$out"
gcc -shared -fPIC -O2 -Wall -o "$out/libUnmanaged.so" "$(dirname "$0")/unmanaged.c"
