#!/usr/bin/env bash
# Starts the app on the iOS stand-in (stubs/), against the local music server (server/start-server.sh),
# with saved settings pointing at it. The app's documents folder is $APP_HOME (/tmp/zsubsonic-home).
set -eu
cd "$(dirname "$0")"
bash server/start-server.sh
export HOME=${APP_HOME:-/tmp/zsubsonic-home}
mkdir -p "$HOME"
if [ ! -f "$HOME/Settings.xml" ]; then
	cat > "$HOME/Settings.xml" <<XML
<?xml version="1.0" encoding="utf-8"?>
<ArrayOfSettings><Settings><Server_1><serverDescription>Local</serverDescription><serverUrl>http://127.0.0.1:${PORT:-4040}</serverUrl><username>test</username><password>test</password></Server_1><maxPlaylistLength>100</maxPlaylistLength><songCache>1</songCache><highlightCached>true</highlightCached><headphoneControl>true</headphoneControl><saveTempPlaylist>true</saveTempPlaylist></Settings></ArrayOfSettings>
XML
fi
dotnet build src -v q -nologo >/dev/null || dotnet build src -nologo
exec mono src/bin/Debug/net48/zsubsonic.exe
