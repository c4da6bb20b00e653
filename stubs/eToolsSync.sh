#!/usr/bin/env bash
# Stand-in for the eTools sync program that SyncUtilityManager starts (the setting eToolsUtilPath,
# which setup.sh points at this script): it appends its arguments, as one line, to eToolsSync.log
# beside itself.
printf '%s\n' "$*" >> "$(dirname "$0")/eToolsSync.log"
