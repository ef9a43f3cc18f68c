#!/usr/bin/env bash
# ERPView: bash run.sh test   builds and runs the tests (database erpview_test, made new each run)
#          bash run.sh start  builds and starts the program (database erpview, kept between runs)
# Installs mono, xvfb and cups when missing, adds the print queue and starts PostgreSQL on localhost:5432 (data in /tmp/erpview-pg).
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
PGDATA=${PGDATA:-/tmp/erpview-pg}
PGBIN=/usr/lib/postgresql/15/bin

as_root() { if [ "$(id -u)" = 0 ]; then "$@"; else sudo "$@"; fi; }
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

tools() {
  if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null || ! command -v cupsd >/dev/null; then
    as_root apt-get update -qq
    DEBIAN_FRONTEND=noninteractive as_root apt-get install -y -qq mono-complete xvfb xauth cups-daemon cups-client >/dev/null
  fi
  # Mono prints only where CUPS has a queue: "Cetak" discards what it gets (the Crystal stand-in
  # writes the print-outs to cetak/).
  if ! lpstat -p Cetak >/dev/null 2>&1; then
    pgrep -x cupsd >/dev/null || as_root cupsd
    for _ in 1 2 3 4 5; do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
    as_root lpadmin -p Cetak -E -v file:///dev/null
  fi
}

postgres_up() {
  if ! pg_isready -q -h localhost -p 5432; then
    if [ ! -f "$PGDATA/PG_VERSION" ]; then
      mkdir -p "$PGDATA"
      [ "$(id -u)" = 0 ] && chown postgres "$PGDATA"
      as_pg "$PGBIN/initdb" -D "$PGDATA" -A trust -U postgres >/dev/null
    fi
    as_pg "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/server.log" -w \
      -o "-p 5432 -k /tmp -c listen_addresses=localhost" start >/dev/null
  fi
  psql -h localhost -U postgres -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'erp'" | grep -q 1 ||
    psql -h localhost -U postgres -qc "CREATE ROLE erp LOGIN PASSWORD 'erp' CREATEDB"
}

# database NAME [new]: creates it with the schema and seed when missing (or always, with "new")
database() {
  local exists
  exists=$(psql -h localhost -U postgres -tAc "SELECT 1 FROM pg_database WHERE datname = '$1'")
  if [ "${2:-}" = new ] && [ -n "$exists" ]; then
    psql -h localhost -U postgres -qc "DROP DATABASE $1 WITH (FORCE)"
    exists=
  fi
  if [ -z "$exists" ]; then
    psql -h localhost -U postgres -qc "CREATE DATABASE $1 OWNER erp"
    cat db/schema.sql db/seed.sql | psql -h localhost -U erp -d "$1" -q -v ON_ERROR_STOP=1 >/dev/null
  fi
}

case "${1:-}" in
  test)
    tools; postgres_up; database erpview_test new
    dotnet build tests/Tests.csproj -nologo -v q -clp:ErrorsOnly
    out=tests/bin/Debug/net48
    rc=0
    rm -f "$out/results.xml"
    (cd "$out" && xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
      Tests.dll -parallel none -xml results.xml "${@:2}") || rc=$?
    passed=$(grep -o 'passed="[0-9]*"' "$out/results.xml" | head -1 | tr -dc 0-9)
    failed=$(grep -o 'failed="[0-9]*"' "$out/results.xml" | head -1 | tr -dc 0-9)
    echo "${passed:-0} passed, ${failed:-0} failed"
    [ "$rc" = 0 ] && [ "${failed:-1}" = 0 ] && [ "${passed:-0}" != 0 ]
    ;;
  start)
    tools; postgres_up; database erpview
    dotnet build src/ERPView.csproj -nologo -v q -clp:ErrorsOnly
    dotnet build stubs/HeadOfficeApi/HeadOfficeApi.csproj -nologo -v q -clp:ErrorsOnly
    cd src/bin/Debug/net48
    # The head office API replacement (stubs/HeadOfficeApi) runs beside the program.
    mono "$ROOT/stubs/HeadOfficeApi/bin/Debug/net48/HeadOfficeApi.exe" http://localhost:8085/ headoffice &
    api=$!
    trap 'kill $api 2>/dev/null' EXIT
    if [ -n "${DISPLAY:-}" ]; then mono ERPView.exe; else xvfb-run -a mono ERPView.exe; fi
    ;;
  *)
    echo "usage: bash run.sh test|start" >&2; exit 2 ;;
esac
