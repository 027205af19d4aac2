#!/bin/sh
# Makes each .sqlite under this folder from the .sql file beside it.
cd "$(dirname "$0")" || exit 1
find . -name '*.sql' | while read -r sql; do
    db="${sql%.sql}.sqlite"
    rm -f "$db"
    python3 -c 'import sqlite3, sys; c = sqlite3.connect(sys.argv[2]); c.executescript(open(sys.argv[1], encoding="utf-8").read()); c.commit(); c.close()' "$sql" "$db" || exit 1
    echo "$db"
done
