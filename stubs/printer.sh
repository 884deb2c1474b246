#!/usr/bin/env bash
# Printer stand-in, not a printer: this machine has none, and Mono's printing throws
# InvalidPrinterException without one. This starts Debian's CUPS with a cups-pdf queue named PDF
# as the default printer, so that printing writes a PDF file: as root into /root/PDF (cups-pdf's
# ~/PDF of the user who prints). Run it as root; it installs cups and printer-driver-cups-pdf
# when they are missing. Where a default printer exists already, it does nothing.
set -euo pipefail
lpstat -d 2>/dev/null | grep -q "destination:" && exit 0
if ! command -v cupsd >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
	DEBIAN_FRONTEND=noninteractive apt-get install -y cups printer-driver-cups-pdf
fi
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 50); do
	lpstat -r 2>/dev/null | grep -q "is running" && break
	sleep 0.2
done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
