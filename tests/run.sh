#!/usr/bin/env bash
# すべてをビルドし、受信機のスタンドインを起動して全テストを実行します。
# 最後に「N passed, N failed」を表示し、失敗があれば 0 以外で終了します。
set -u
cd "$(dirname "$0")/.."
xbuild /nologo /v:minimal MimamoriSenseSettingApp.sln || exit 1
port=$(stubs/start-receiver.sh) || exit 1
trap 'kill $(cat "$(dirname "$port")/pids")' EXIT
cd tests/bin/Debug
rm -f TestResult.xml
RECEIVER_PORT="$port" MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" \
    env LD_PRELOAD="$PWD/../../../stubs/ptyfix.so" nunit-console -nologo -noshadow MimamoriSenseSettingApp.Tests.dll
status=$?
result=$(grep -o '<test-results[^>]*>' TestResult.xml 2>/dev/null)
value() { echo "$result" | sed -n "s/.* $1=\"\([0-9]*\)\".*/\1/p"; }
total=$(value total)
failed=$(( $(value errors) + $(value failures) ))
echo "$(( ${total:-0} - failed )) passed, $failed failed"
[ "$status" -eq 0 ] && [ "${total:-0}" -gt 0 ]
