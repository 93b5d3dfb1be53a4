#!/usr/bin/env bash
# ./build.sh        builds every project of Elrarel.sln
# ./build.sh test   builds and runs the tests
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Elrarel.sln -v q -nologo
if [ "${1:-}" = test ]; then
    dotnet test Elrarel.sln --no-build -v q -nologo
fi
