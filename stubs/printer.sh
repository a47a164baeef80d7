#!/bin/sh
# Printer on this machine: starts cupsd if it is not running and, where no printer exists, adds
# the cups-pdf printer as the default. Printed pages land as PDF files in ~/PDF.
pgrep -x cupsd >/dev/null || cupsd </dev/null >/dev/null 2>&1
for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
if ! lpstat -v 2>/dev/null | grep -q .; then
    lpadmin -p PDF -E -v cups-pdf:/ -m "$(lpinfo -m | grep -i cups-pdf | head -n 1 | cut -d' ' -f1)"
    lpadmin -d PDF
fi
