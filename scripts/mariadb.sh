# Private MariaDB for DosiBase: source this file, then call db_start / db_stop.
#   db_start  starts a server of its own (data, socket, pid file and log under
#             ${DOSIBASE_DB_DIR:-a new temporary folder}, TCP 127.0.0.1:${DOSIBASE_DB_PORT:-3310},
#             lower_case_table_names=1) and, when the folder is new, creates database dosibase
#             and loads DosiBase/Database/0*.sql in name order, then sample.sql.
#             It exports DOSIBASE_DB_DIR, DOSIBASE_DB_PORT, DOSIBASE_DB_PID and DOSIBASE_DB_CNF
#             (`mariadb --defaults-file="$DOSIBASE_DB_CNF" -uroot dosibase` opens a root shell).
#   db_stop   stops that server by its pid and waits until it has gone.
# Sign-ins: admin/admin (sysadmin), operator/operator (sample user); root has no password and
# signs in through the socket only.

_dosibase_root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)

db_start() {
  local dir=${DOSIBASE_DB_DIR:-$(mktemp -d)}
  local port=${DOSIBASE_DB_PORT:-3310}
  local cnf=$dir/my.cnf user=() fresh=0 i f
  [ "$(id -u)" = 0 ] && user=(--user=root)
  mkdir -p "$dir/data" || return 1
  cat >"$cnf" <<EOF
[mysqld]
datadir=$dir/data
socket=$dir/mysqld.sock
port=$port
bind-address=127.0.0.1
pid-file=$dir/mysqld.pid
log-error=$dir/mysqld.err
lower_case_table_names=1
skip-name-resolve
[client]
socket=$dir/mysqld.sock
EOF
  if [ ! -d "$dir/data/mysql" ]; then
    fresh=1
    mariadb-install-db --defaults-file="$cnf" "${user[@]}" --auth-root-authentication-method=normal \
      --skip-test-db >"$dir/install.log" 2>&1 || { echo "mariadb-install-db failed, see $dir/install.log" >&2; return 1; }
  fi
  mariadbd --defaults-file="$cnf" "${user[@]}" </dev/null >>"$dir/mysqld.out" 2>&1 &
  DOSIBASE_DB_PID=$!
  export DOSIBASE_DB_DIR=$dir DOSIBASE_DB_PORT=$port DOSIBASE_DB_PID DOSIBASE_DB_CNF=$cnf
  for ((i = 0; i < 120; i++)); do
    mariadb --defaults-file="$cnf" -uroot -e 'SELECT 1' >/dev/null 2>&1 && break
    if ! kill -0 "$DOSIBASE_DB_PID" 2>/dev/null; then
      echo "mariadbd did not start:" >&2; tail -n 20 "$dir/mysqld.err" >&2; return 1
    fi
    sleep 0.5
  done
  [ "$i" -lt 120 ] || { echo "mariadbd does not answer, see $dir/mysqld.err" >&2; return 1; }
  if [ "$fresh" = 1 ]; then
    # root keeps only its socket sign-in; the install also made password-less TCP ones.
    mariadb --defaults-file="$cnf" -uroot -e "DELETE FROM mysql.global_priv WHERE User = 'root' AND Host <> 'localhost';
      FLUSH PRIVILEGES; CREATE DATABASE dosibase CHARACTER SET utf8mb4" || return 1
    for f in "$_dosibase_root"/DosiBase/Database/0*.sql "$_dosibase_root"/DosiBase/Database/sample.sql; do
      mariadb --defaults-file="$cnf" -uroot dosibase <"$f" || { echo "loading $f failed" >&2; return 1; }
    done
  fi
  echo "MariaDB on 127.0.0.1:$port (pid $DOSIBASE_DB_PID, folder $dir)"
}

db_stop() {
  local pid=${DOSIBASE_DB_PID:-}
  if [ -z "$pid" ] && [ -f "${DOSIBASE_DB_DIR:-}/mysqld.pid" ]; then pid=$(cat "$DOSIBASE_DB_DIR/mysqld.pid"); fi
  if [ -z "$pid" ]; then return 0; fi
  kill "$pid" 2>/dev/null || true
  wait "$pid" 2>/dev/null || true # returns at once when this shell did not start it
  while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
  unset DOSIBASE_DB_PID
}
