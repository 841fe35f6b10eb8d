#!/usr/bin/env bash
# ./run.sh test     builds everything, starts what the tests need, runs all tests
# ./run.sh example  runs the library's example against the local PostgreSQL
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD

start_db() {
	pg_ctlcluster 15 main start 2>/dev/null || pg_ctlcluster 15 main status >/dev/null
	su postgres -c "psql -qtAc \"SELECT 1 FROM pg_roles WHERE rolname = 'ixrario'\"" | grep -q 1 ||
		su postgres -c "psql -qc \"CREATE ROLE ixrario LOGIN PASSWORD 'ixrario'\""
	su postgres -c "psql -qtAc \"SELECT 1 FROM pg_database WHERE datname = 'ixrario'\"" | grep -q 1 ||
		su postgres -c "psql -qc 'CREATE DATABASE ixrario OWNER ixrario'"
}

case "${1:-test}" in
test)
	start_db
	dotnet test tests/Ixrario.Tests
	;;
example)
	start_db
	dotnet build -v q 001_Ixrario/example
	mono 001_Ixrario/example/bin/Debug/Example.exe
	;;
*)
	echo "usage: $0 test|example" >&2; exit 2
	;;
esac
