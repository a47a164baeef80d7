#!/bin/sh
# Builds and starts the program on the current display. Its ArtDB is made from src/ArtDB.sql
# beside the program when none is there, and the printer is readied first.
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q
dir=src/bin/Debug/net48
[ -f "$dir/ArtDB.accdb" ] || sqlite3 "$dir/ArtDB.accdb" < src/ArtDB.sql
sh stubs/printer.sh
exec mono "$dir/生徒美術展データ入力アプリVersion2.exe"
