#!/usr/bin/env bash
# Runs the README's example: the database up and loaded, a local SMTP server that prints every
# mail it gets (at ek_SMTPPort of the example's App.config), the example host, and the SMTP
# server stopped again.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/db.sh
dotnet build example/Jallavik.Example -v quiet -nologo
python3 -u -W ignore::DeprecationWarning -m smtpd -n -c DebuggingServer localhost:2525 &
smtp=$!
trap 'kill $smtp' EXIT
until (exec 3<>/dev/tcp/localhost/2525) 2>/dev/null; do sleep 0.2; done
dotnet run --no-build --project example/Jallavik.Example
