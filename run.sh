#!/bin/bash
# bash run.sh <command> [args]: builds TestCEF when needed, starts the stand-ins that the command
# needs, runs it under Mono and stops what it started.
set -e
. "$(dirname "$0")/stubs/standins.sh"
build "$root/src/TestCEF.csproj"
bin=$root/src/bin/Debug/net48
build_libs "$bin"
case "$1" in
    printers) start_cups ;;
    drivers | network-printers) start_vendor_service ;;
esac
mono "$bin/TestCEF.exe" "$@"
