#!/usr/bin/env bash
# Stand-in for the host program's installation (Zalvovia Self Storage), which the program reads.
# Run once before the program starts. It writes the host's registry key in Mono's registry,
# builds the sample databases with sqlite3, makes the Pastel company folders and writes
# Database Sets.xml: Default and "Branch 2" work, "Closed Branch" has no database, and
# "Evolution" is a Pastel Evolution set (no folder) on a connection string.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
app="$HOME/Zalvovia Self Storage"
settings="${XDG_CONFIG_HOME:-$HOME/.config}/Zalvovia Self Storage/Settings"

mkdir -p "$app/Data" "$app/Pastel/DEMO" "$app/Pastel/BRANCH2" "$settings"
for db in Zalvovia.mdb Branch2.mdb Evolution.db; do
    rm -f "$app/Data/$db"
    cat "$here/schema.sql" "$here/sample.sql" | sqlite3 "$app/Data/$db"
done

# Mono keeps HKEY_CURRENT_USER as folders of values.xml files, key names in lower case.
key="$HOME/.mono/registry/CurrentUser/software/zalvovia self storage"
mkdir -p "$key"
value() { printf '<value name="%s"\ntype="string">%s</value>\n' "$1" "$2"; }
{
    echo "<values>"
    value "Application Path" "$app"
    value "Path" "$app/Data/Zalvovia.mdb"
    value "PastelPath" "$app\\Pastel\\DEMO"
    value "SettingsPath" "$app\\Settings"
    value "Third Party Interface" "PastelEVO"
    echo "</values>"
} > "$key/values.xml"

cat > "$settings/Database Sets.xml" <<XML
<xml xmlns:s='uuid:BDC6E3F0-6DA3-11d1-A2A3-00AA00C14882' xmlns:dt='uuid:C2F41010-65B3-11d1-A29F-00C04FC2AD1D' xmlns:rs='urn:schemas-microsoft-com:rowset' xmlns:z='#RowsetSchema'>
<rs:data>
<z:row SetDescription='Branch 2' ZalvoviaDb='$app/Data/Branch2.mdb' PastelTrust='$app\\Pastel\\BRANCH2'/>
<z:row SetDescription='Closed Branch' ZalvoviaDb='$app/Data/Closed.mdb' PastelTrust='$app\\Pastel\\DEMO'/>
<z:row SetDescription='Evolution' ZalvoviaDb='Provider=SQLOLEDB;Data Source=$app/Data/Evolution.db' PastelTrust='EVODEMO'/>
</rs:data>
</xml>
XML
echo "Host stand-in installed under $app"
