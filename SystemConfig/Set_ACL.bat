@echo off
rem Set_ACL.bat account folder logfile [webroot]
rem Gives the account change rights (C) on the folder and, when one is given, on the web root,
rem through Set_ACL2.bat, which appends what it did to the log file.
call "%~dp0Set_ACL2.bat" %2 %1 C %3
if errorlevel 1 exit /b %errorlevel%
if "%~4"=="" exit /b 0
call "%~dp0Set_ACL2.bat" %4 %1 C %3
exit /b %errorlevel%
