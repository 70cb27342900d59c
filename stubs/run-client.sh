#!/bin/bash
# Runs the client (011) under Mono with what it needs from stubs/: the broker and the
# access-control stand-in (setup.sh, started if not running). Before the start, the client's
# server setting (kept by XmlFileManager in Mono's registry) is made to name localhost, the
# certificate's name. Log in as admin / admin1234.
set -e
STUBS=$(cd "$(dirname "$0")" && pwd)
BIN=$(dirname "$STUBS")/Rensato.Jaltetia/bin/Debug/net48
export MONO_IOMAP=all

"$STUBS/setup.sh"
mkdir -p "$STUBS/.run/client"
cat > "$STUBS/.run/client/ServerSetting.cs" <<CS
class ServerSetting
{
    static void Main()
    {
        var settings = new Rensato.Jaltetia.Common.Util.Data.XmlFileManager();
        settings.SetAttribute("config.xml", "server", "host", "localhost");
        settings.SetAttribute("config.xml", "server", "port", "${REST_PORT:-8080}");
    }
}
CS
mcs -nologo "$STUBS/.run/client/ServerSetting.cs" -r:"$BIN/Rensato.Jaltetia.Common.Util.Data.dll" -out:"$STUBS/.run/client/ServerSetting.exe"
MONO_PATH="$BIN" mono "$STUBS/.run/client/ServerSetting.exe"

# The language database is found relative to the working folder.
cd "$BIN"
exec mono Rensato.Jaltetia.exe
