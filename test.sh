#!/usr/bin/env bash
# Builds everything and runs all tests under a virtual display; exits non-zero on any failure.
# Builds the hmi_dll stand-in next to TestForm.exe, and starts the advert stand-in
# (stubs/ad-server) for the tests when nothing serves 127.0.0.1:8080.
set -euo pipefail
cd "$(dirname "$0")"
xbuild /nologo /verbosity:minimal Project.sln
gcc -shared -fPIC -Wall -o build/libhmi_dll.so stubs/hmi_dll/hmi_dll.c
up() { (exec 3<>/dev/tcp/127.0.0.1/8080) 2>/dev/null; }
if ! up; then
    stubs/ad-server/serve.sh >/dev/null 2>&1 &
    server=$!
    trap 'kill $server' EXIT
    for i in $(seq 50); do up && break; sleep 0.1; done
fi
xvfb-run -a nunit-console -nologo -noresult build/Tests.dll
