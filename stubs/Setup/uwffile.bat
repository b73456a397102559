#!/bin/sh
# Stand-in for Windows running the batch C:\Setup\<this name> (uwffile.bat, uwffilenew.bat and
# uwfoverlay.bat are links to this file). Mono starts /Setup/<name>, a link to this folder; the
# batch that the program wrote is the file of that literal name in the current folder, which is
# handed to the cmd.exe stand-in.
name=$(basename "$0")
state="${UWF_STATE:-uwf-state}"
mkdir -p "$state"
echo "$name $*" >> "$state/launched.log"
exec cmd.exe /C "C:\\Setup\\$name"
