#!/usr/bin/env bash
# Builds the stand-ins in stubs/ into stubs/bin: the native kernel32 and user32 libraries that Mono
# loads in place of Windows' (the tests copy them beside the program), and the web service.
set -e
cd "$(dirname "$0")"
mkdir -p bin
gcc -Wall -shared -fPIC -O2 -o bin/libkernel32.so native/kernel32.c
gcc -Wall -shared -fPIC -O2 -o bin/libuser32.so native/user32.c
# Windows' names ignore case, Linux's don't: the code asks for both user32.dll and User32.dll.
cp bin/libuser32.so bin/libUser32.so
dotnet build WebService/SucaiStub.csproj -nologo -v q -o bin/web
