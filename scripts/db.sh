# Sourced by test.sh and run.sh: a private MariaDB on 127.0.0.1.
# db_start <data folder> <port> [fresh]: starts it, creating the database Lanvovex from src/App_Data/Lanvovex.sql when new.
# db_stop: stops it.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)

db_start() {
    DB_DIR=$1; DB_PORT=$2
    [ "${3:-}" = fresh ] && rm -rf "$DB_DIR"
    local new=
    if [ ! -d "$DB_DIR/mysql" ]; then
        mkdir -p "$DB_DIR"
        mariadb-install-db --no-defaults --user="$(id -un)" --datadir="$DB_DIR" \
            --auth-root-authentication-method=normal --skip-test-db >"$DB_DIR.install.log" 2>&1 || { cat "$DB_DIR.install.log"; return 1; }
        new=1
    fi
    mariadbd --no-defaults --user="$(id -un)" --datadir="$DB_DIR" --port="$DB_PORT" --bind-address=127.0.0.1 \
        --socket="$DB_DIR/mysqld.sock" --pid-file="$DB_DIR/mysqld.pid" --log-error="$DB_DIR/error.log" \
        --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --lower-case-table-names=1 &
    DB_PID=$!
    for i in $(seq 60); do
        mariadb --no-defaults -uroot --socket="$DB_DIR/mysqld.sock" -e 'select 1' >/dev/null 2>&1 && break
        sleep 0.5
    done
    if [ -n "$new" ]; then
        mariadb --no-defaults -uroot --socket="$DB_DIR/mysqld.sock" <<SQL || return 1
CREATE USER 'lanvovex'@'%' IDENTIFIED BY 'lanvovex';
CREATE DATABASE Lanvovex CHARACTER SET utf8mb4;
GRANT ALL ON Lanvovex.* TO 'lanvovex'@'%';
SQL
        mariadb --no-defaults --default-character-set=utf8mb4 -uroot --socket="$DB_DIR/mysqld.sock" Lanvovex < "$ROOT/src/App_Data/Lanvovex.sql" || return 1
    fi
}

db_stop() {
    [ -n "${DB_PID:-}" ] && kill "$DB_PID" 2>/dev/null && wait "$DB_PID" 2>/dev/null
    DB_PID=
}
