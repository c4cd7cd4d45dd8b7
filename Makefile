# Builds the program, the Windows host's stand-ins and the tests; "make run" starts the program
# under Mono with the working directory stubs/bin, as the suite's "bin" folder.
STUBS := $(CURDIR)/stubs
EXE := $(CURDIR)/src/bin/Debug/net48/DEVS_Main_Window.exe
export MONO_IOMAP := all
export PATH := $(STUBS):$(PATH)
export LD_LIBRARY_PATH := $(STUBS)

.PHONY: all build run test clean

all: build

build: $(STUBS)/libkernel32.so $(STUBS)/system/system.dll
	ln -sf "$$(command -v g++)" 'stubs/bin/C:\MinGW\bin\g++.exe'
	dotnet build src

$(STUBS)/libkernel32.so: stubs/kernel32.c
	gcc -Wall -shared -fPIC -o $@ $<

$(STUBS)/system/system.dll: stubs/engine/system.cpp stubs/inc/*.h
	mkdir -p stubs/system
	g++ -std=c++11 -Wall -c -Istubs/inc stubs/engine/system.cpp -o stubs/engine/system.o
	rm -f $@ && ar rcs $@ stubs/engine/system.o

run: build
	cd stubs/bin && mono $(EXE)

test: build
	xvfb-run -a dotnet test tests

clean:
	rm -rf src/bin src/obj tests/bin tests/obj stubs/libkernel32.so stubs/system/system.dll stubs/engine/system.o
