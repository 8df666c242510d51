#!/usr/bin/env bash
# Starts one of the three programs under Mono, after the README's build:
#   ./start.sh CLXProxy '[CLX]' '[UK]' '[<input folder>]' '[<database>]' '[<pid>]'   (or PHM, EVP)
#   ./start.sh pcat
#   ./start.sh RalteNix
# Seeds Mono's file registry with the settings the program reads, sets MONO_IOMAP and TEMP, and plays
# the calling program (CalcuLuX, Photometrics, EvalPrep or Relux) through the host-window stand-in
# stubs/user32 (beside the program with the PDT-COM stand-in pdt_com.dll): its window answers the
# program's registered message, and what the program sends it is printed at the end.
# Settings: PPS_DATABASE and PPS_LANGUAGE (PCat and Relux registry, default the sample database and UK),
# USER32_STUB_MESSAGE (set empty: no host answers), USER32_STUB_COPYDATA, TEMP.
# Xvfb is started only when no DISPLAY is given.
set -eu
root=$(cd "$(dirname "$0")" && pwd)
prog=${1:?usage: start.sh CLXProxy|pcat|RalteNix [arguments]}
shift
case "$prog" in
  CLXProxy) dir=$root/001_CLXProxy/bin/Debug/net48 ;;
  pcat|PCat) prog=pcat; dir=$root/002_pcat/bin/Debug/net48 ;;
  RalteNix) dir=$root/003_RalteNix/bin/Debug/net48 ;;
  *) echo "start.sh: unknown program $prog (CLXProxy, pcat or RalteNix)" >&2; exit 2 ;;
esac
for f in "$prog.exe" pdt_com.dll; do
  [ -f "$dir/$f" ] || { echo "start.sh: $dir/$f is missing: build first (see README)" >&2; exit 2; }
done

# The run's own Mono registry (HKLM), HKCU under its own HOME, and TEMP.
state=/tmp/pps-start-$(id -u)
[ -z "${DISPLAY:-}" ] || export XAUTHORITY=${XAUTHORITY:-$HOME/.Xauthority}
export HOME=$state/home
export MONO_REGISTRY_PATH=$state/registry
export MONO_IOMAP=all
export TEMP=${TEMP:-$state/temp}
mkdir -p "$HOME" "$TEMP"

# seed HIVE 'KEY\PATH' name type value [name type value ...]: writes the key's values.xml
seed() {
  local d="$1/$(echo "$2" | tr '\\' / | tr '[:upper:]' '[:lower:]')"
  shift 2
  mkdir -p "$d"
  {
    echo "<values>"
    while [ $# -ge 3 ]; do
      local v=${3//&/&amp;}; v=${v//</&lt;}; v=${v//>/&gt;}
      echo "<value name=\"$1\" type=\"$2\">$v</value>"
      shift 3
    done
    echo "</values>"
  } > "$d/values.xml"
}
hklm=$MONO_REGISTRY_PATH/LocalMachine
hkcu=$HOME/.mono/registry/CurrentUser
db=${PPS_DATABASE:-$dir/Luminaires/zentevik.mdb}
lang=${PPS_LANGUAGE:-UK}
seed "$hklm" 'Software\Zentevik\PPS' LangStringLocation string "$dir"
seed "$hklm" 'SOFTWARE\Zentevik Lighting\PCat' DatabasePath string "$db" LanguageCode string "$lang"
seed "$hklm" 'SOFTWARE\Zentevik Lighting\Relux' DatabasePath string "$db" LanguageCode string "$lang"

# The program's own per-user key (LastSettings): on first start the defaults, with the local database.
client=$(echo "${1:-}" | tr -d '[]' | tr '[:lower:]' '[:upper:]')
case "$prog:$client" in
  CLXProxy:CLX) key='Software\Zentevik Lighting\CalcuLuX\PPS' ;;
  CLXProxy:PHM) key='Software\Zentevik Lighting\Photometrics\PPS' ;;
  CLXProxy:EVP) key='Software\Zentevik Lighting\EvalPrep\PPS' ;;
  pcat:*) key='Software\Zentevik Lighting\PCatProxy' ;;
  RalteNix:*) key='Software\Zentevik Lighting\ReluxPluginProxy' ;;
  *) key= ;;
esac
if [ -n "$key" ] && [ ! -f "$hkcu/$(echo "$key" | tr '\\' / | tr '[:upper:]' '[:lower:]')/values.xml" ]; then
  seed "$hkcu" "$key" MarketGroup string -- Criteria0 string -1 Criteria1 string -1 Criteria2 string -1 \
    MultipleSelect string 0 LanguageCode string -- DBLocation string LocalDB Region int 0
fi

# The calling program's part: the registered message its window answers, the file for what it receives.
case "$prog" in
  CLXProxy) host="${client}_PROXY$(echo "${5:-}" | tr -d '[] ')" ;;
  RalteNix) host=UWM_RELUX_GET_HWND ;;
  *) host= ;;
esac
export USER32_STUB_MESSAGE=${USER32_STUB_MESSAGE-$host}
export USER32_STUB_COPYDATA=${USER32_STUB_COPYDATA:-$state/copydata.txt}
: > "$USER32_STUB_COPYDATA"

# The datasheet's printer: CUPS with its PDF printer (cups, printer-driver-cups-pdf), started when it is
# installed and not running (starting it needs root), with the PDF queue as default printer.
if command -v cupsd >/dev/null && ! lpstat -r 2>/dev/null | grep -qx "scheduler is running" && [ "$(id -u)" = 0 ]; then
  /usr/sbin/cupsd
  for i in $(seq 1 20); do lpstat -r 2>/dev/null | grep -qx "scheduler is running" && break; sleep 0.5; done
  lpstat -v PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null || true
  lpadmin -d PDF 2>/dev/null || true
fi

rc=0
if [ -n "${DISPLAY:-}" ]; then
  mono "$dir/$prog.exe" "$@" || rc=$?
else
  xvfb-run -a -s "-screen 0 1280x1024x24" mono "$dir/$prog.exe" "$@" || rc=$?
fi
if [ -s "$USER32_STUB_COPYDATA" ]; then
  echo "== The host window received ($USER32_STUB_COPYDATA):"
  cat "$USER32_STUB_COPYDATA"
fi
exit $rc
