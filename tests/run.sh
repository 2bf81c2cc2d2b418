#!/usr/bin/env bash
# Builds PathL and checks the whole output of its two jobs: the report and the usage line.
set -u
cd "$(dirname "$0")/.."
dotnet build src || exit 1
passed=0 failed=0

check() { # name, expected output, arguments for PathL
  local name=$1 expected=$2
  shift 2
  local actual
  actual=$(dotnet src/bin/Debug/net10.0/PathL.dll "$@" </dev/null)
  if [[ $actual == "$expected" ]]; then
    passed=$((passed + 1))
  else
    failed=$((failed + 1))
    printf 'FAIL %s\n--- expected\n%s\n--- actual\n%s\n' "$name" "$expected" "$actual"
  fi
}

root=$(mktemp -d)
trap 'rm -rf "$root"' EXIT
mkdir "$root/d"
touch "$root/a.txt" "$root/abc.txt" "$root/d/e.txt"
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
