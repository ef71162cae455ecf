#!/usr/bin/env bash
# 受信機のスタンドインを pty の組の一方で起動し、もう一方（アプリ側）のパスを表示します。
# ビルド済みの stubs/bin/Debug/ReceiverStub.exe を使い、LD_PRELOAD 用の stubs/ptyfix.so をここでビルドします。
# 止めるとき: kill $(cat 表示されたパスのフォルダ/pids)
set -eu
stubs=$(cd "$(dirname "$0")" && pwd)
gcc -shared -fPIC -o "$stubs/ptyfix.so" "$stubs/ptyfix.c" -ldl
dir=$(mktemp -d /tmp/receiver.XXXXXX)
socat pty,raw,echo=0,link="$dir/receiver" pty,raw,echo=0,link="$dir/app" >/dev/null 2>&1 &
echo $! > "$dir/pids"
while [ ! -e "$dir/receiver" ] || [ ! -e "$dir/app" ]; do sleep 0.1; done
LD_PRELOAD="$stubs/ptyfix.so" mono "$stubs/bin/Debug/ReceiverStub.exe" "$dir/receiver" >/dev/null 2>&1 &
echo $! >> "$dir/pids"
echo "$dir/app"
