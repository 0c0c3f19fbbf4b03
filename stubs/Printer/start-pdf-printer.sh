#!/usr/bin/env bash
# Stands in for a printer: Debian's CUPS with its PDF printer (printer-driver-cups-pdf, which writes
# each job as a PDF to ~/PDF of the user who printed). Starts cupsd where it is not running and, where
# no default printer is set up, adds the PDF printer "PDF" as the default. Used by test.sh and start.sh.
command -v cupsd > /dev/null || exit 0
lpstat -r 2>/dev/null | grep -q 'is running' || cupsd
for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q 'is running' && break; sleep 0.2; done
if ! lpstat -d 2>/dev/null | grep -q 'destination:'; then
    lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E 2>/dev/null && lpadmin -d PDF
fi
