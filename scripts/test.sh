#!/usr/bin/env bash
# The test command: database up and loaded, the solution built, every test run.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/db.sh
dotnet build Jallavik.sln
dotnet test Jallavik.sln --no-build
