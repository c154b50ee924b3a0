# Builds both libraries and their tests into bin/ and runs the tests (see README.md).
# The resources ship for en-US, and Resource picks them by the current culture.
export LANG := en_US.UTF-8

PACKAGES = mono-devel mono-xbuild libgdiplus xvfb xauth nunit-console libnunit-cil-dev gcc make

.PHONY: deps build test example clean

deps:
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y $(PACKAGES)

build:
	xbuild /nologo /verbosity:minimal PelriLio.Common.sln
	gcc -shared -fPIC -O2 -Wall -o bin/libshell32stub.so stubs/shell32/shell32.c -lgdiplus
	cp stubs/shell32/PelriLio.Common.Utilities.dll.config bin/

test: build
	cd bin && xvfb-run -a nunit-console -nologo PelriLio.Common.Tests.dll

# Starts the example; without a display it runs on a virtual one (xvfb-run).
example: build
	cd bin && if [ -n "$$DISPLAY" ]; then mono Example.exe; else xvfb-run -a -s "-screen 0 1024x768x24" mono Example.exe; fi

clean:
	rm -rf bin */obj
