@echo off
rem Set_ACL2.bat folder account right logfile
rem Adds the cacls right (R read, W write, C change, F full control) for the account on the
rem folder and everything in it, keeping the other entries, and appends what it did to the log file.
echo %date% %time% Set_ACL2: %~2 gets right %3 on %1 >> "%~4"
cacls "%~1" /E /T /G "%~2":%3 >> "%~4" 2>&1
set rc=%errorlevel%
echo %date% %time% Set_ACL2: exit code %rc% >> "%~4"
exit /b %rc%
