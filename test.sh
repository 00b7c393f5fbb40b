#!/usr/bin/env bash
# Builds everything and runs all tests under a virtual display; exits non-zero on any failure.
set -euo pipefail
cd "$(dirname "$0")"
xbuild /nologo /verbosity:minimal /property:WarningLevel=0 Project.sln
xvfb-run -a nunit-console -nologo -noresult build/Tests.dll
