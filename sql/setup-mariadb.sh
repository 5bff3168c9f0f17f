#!/usr/bin/env bash
# Starts MariaDB on this machine if it isn't running, creates the syscmn database and user,
# and loads sql/mysql.sql. Safe to run twice (the tables are created anew).
set -euo pipefail
cd "$(dirname "$0")"

if ! mysqladmin --protocol=socket ping >/dev/null 2>&1; then
  service mariadb start || service mysql start
fi
for i in $(seq 30); do
  mysqladmin --protocol=socket ping >/dev/null 2>&1 && break
  sleep 1
done

mysql --protocol=socket <<'SQL'
CREATE DATABASE IF NOT EXISTS syscmn DEFAULT CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'syscmn'@'localhost' IDENTIFIED BY 'syscmn';
CREATE USER IF NOT EXISTS 'syscmn'@'127.0.0.1' IDENTIFIED BY 'syscmn';
GRANT ALL ON syscmn.* TO 'syscmn'@'localhost';
GRANT ALL ON syscmn.* TO 'syscmn'@'127.0.0.1';
SQL
mysql --protocol=socket --default-character-set=utf8mb4 syscmn < mysql.sql
echo "MariaDB ready: database syscmn on 127.0.0.1"
