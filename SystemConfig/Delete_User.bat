@echo off
rem Delete_User.bat user
rem Deletes the local user. No log file is given: SystemConfig logs the exit code.
net user %1 /delete
