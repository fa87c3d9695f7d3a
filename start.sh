#!/usr/bin/env bash
# Starts the site: MariaDB (run/mysql, 127.0.0.1:3306), the stand-ins from stubs/ that are built,
# fastcgi-mono-server4 serving 008_PrintControlWeb/src and nginx on http://127.0.0.1:8090/.
# Usage: ./start.sh        start (or restart the web server after a rebuild; safe to run again)
#        ./start.sh stop   stop everything it started
# Everything it writes goes under run/ (gitignored): data, logs, configs, the system INI.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/run
SITE=$ROOT/008_PrintControlWeb/src
PORT=8090
# The print-server agent stand-in's LPD receiver (the uservice's [Sys] LPDServerPort); not 515, so it needs
# no root and leaves a system lpd alone.
LPD_PORT=8515
DB=printcontrol
ME=$(id -un)
# Mono maps the Windows-style paths the code builds (with backslashes) onto this file system.
export MONO_IOMAP=all

mkdir -p "$RUN/logs" "$RUN/tmp"
# One start or stop at a time (the pid files under run/ must match what runs).
exec 9>"$RUN/start.lock"
flock 9

alive() { [ -f "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; }

# Stops the process whose id is in pid file $1 (and waits for it to go).
stop_pid() {
    if alive "$1"; then
        local pid
        pid=$(cat "$1")
        kill "$pid" 2>/dev/null || true
        for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
        kill -9 "$pid" 2>/dev/null || true
    fi
    rm -f "$1"
}

# Starts "$@" detached, logging to run/logs/$1.log, pid in run/$1.pid (name given as first arg).
spawn() {
    local name=$1
    shift
    setsid nohup "$@" >>"$RUN/logs/$name.log" 2>&1 </dev/null 9>&- &
    echo $! >"$RUN/$name.pid"
}

sql() { mariadb --no-defaults --socket="$RUN/mysql.sock" -u"$ME" "$@"; }

stop_all() {
    if alive "$RUN/nginx.pid"; then
        nginx -p "$RUN/" -c "$RUN/nginx.conf" -s stop 2>/dev/null || stop_pid "$RUN/nginx.pid"
        for _ in $(seq 50); do alive "$RUN/nginx.pid" || break; sleep 0.2; done
    fi
    stop_pid "$RUN/fastcgi.pid"
    for f in "$RUN"/standin-*.pid; do [ -e "$f" ] && stop_pid "$f"; done
    if alive "$RUN/mysql.pid"; then
        mariadb-admin --no-defaults --socket="$RUN/mysql.sock" -u"$ME" shutdown 2>/dev/null || stop_pid "$RUN/mysql.pid"
        for _ in $(seq 100); do alive "$RUN/mysql.pid" || break; sleep 0.2; done
    fi
}

if [ "${1:-}" = "stop" ]; then
    stop_all
    echo "stopped"
    exit 0
fi

# --- MariaDB -----------------------------------------------------------------------------------
if ! alive "$RUN/mysql.pid"; then
    if [ ! -d "$RUN/mysql/mysql" ]; then
        mariadb-install-db --no-defaults --datadir="$RUN/mysql" --user="$ME" --lower-case-table-names=1 \
            --auth-root-authentication-method=socket --skip-test-db >"$RUN/logs/mysql-install.log" 2>&1
    fi
    spawn mysql mariadbd --no-defaults --datadir="$RUN/mysql" --user="$ME" --lower-case-table-names=1 \
        --bind-address=127.0.0.1 --port=3306 --socket="$RUN/mysql.sock" --pid-file="$RUN/mysql.pid.server" \
        --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --log-error="$RUN/logs/mysql.err"
    for _ in $(seq 150); do
        mariadb-admin --no-defaults --socket="$RUN/mysql.sock" -u"$ME" ping >/dev/null 2>&1 && break
        sleep 0.2
    done
    if ! mariadb-admin --no-defaults --socket="$RUN/mysql.sock" -u"$ME" ping >/dev/null 2>&1; then
        echo "MariaDB did not start (is 127.0.0.1:3306 taken?), see run/logs/mysql.err:" >&2
        tail -5 "$RUN/logs/mysql.err" >&2
        exit 1
    fi
fi
sql -e "CREATE DATABASE IF NOT EXISTS $DB CHARACTER SET utf8mb4;
        CREATE USER IF NOT EXISTS '$DB'@'127.0.0.1' IDENTIFIED BY '$DB';
        CREATE USER IF NOT EXISTS '$DB'@'localhost' IDENTIFIED BY '$DB';
        GRANT ALL ON $DB.* TO '$DB'@'127.0.0.1';
        GRANT ALL ON $DB.* TO '$DB'@'localhost';"
# 006's schema and first rows, loaded in name order when the database has no tables yet.
tables=$(sql -N -e "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema='$DB'")
if [ "$tables" = "0" ]; then
    find 006_PrintControl -name '*.sql' -not -path '*/bin/*' -not -path '*/obj/*' | sort | while read -r f; do
        echo "loading $f"
        sql --default-character-set=utf8mb4 "$DB" <"$f"
    done
fi

# --- the system INI and the install-path folders the code reads --------------------------------
cat >"$RUN/PrintControl.ini" <<EOF
[Database]
DBType=4000
ConnectString=Server=127.0.0.1;Uid=$DB;Pwd=$DB;Database=$DB
[Sys]
MasterServer=127.0.0.1
CassiniPort=$PORT
LPDServerPort=$LPD_PORT
EOF
mkdir -p "$RUN/Avalon/bin" "$RUN/Avalon/Help" "$RUN/Avalon/Download" "$RUN/Avalon/Export/PrintImage" \
    "$RUN/Avalon/ScaleImages/XpsBanner" "$RUN/Avalon/ScaleImages/Watermark" "$RUN/content" "$RUN/ReportSummary"
for dll in $(find stubs -name 'PrintControl.*CardIdParser.dll' -path '*/bin/*' 2>/dev/null); do
    cp -f "$dll" "$RUN/Avalon/bin/"
done

# --- stand-ins for devices and hosts (started when built) ---------------------------------------
snmp=$(find stubs/SnmpAgent -name SnmpAgent.exe -path '*/bin/*' 2>/dev/null | head -1)
if [ -n "$snmp" ] && ! alive "$RUN/standin-snmp.pid"; then
    spawn standin-snmp mono "$snmp" stubs/SnmpAgent/printer.txt --address 127.0.0.1 --port 161
fi

agent=$(find stubs/PrintServerAgent -name PrintServerAgent.exe -path '*/bin/*' 2>/dev/null | head -1)
if [ -n "$agent" ] && ! alive "$RUN/standin-agent.pid"; then
    mkdir -p "$RUN/agent-files"
    spawn standin-agent mono "$agent" --printers stubs/PrintServerAgent/printers.txt --files "$RUN/agent-files" \
        --agent 8100,8082 --client 8083 --snmp-service 8084 --lpd $LPD_PORT
fi

# --- web server: fastcgi-mono-server4 behind nginx ---------------------------------------------
stop_pid "$RUN/fastcgi.pid"
rm -f "$RUN/fastcgi.sock"
spawn fastcgi fastcgi-mono-server4 --applications="/:$SITE" --socket="unix:$RUN/fastcgi.sock" \
    --logfile="$RUN/logs/fastcgi-server.log" --loglevels=Standard

mkdir -p "$RUN/nginx"
cat >"$RUN/nginx.conf" <<EOF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/logs/nginx-error.log;
$( [ "$(id -u)" = 0 ] && echo "user root;" )
events { worker_connections 256; }
http {
    include /etc/nginx/mime.types;
    access_log $RUN/logs/nginx-access.log;
    client_body_temp_path $RUN/nginx/body;
    fastcgi_temp_path $RUN/nginx/fastcgi;
    proxy_temp_path $RUN/nginx/proxy;
    uwsgi_temp_path $RUN/nginx/uwsgi;
    scgi_temp_path $RUN/nginx/scgi;
    client_max_body_size 100m;
    fastcgi_read_timeout 600s;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        index Default.aspx;
        # The content viewer's pages (TiffViewer: ~/Export/PrintImage/...) are written under the install path's
        # Avalon/Export; the extension is matched in any case, as the viewer upper-cases it.
        location ~* ^/Export/(.+)\.jpg\$ {
            alias $RUN/Avalon/Export/\$1.jpg;
        }
        location ~* ^/Export/(.+)\.png\$ {
            alias $RUN/Avalon/Export/\$1.png;
        }
        location / {
            fastcgi_index Default.aspx;
            fastcgi_pass unix:$RUN/fastcgi.sock;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
EOF
if alive "$RUN/nginx.pid"; then
    nginx -p "$RUN/" -c "$RUN/nginx.conf" -s reload 2>/dev/null 9>&-
else
    nginx -p "$RUN/" -c "$RUN/nginx.conf" 9>&-
fi

# The first request compiles the markup; wait until the site answers.
for _ in $(seq 300); do
    code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/Default.aspx" || true)
    case "$code" in 2*|3*|4*|500) break ;; esac
    sleep 0.5
done
echo "PrintControl: http://127.0.0.1:$PORT/ (Default.aspx answers $code)"
