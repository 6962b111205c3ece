@echo off
rem PasswordNoChg.bat logfile
rem The local user Simpati (the name DeleteSimpatiUser and WritingRightsSimpatiAndSimpatiWeb use)
rem may no longer change its password. Appends what it did to the log file.
echo %date% %time% PasswordNoChg: user Simpati may not change its password >> "%~1"
net user Simpati /passwordchg:no >> "%~1" 2>&1
set rc=%errorlevel%
echo %date% %time% PasswordNoChg: exit code %rc% >> "%~1"
exit /b %rc%
