#!/usr/bin/env bash
# Starts PostgreSQL, creates the admin login kolkap_admin / Admin123 (a superuser), and starts the
# SQL Server stand-in on 127.0.0.1:1433 in the background (log: /tmp/sqlserver-standin.log).
set -euo pipefail
cd "$(dirname "$0")"
wersja=$(ls /etc/postgresql | sort -n | tail -1)
pg_ctlcluster "$wersja" main start 2>/dev/null || true
until runuser -u postgres -- pg_isready -q; do sleep 1; done
runuser -u postgres -- psql -qc "DO \$\$BEGIN
	IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'kolkap_admin') THEN
		CREATE ROLE kolkap_admin LOGIN SUPERUSER PASSWORD 'Admin123';
	END IF;
END\$\$;"
dotnet build stubs/SqlServer -c Release -v q -nologo >/dev/null
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
	nohup dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll > /tmp/sqlserver-standin.log 2>&1 &
	until (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; do sleep 1; done
fi
echo "PostgreSQL $wersja and the SQL Server stand-in (127.0.0.1:1433) are running."
