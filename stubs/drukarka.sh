#!/bin/bash
# drukarka.sh - the stand-in for the Windows printer the program prints on (System.Drawing.Printing):
# Debian's CUPS with its PDF printer (packages cups and printer-driver-cups-pdf). It starts cupsd
# when it is not running, adds the queue "PDF" (cups-pdf) as the default printer and points
# cups-pdf's output at one fixed folder, whoever prints and whatever $HOME is (cups-pdf's own
# default, ${HOME}/PDF, is the printing user's home from /etc/passwd). Each job becomes
# <folder>/<title>-job_<N>.pdf (Mono's jobs come untitled: Untitled__cups-pdf_...-job_<N>.pdf);
# read it back with pdftotext (poppler-utils).
#
# Usage: stubs/drukarka.sh [FOLDER]   (default /var/spool/cups-pdf/drukarka)
# Prints the folder on stdout. Safe to run again: it only does what is missing. Needs root.
set -euo pipefail
out=${1:-/var/spool/cups-pdf/drukarka}
conf=/etc/cups/cups-pdf.conf

# cups-pdf reads its configuration for every job, so a running cupsd needs no restart
if ! grep -qx "Out $out" "$conf" || ! grep -qx "Label 2" "$conf"; then
	sed -i -e '/^Out /d' -e '/^Label /d' "$conf"
	printf 'Out %s\nLabel 2\n' "$out" >> "$conf"
fi
mkdir -p "$out"
chmod 1777 "$out"

if [ "$(lpstat -r 2>/dev/null)" != "scheduler is running" ]; then
	mkdir -p /run/cups
	cupsd
	for _ in $(seq 50); do [ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ] && break; sleep 0.1; done
fi
if ! lpstat -v PDF >/dev/null 2>&1; then
	lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
fi
[ "$(lpstat -d 2>/dev/null)" = "system default destination: PDF" ] || lpadmin -d PDF
echo "$out"
