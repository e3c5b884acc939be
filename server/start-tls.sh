#!/usr/bin/env bash
# A TLS front with a self-signed certificate before the local music server: https://127.0.0.1:${TLS_PORT:-4443}
# (Debian's socat and openssl). Its folder: ${MUSIC_SERVER_DIR:-/tmp/music-server}.
set -eu
dir=${MUSIC_SERVER_DIR:-/tmp/music-server}
port=${TLS_PORT:-4443}
mkdir -p "$dir"
cd "$dir"
[ -f tls.pem ] || openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=127.0.0.1 -keyout tls.key -out tls.crt 2>/dev/null
cat tls.key tls.crt > tls.pem
if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
	nohup socat OPENSSL-LISTEN:$port,bind=127.0.0.1,reuseaddr,fork,cert=tls.pem,verify=0 TCP:127.0.0.1:${PORT:-4040} >tls.log 2>&1 &
	for i in $(seq 50); do
		(exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && exit 0
		sleep 0.1
	done
	cat tls.log; exit 1
fi
