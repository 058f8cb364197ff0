# Shared by test.sh and run.sh (sourced, not run): builds the program and the SDK stand-ins and
# starts the stand-ins from this folder; what it starts is stopped when the script exits.
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
started=()
trap 'for pid in "${started[@]}"; do kill "$pid" 2>/dev/null; done' EXIT

# dotnet build <project>; its output is shown only when it fails.
build() {
    local out
    out=$(dotnet build "$1" -nologo -v q 2>&1) || { echo "$out" >&2; return 1; }
}

# The C stand-ins for ./libs/Base.dll and ./libs/LYSDK2.dll, beside the assembly in folder $1.
build_libs() {
    mkdir -p "$1/libs"
    gcc -shared -fPIC -o "$1/libs/Base.dll" "$root/stubs/Base.c"
    gcc -shared -fPIC -o "$1/libs/LYSDK2.dll" "$root/stubs/LYSDK2.c"
}

# CUPS, which the System.Management stand-in reads, with the two printers that the test expects.
start_cups() {
    if ! lpstat -r 2>/dev/null | grep -q 'is running'; then
        cupsd -f &
        started+=($!)
        until lpstat -r 2>/dev/null | grep -q 'is running'; do sleep 0.2; done
    fi
    local name
    for name in Office_Laser 'R&D<1>'; do
        lpstat -p "$name" >/dev/null 2>&1 || lpadmin -p "$name" -E -v socket://127.0.0.1:9100
    done
    lpadmin -d 'R&D<1>'
}

# The vendor's service, reached as the program's HTTP proxy.
start_vendor_service() {
    local portfile
    portfile=$(mktemp)
    python3 "$root/stubs/vendor_service.py" 0 >"$portfile" 2>/dev/null &
    started+=($!)
    until [ -s "$portfile" ]; do kill -0 "$!" || return 1; sleep 0.1; done
    export http_proxy="http://127.0.0.1:$(cat "$portfile")"
    rm -f "$portfile"
}
