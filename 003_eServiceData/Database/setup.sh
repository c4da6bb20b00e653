#!/usr/bin/env bash
# Installs MariaDB if it is missing, starts it on 127.0.0.1:3306, and loads the databases: the
# scripts beside this one (catalog, tenant) and the outside systems' stand-ins in stubs/erp.
# The databases are loaded when the catalog is not there yet, or always with the argument "reset".
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)

if ! command -v mariadbd >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe --bind-address=127.0.0.1 --port=3306 >/dev/null 2>&1 &)
  for _ in $(seq 60); do mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
if [ "${1:-}" = reset ] || ! mariadb -e "USE eservice_catalog" >/dev/null 2>&1; then
  for script in "$here"/*.sql "$root"/stubs/erp/*.sql; do
    [ -e "$script" ] && mariadb < "$script"
  done
  # A setting cannot hold a machine path: the eTools sync program is the stand-in of this checkout.
  mariadb eservice_t1 -e "UPDATE MstApplicationConfiguration SET \`Value\` = '$root/stubs/eToolsSync.sh' WHERE \`Key\` = 'eToolsUtilPath'"
fi
echo "MariaDB ready on 127.0.0.1:3306"
