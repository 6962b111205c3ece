@echo off
rem Create_User.bat user password drive logfile profilesfolder
rem Creates the local user with the given password and its folder in the profiles folder
rem (on the given drive) as home folder, and appends what it did to the log file.
rem The password is never written to the log.
echo %date% %time% Create_User: create local user %1 >> "%~4"
%3
cd "%~5"
net user %1 %2 /add /homedir:"%cd%\%1" >> "%~4" 2>&1
set rc=%errorlevel%
echo %date% %time% Create_User: user %1, home folder %cd%\%1, exit code %rc% >> "%~4"
exit /b %rc%
