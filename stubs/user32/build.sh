#!/bin/bash
# Builds libuser32.so, the GetKeyState stand-in Mono loads for User32.dll.
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -Wall -o libuser32.so user32.c -lX11
