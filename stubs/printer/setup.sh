#!/bin/bash
# Stand-in for the Windows printer: a raw CUPS queue "PrintExt" (the default printer) whose
# backend keeps every job in a spool folder, plus its "winspool,Ne00:" value in the Devices key
# of Mono's registry for the user running this. Run as root; running it again is harmless.
set -e
spool=/var/spool/printext
here=$(dirname "$(readlink -f "$0")")
install -d -o lp -g lp -m 755 "$spool"
install -o root -g root -m 755 "$here/spool" /usr/lib/cups/backend/spool
lpstat -r 2>/dev/null | grep -q 'is running' || cupsd
for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q 'is running' && break; sleep 0.2; done
lpadmin -p PrintExt -E -v "spool:$spool" -m raw 2>/dev/null
lpadmin -d PrintExt
cupsenable PrintExt && cupsaccept PrintExt
${SUDO_USER:+sudo -u "$SUDO_USER"} csharp -e 'Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Devices").SetValue("PrintExt", "winspool,Ne00:");' >/dev/null
echo "$spool"
