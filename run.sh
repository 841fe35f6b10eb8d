#!/usr/bin/env bash
# ./run.sh test     builds everything, starts what the tests need, runs all tests
# ./run.sh example  runs the library's example against the local PostgreSQL
# ./run.sh site     builds and starts the site on http://127.0.0.1:$SITE_PORT/
# ./run.sh stop     stops the site started with the same SITE_PORT
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
export SITE_PORT=${SITE_PORT:-8080}
SITE_ROOT=${SITE_ROOT:-$ROOT/002_part/src}
RUN=$ROOT/.run/site-$SITE_PORT

start_db() {
	pg_ctlcluster 15 main start 2>/dev/null || pg_ctlcluster 15 main status >/dev/null
	su postgres -c "psql -qtAc \"SELECT 1 FROM pg_roles WHERE rolname = 'ixrario'\"" | grep -q 1 ||
		su postgres -c "psql -qc \"CREATE ROLE ixrario LOGIN PASSWORD 'ixrario'\""
	su postgres -c "psql -qtAc \"SELECT 1 FROM pg_database WHERE datname = 'ixrario'\"" | grep -q 1 ||
		su postgres -c "psql -qc 'CREATE DATABASE ixrario OWNER ixrario'"
}

# nginx on 127.0.0.1:$SITE_PORT hands every request to fastcgi-mono-server4 on the next port.
start_site() {
	stop_site
	mkdir -p "$RUN/tmp" && chmod 777 "$RUN/tmp"
	cat > "$RUN/nginx.conf" <<-CONF
	pid $RUN/nginx.pid;
	error_log $RUN/error.log;
	events { worker_connections 64; }
	http {
		access_log off;
		client_body_temp_path $RUN/tmp;
		fastcgi_temp_path $RUN/tmp;
		server {
			listen 127.0.0.1:$SITE_PORT;
			root $SITE_ROOT;
			index Online.aspx;
			location / {
				include /etc/nginx/fastcgi_params;
				fastcgi_param PATH_INFO "";
				fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
				fastcgi_pass 127.0.0.1:$((SITE_PORT + 1));
			}
		}
	}
	CONF
	setsid fastcgi-mono-server4 /applications=/:"$SITE_ROOT" /socket=tcp:127.0.0.1:$((SITE_PORT + 1)) \
		</dev/null >"$RUN/fastcgi.log" 2>&1 & echo $! > "$RUN/fastcgi.pid"
	nginx -c "$RUN/nginx.conf"
	for _ in $(seq 120); do
		curl -fso /dev/null "http://127.0.0.1:$SITE_PORT/Online.aspx" && return 0
		sleep 1
	done
	echo "the site did not answer; see $RUN" >&2; return 1
}

# The SQL Server stand-in (stubs/tds) on 127.0.0.1:$TDS_PORT, over a fresh SQLite file.
TDS_PORT=14330
start_tds() {
	mkdir -p "$ROOT/.run"
	rm -f "$ROOT/.run/mssql.db"
	python3 stubs/tds/server.py $TDS_PORT "$ROOT/.run/mssql.db" 2>"$ROOT/.run/tds.log" & TDS_PID=$!
	for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$TDS_PORT) 2>/dev/null && return 0; sleep 0.2; done
	echo "the SQL Server stand-in did not start; see .run/tds.log" >&2; return 1
}

# The Oracle client stand-in (stubs/oci), built for this machine; Mono loads it as libclntsh.so.
build_oci() {
	mkdir -p "$ROOT/.run/oci"
	gcc -shared -fPIC -O2 -o "$ROOT/.run/oci/libclntsh.so" stubs/oci/oci.c -lsqlite3
	export LD_LIBRARY_PATH="$ROOT/.run/oci${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
}

stop_site() {
	[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
	[ -f "$RUN/fastcgi.pid" ] && kill -- -"$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
	rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
}

case "${1:-test}" in
test)
	start_db
	dotnet build -v q 002_part/Site.csproj
	trap 'stop_site; kill ${TDS_PID:-} 2>/dev/null || true' EXIT
	start_site
	start_tds
	build_oci
	dotnet build -v q tests/Ixrario.Tests
	rm -f tests/Ixrario.Tests/bin/Debug/oracle.db
	dotnet test --no-build tests/Ixrario.Tests | tee "$ROOT/.run/test.log"
	sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' "$ROOT/.run/test.log"
	;;
site)
	dotnet build -v q 002_part/Site.csproj
	start_site
	echo "http://127.0.0.1:$SITE_PORT/Online.aspx  http://127.0.0.1:$SITE_PORT/Controls.aspx"
	;;
stop)
	stop_site
	;;
example)
	start_db
	dotnet build -v q 001_Ixrario/example
	mono 001_Ixrario/example/bin/Debug/Example.exe
	;;
*)
	echo "usage: $0 test|example|site|stop" >&2; exit 2
	;;
esac
