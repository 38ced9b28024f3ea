#!/usr/bin/env bash
# bash run.sh test          installs what is missing, sets up the store, builds and runs the tests (under Xvfb)
# bash run.sh start [FORM]  sets up the store with the sample data, builds and opens FORM (RGBlackListForm by default,
#                           or RGBlackListFormBySize) on the current display, or under Xvfb when none is set
set -eu
cd "$(dirname "$0")"
missing=$(for p in mono-devel libgdiplus xvfb xauth fonts-wqy-microhei; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
case "${1:-}" in
  test)
    bash db/setup.sh
    xvfb-run -a dotnet test tests ;;
  start)
    bash db/setup.sh --sample
    dotnet build example -v q -nologo
    exe=example/bin/Debug/net48/Example.exe
    if [ -n "${DISPLAY:-}" ]; then mono "$exe" ${2:-}; else xvfb-run -a mono "$exe" ${2:-}; fi ;;
  *)
    echo "usage: bash run.sh test | bash run.sh start [RGBlackListForm|RGBlackListFormBySize]" >&2
    exit 2 ;;
esac
