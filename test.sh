#!/bin/bash
# bash test.sh: builds everything and runs all the tests under Mono, with the stand-ins.
set -e
. "$(dirname "$0")/stubs/standins.sh"
build "$root/tests/TestCEF.Tests/TestCEF.Tests.csproj"
bin=$root/tests/TestCEF.Tests/bin/Debug/net48
build_libs "$bin"
start_cups
start_vendor_service
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" "$bin/TestCEF.Tests.dll" -noshadow
