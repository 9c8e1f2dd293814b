#!/bin/bash
# Runs the program as a user would in fresh folders and checks the files it writes.
project=$(cd "$(dirname "$0")/.." && pwd)/src/release-automation/source/AutoIncrementVersion/AutoIncrementVersion
passed=0 failed=0
check() { if "$@"; then passed=$((passed+1)); else failed=$((failed+1)); echo "FAIL: $*"; fi; }
run() { (cd $dir && dotnet run --project "$project") || failed=$((failed+1)); }

dir=$(mktemp -d)
run
check grep -qF '"0.0.1"' $dir/version.h
check grep -qx 'STR\[3\]=1' $dir/version.ini

dir=$(mktemp -d)
printf '[OTHER]\r\nSTR[3]=7\r\n[VERSION]\r\nSTR[1]=3\r\nSTR[2]=x\r\nSTR[3]=159\r\n' > $dir/version.ini
run
check grep -qF '"3.0.160"' $dir/version.h
check test "$(cat $dir/version.ini)" = "$(printf '[OTHER]\nSTR[3]=7\n[VERSION]\nSTR[1]=3\nSTR[2]=0\nSTR[3]=160')"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
