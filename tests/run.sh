#!/usr/bin/env bash
# Builds PathL and checks the whole output of its two jobs: the report and the usage line.
set -u
cd "$(dirname "$0")/.."
dotnet build src || exit 1
passed=0 failed=0
# Root reads a folder with no permissions unless the capabilities that override them are dropped.
run=()
((EUID == 0)) && run=(setpriv --bounding-set -dac_override,-dac_read_search)

check() { # name, expected output, arguments for PathL
  local name=$1 expected=$2
  shift 2
  local actual
  actual=$("${run[@]}" dotnet src/bin/Debug/net10.0/PathL.dll "$@" </dev/null)
  if [[ $actual == "$expected" ]]; then
    passed=$((passed + 1))
  else
    failed=$((failed + 1))
    printf 'FAIL %s\n--- expected\n%s\n--- actual\n%s\n' "$name" "$expected" "$actual"
  fi
}

root=$(mktemp -d)
trap 'chmod 700 "$root/locked"; rm -rf "$root"' EXIT
mkdir "$root/d" "$root/locked"
touch "$root/a.txt" "$root/abc.txt" "$root/d/e.txt"
chmod 000 "$root/locked" # an unreadable folder is skipped, not fatal
check report "+=+=+=+
Paths with length 6
+=+=+=+
$root/a.txt
+=+=+=+
Paths with length 8
+=+=+=+
$root/d/e.txt
$root/abc.txt" "$root"

check usage "usage PathL {0} rootpath"

echo "$passed passed, $failed failed"
((failed == 0))
