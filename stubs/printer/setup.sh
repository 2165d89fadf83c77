#!/usr/bin/env bash
# The printer stand-in: Mono prints and previews only through an installed printer. Starts CUPS
# when it is not running and, when there is no default printer, adds a cups-pdf queue "PDF" (from
# Debian's cups-pdf) and makes it the default.
lpstat -r | grep -q "is running" || { cupsd; sleep 1; }
if ! lpstat -d | grep -q "system default destination:"; then
  lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
  lpadmin -d PDF
fi
