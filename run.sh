#!/usr/bin/env bash
# bash run.sh test  : installs what is missing, starts MariaDB and PostgreSQL with the user and
#                     database that setup.ini names, builds, and runs every test under Xvfb.
# bash run.sh start : the same set-up and build, then starts the program on $DISPLAY.
set -euo pipefail
cd "$(dirname "$0")"

need=""
for p in mono-complete xvfb xauth mariadb-server postgresql odbc-postgresql unixodbc fonts-ipafont-gothic; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi

# MariaDB: user backend/backend and database backend (setup.ini's MySQL line)
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe >/dev/null 2>&1 &)
  for i in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e "CREATE DATABASE IF NOT EXISTS backend; CREATE USER IF NOT EXISTS 'backend'@'localhost' IDENTIFIED BY 'backend'; CREATE USER IF NOT EXISTS 'backend'@'127.0.0.1' IDENTIFIED BY 'backend'; GRANT ALL ON backend.* TO 'backend'@'localhost'; GRANT ALL ON backend.* TO 'backend'@'127.0.0.1';"

# PostgreSQL: the same user and database (setup.ini's PostgreSQL, ODBC and Oracle lines)
pgver=$(ls /usr/lib/postgresql | sort -n | tail -1)
[ -d "/etc/postgresql/$pgver/main" ] || pg_createcluster "$pgver" main
su postgres -c "pg_ctlcluster $pgver main start" 2>/dev/null || true
for i in $(seq 60); do su postgres -c "psql -qtAc 'SELECT 1'" >/dev/null 2>&1 && break; sleep 1; done
su postgres -c "psql -qtAc \"SELECT 1 FROM pg_roles WHERE rolname='backend'\"" | grep -q 1 \
  || su postgres -c "psql -qc \"CREATE ROLE backend LOGIN PASSWORD 'backend'\""
su postgres -c "psql -qtAc \"SELECT 1 FROM pg_database WHERE datname='backend'\"" | grep -q 1 \
  || su postgres -c "psql -qc 'CREATE DATABASE backend OWNER backend'"

export MONO_IOMAP=all
case "${1:-test}" in
  test)
    dotnet build tests/BackEnd.Tests/BackEnd.Tests.csproj -nologo -v q
    packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
    xvfb-run -a -s "-screen 0 1280x1024x24" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
      tests/BackEnd.Tests/bin/Debug/net48/BackEnd.Tests.dll -noappdomain -parallel none
    ;;
  start)
    dotnet build BackEnd.csproj -nologo -v q
    cd bin/Debug/net48 && exec mono BackEnd.exe
    ;;
esac
