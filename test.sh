#!/usr/bin/env bash
# Installiert, was fehlt, startet den Drucker-Platzhalter, baut alles und führt alle Tests aus.
set -e
cd "$(dirname "$0")"
Pakete="mono-devel libmono-sqlite4.0-cil libsqlite3-0 xvfb xauth cups printer-driver-cups-pdf poppler-utils"
if ! dpkg -s $Pakete >/dev/null 2>&1; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $Pakete >/dev/null
fi
bash stubs/drucker.sh
dotnet build GalleLin.slnx
# Die lokalen Einstellungen der Tests landen in einem eigenen Ordner.
export XDG_DATA_HOME=$(mktemp -d)
xvfb-run -a dotnet test tests/Tests.csproj --no-build
