#!/usr/bin/env bash
# Makes a small music library of tagged one-second MP3s, and starts Debian's supysonic on it,
# listening on 127.0.0.1:${PORT:-4040}. Its folder: ${MUSIC_SERVER_DIR:-/tmp/music-server}.
# User "test", password "test". Prints nothing but errors; waits until the server answers.
set -eu
dir=${MUSIC_SERVER_DIR:-/tmp/music-server}
port=${PORT:-4040}
mkdir -p "$dir/music"
cd "$dir"
song() { # artist album year genre track title
	local d="music/$1/$2" f="music/$1/$2/$5 - $6.mp3"
	mkdir -p "$d"
	[ -f "$f" ] && return
	sox -n -r 44100 -c 2 -t wav - synth 1 sine $((300 + $5 * 100)) 2>/dev/null |
		lame --quiet -b 128 --tt "$6" --ta "$1" --tl "$2" --ty "$3" --tg "$4" --tn "$5" - "$f"
}
song "Alpha Band" "First Light" 1999 Rock 1 "Morning"
song "Alpha Band" "First Light" 1999 Rock 2 "Noon"
song "Alpha Band" "First Light" 1999 Rock 3 "Evening"
song "Alpha Band" "Second Wind" 2005 Rock 1 "Breeze"
song "Beta Trio" "Deep Blue" 2012 Jazz 1 "Ocean"
song "Beta Trio" "Deep Blue" 2012 Jazz 2 "Harbour"
cat > supysonic.conf <<CONF
[base]
database_uri = sqlite:///$dir/supysonic.db
[webapp]
cache_dir = $dir/cache
mount_webui = no
[daemon]
socket = $dir/daemon.sock
CONF
if [ ! -f supysonic.db ]; then
	supysonic-cli user add test -p test >/dev/null
	supysonic-cli user setroles test -A >/dev/null
	supysonic-cli folder add Music "$dir/music" >/dev/null
	supysonic-cli folder scan Music >/dev/null 2>&1
fi
if ! curl -s "http://127.0.0.1:$port/rest/ping.view?u=test&p=test&v=1.8.0&c=t" | grep -q ok; then
	nohup supysonic-server -S waitress -h 127.0.0.1 -p "$port" >server.log 2>&1 &
	for i in $(seq 50); do
		curl -s "http://127.0.0.1:$port/rest/ping.view?u=test&p=test&v=1.8.0&c=t" | grep -q ok && exit 0
		sleep 0.2
	done
	cat server.log; exit 1
fi
