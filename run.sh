#!/usr/bin/env bash
# ./run.sh builds and starts the program; ./run.sh test builds and runs the tests. Both run with
# the stand-ins of stubs/ wired in: the browser engine, the search engines and Windows' user32.
set -e
cd "$(dirname "$0")"
mcs -target:library -nowarn:67 -out:stubs/mono-webkit/mono-webkit.dll -r:Mono.WebBrowser \
    -r:System.Windows.Forms -r:System.Drawing stubs/mono-webkit/WebBrowser.cs
gcc -shared -fPIC -o stubs/libuser32.so stubs/user32.c -lX11
if [ "$1" = test ]; then
    dotnet build tests/BDincluded.Tests
    run=(dotnet test tests/BDincluded.Tests --no-build)
else
    dotnet build src/BDincluded.csproj
    run=(mono src/bin/Debug/net48/BDincluded.exe)
fi
export MONO_BROWSER_ENGINE=webkit MONO_PATH="$PWD/stubs/mono-webkit"
export LD_LIBRARY_PATH="$PWD/stubs${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
# The program's requests to the search engines go to their stand-in, as its proxy.
export http_proxy=http://127.0.0.1:18080
python3 stubs/searchengines.py 18080 2>/dev/null &
trap "kill $!" EXIT
# Without a display, a virtual one, with a window manager so that windows can be minimized.
[ -n "$DISPLAY" ] || run=(xvfb-run -a -s "-screen 0 1024x768x24" sh -c 'openbox & sleep 1; "$@"' sh "${run[@]}")
"${run[@]}"
