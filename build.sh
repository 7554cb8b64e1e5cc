#!/usr/bin/env bash
# One script for the whole project: bash build.sh test | run | scan-example | pritebex-example
set -eu
cd "$(dirname "$0")"
root=$(pwd)
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

need() {
  command -v mono >/dev/null && command -v xvfb-run >/dev/null && command -v gcc >/dev/null &&
    [ -n "$(find /usr/include -name tiffio.h -print -quit)" ] && return 0
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth libgdiplus gcc libtiff-dev >/dev/null
}

native() { # the C stand-ins (stubs/imaging, stubs/GaltarixVrs, ...), copied beside the scanning library or the Toolkit
  mkdir -p stubs/imaging/bin
  for lib in KImagingServices:kis ImgConv:imgconv; do
    gcc -shared -fPIC -O2 -o "stubs/imaging/bin/lib${lib%%:*}.so" "stubs/imaging/${lib##*:}.c" stubs/imaging/image.c -ltiff
  done
  mkdir -p stubs/GaltarixVrs/bin
  gcc -shared -fPIC -O2 -o stubs/GaltarixVrs/bin/libkernel32.so stubs/GaltarixVrs/kernel32.c
  mkdir -p stubs/AutoProfile/bin # the auto-profile DLL, its data in GALTARIX_AUTOPROFILE_FOLDER
  gcc -shared -fPIC -O2 -o stubs/AutoProfile/bin/libAutoProfileUtil.so stubs/AutoProfile/autoprofile.c stubs/imaging/image.c -ltiff
  mkdir -p stubs/KSecMgr/bin # the security manager stand-in, which finds no licence
  gcc -shared -fPIC -O2 -o stubs/KSecMgr/bin/libKSecMgr.so stubs/KSecMgr/ksecmgr.c
  mkdir -p stubs/ScannerConfig/bin # the scanner configuration stand-in, which finds one scanner
  gcc -shared -fPIC -O2 -o stubs/ScannerConfig/bin/libScannerConfig.so stubs/ScannerConfig/scannerconfig.c
  mkdir -p stubs/winspool/bin # the print spooler stand-in, beside the Toolkit
  gcc -shared -fPIC -O2 -o stubs/winspool/bin/libwinspool.Drv.so stubs/winspool/winspool.c -ldl
}

printer() { # a PDF printer for the program's Print (CUPS-PDF: each job becomes a PDF in ~/PDF)
  [ -x /usr/lib/cups/backend/cups-pdf ] ||
    { apt-get update -qq; DEBIAN_FRONTEND=noninteractive apt-get install -y -qq cups printer-driver-cups-pdf >/dev/null; }
  pgrep -x cupsd >/dev/null || { cupsd; sleep 1; }
  lpstat -v PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
  lpstat -d | grep -q : || lpadmin -d PDF
}

build() {
  for p in "$@"; do
    out=$(dotnet build "$p" -nologo -v q -c Debug 2>&1) || { echo "$out"; return 1; }
  done
}

gui() { # run under Xvfb when there is no display
  if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a -s "-screen 0 1280x1024x24" "$@"; fi
}

case "${1:-}" in
  test)
    need
    printer # the print tests print to a file through a print queue
    # Mono's file dialog starts in the last folder it remembers (~/.mono/mwf_config); one that an
    # earlier run has since deleted stops it with a message box, so each test run starts without it
    rm -f ~/.mono/mwf_config
    native
    build src/Pritebex/Pritebex.Toolkit.csproj src/Galtarix/Galtarix.Eclipse.Toolkit.csproj src/Toolkit/Toolkit.csproj
    passed=0; failed=0; status=0
    for t in tests/*/*.Tests.csproj; do
      build "$t"
      runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
      name=$(basename "$t" .csproj)
      dll="$(dirname "$t")/bin/Debug/$name.dll"
      # The runner runs from the tests' folder, so the program folder (Application.StartupPath)
      # holds the data files the libraries ship, as it would beside a program.
      cp -n "$(dirname "$runner")"/* "$(dirname "$dll")"/
      # Each assembly's run is bounded, so a hang fails it and leaves time for the others; the
      # output goes to a file, so a process the tests left behind cannot hold the run open.
      log=$(mktemp)
      (cd "$(dirname "$dll")" && gui timeout -k 30 900 mono xunit.console.exe "$name.dll" -noshadow -parallel none) >"$log" 2>&1 || status=1
      out=$(cat "$log"); rm -f "$log"
      echo "$out"
      line=$(echo "$out" | grep -E 'Total: [0-9]+' | tail -1)
      if [ -z "$line" ]; then echo "$name: no result (hung past 900 s or crashed)"; status=1; failed=$((failed + 1)); continue; fi
      num() { echo "$line" | grep -oE "$1: [0-9]+" | grep -oE '[0-9]+' || echo 0; }
      total=$(num Total); f=$(num Failed); e=$(num Errors); s=$(num Skipped)
      passed=$((passed + total - f - s)); failed=$((failed + f + e))
    done
    [ "$failed" -eq 0 ] || status=1
    echo "$passed passed, $failed failed"
    exit $status ;;
  run)
    need
    printer
    native
    build src/Toolkit/Toolkit.csproj stubs/Device/Device.csproj stubs/ScanApp/ScanApp.csproj
    cp stubs/Device/bin/Debug/Device.StandIn.dll stubs/ScanApp/bin/Debug/scan.exe src/Toolkit/bin/Debug/
    export TOOLKIT_PREFERENCES="$root/stubs/run-preferences.xml" DEVICE_PAGES="$root/stubs/Device/pages"
    # the program picks its documents by the UI language; the C locale has none, so run as English
    case "${LC_ALL:-${LANG:-C}}" in C|C.*|POSIX) unset LC_ALL; export LANG=en_US.UTF-8 ;; esac
    cd src/Toolkit/bin/Debug && gui mono Toolkit.exe ;;
  scan-example)
    need
    native
    build examples/ScanExample/ScanExample.csproj stubs/VrsServer/VrsServer.csproj
    # The host configuration: the processing server's host folder (stubs/VrsServer) and maker.
    key='KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\Galtarix\Condor'
    printf '%s|%s\n' "$key" "Path=$root/stubs/VrsServer" "$key" OEMCODE=Galtarix "$key" OEMSUBCODE=Stand-in > examples/ScanExample/bin/Debug/host.cfg
    export KFXCONFIGIO_FILE="$root/examples/ScanExample/bin/Debug/host.cfg"
    cd examples/ScanExample/bin/Debug && gui mono ScanExample.exe ;;
  pritebex-example)
    need
    build examples/PritebexExample/PritebexExample.csproj
    exec mono examples/PritebexExample/bin/Debug/PritebexExample.exe ;;
  *)
    echo "usage: bash build.sh test|run|scan-example|pritebex-example" >&2; exit 2 ;;
esac
