#!/bin/bash
# Stand-in for a printer: a CUPS queue "Report" (A4, sends its jobs nowhere), made the default, so that Mono's printing classes have a valid printer. Needs the packages cups-daemon and cups-client.
set -e
lpstat -r 2>/dev/null | grep -q "is running" || cupsd
for n in 1 2 3 4 5 6 7 8 9 10; do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 1; done
ppd="$(mktemp)"
cat > "$ppd" <<'EOF'
*PPD-Adobe: "4.3"
*FormatVersion: "4.3"
*FileVersion: "1.0"
*LanguageVersion: English
*LanguageEncoding: ISOLatin1
*PCFileName: "REPORT.PPD"
*Manufacturer: "None"
*Product: "(Report)"
*ModelName: "Report"
*ShortNickName: "Report"
*NickName: "Report"
*PSVersion: "(3010.000) 0"
*LanguageLevel: "3"
*ColorDevice: False
*DefaultColorSpace: Gray
*FileSystem: False
*Throughput: "1"
*LandscapeOrientation: Plus90
*TTRasterizer: Type42
*OpenUI *PageSize: PickOne
*DefaultPageSize: A4
*PageSize A4/A4: "<</PageSize[595 842]>>setpagedevice"
*CloseUI: *PageSize
*DefaultImageableArea: A4
*ImageableArea A4: "0 0 595 842"
*DefaultPaperDimension: A4
*PaperDimension A4: "595 842"
EOF
lpadmin -p Report -E -v ipp://127.0.0.1:9/none -P "$ppd" 2>/dev/null
lpadmin -d Report
rm -f "$ppd"
