#!/bin/sh
# Starts the stand-ins and lays out what Windows and the installer would leave (see README):
# - a certificate for localhost, trusted by Mono, and stubs/server.py (admin server) in the background;
# - unzip.exe in FenreTix's install folder, which PatchLogic starts: a link to Debian's unzip
#   (Info-ZIP, the same `<zip> -d <folder>` arguments);
# - in the Mono registry: the FenreTix3 uninstall key (DisplayName, DisplayVersion, InstallLocation =
#   FenreTix's output folder) and the computer name;
# - setting.xml with AdminPC localhost in the programs' Application.CommonAppDataPath;
# - Windows' security database, which PolicyLogic copies from C:\Windows\security\Database: Mono
#   reads a drive-letter path relative to the current folder, so it lies in C:/ under the repository
#   root, where the programs and tests start.
# Run the programs with stubs/bin first on PATH and MONO_IOMAP=all (README).
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(dirname "$here")
state=${STUB_STATE:-$here/.state}
export STUB_STATE="$state"
mkdir -p "$state/replies"

if [ ! -f "$state/cert.pem" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
        -addext subjectAltName=DNS:localhost -keyout "$state/key.pem" -out "$state/cert.pem" 2>/dev/null
fi
# an earlier stand-in certificate for localhost (another state folder) would shadow this one
for f in "$HOME"/.config/.mono/certs/Trust/* "$HOME"/.config/.mono/new-certs/Trust/*; do
    for form in DER PEM; do
        if openssl x509 -inform $form -in "$f" -noout -subject 2>/dev/null | grep -q '^subject=CN = localhost$'; then rm -f "$f"; fi
    done
done
cert-sync --user "$state/cert.pem" >/dev/null

install="$root/src/FenreTix/bin/Debug/net48/"
mkdir -p "$install"
ln -sf "$(command -v unzip)" "$install/unzip.exe"
reg=/etc/mono/registry/LocalMachine
mkdir -p "$reg/software/microsoft/windows/currentversion/uninstall/fenretix3" \
    "$reg/system/currentcontrolset/control/computername/computername"
cat > "$reg/software/microsoft/windows/currentversion/uninstall/fenretix3/values.xml" <<XML
<values>
<value name="DisplayName" type="string">FenreTix3</value>
<value name="DisplayVersion" type="string">${CLIENT_VERSION:-3.0.0}</value>
<value name="InstallLocation" type="string">$install</value>
</values>
XML
cat > "$reg/system/currentcontrolset/control/computername/computername/values.xml" <<XML
<values>
<value name="ComputerName" type="string">$(hostname)</value>
</values>
XML

mkdir -p "$root/C:/Windows/security/Database"
: > "$root/C:/Windows/security/Database/secedit.sdb"

# Application.CommonAppDataPath of the three parts (Company/Product/Version of Directory.Build.props)
common=/usr/share/FenreTix/FenreTix3/3.0.0
mkdir -p "$common"
printf '<?xml version="1.0"?>\n<SettingsEntity>\n  <AdminPC>localhost</AdminPC>\n</SettingsEntity>\n' > "$common/setting.xml"

if [ -f "$state/server.pid" ]; then kill "$(cat "$state/server.pid")" 2>/dev/null || true; sleep 1; fi
nohup /usr/bin/python3 "$here/server.py" > "$state/server.out" 2>&1 &
echo $! > "$state/server.pid"
for i in $(seq 50); do
    kill -0 "$(cat "$state/server.pid")" 2>/dev/null || break
    if /usr/bin/python3 -c 'import socket; socket.create_connection(("127.0.0.1", 5506), 1)' 2>/dev/null; then
        echo "stand-ins started: state in $state"; exit 0
    fi
    sleep 0.2
done
cat "$state/server.out"; exit 1
