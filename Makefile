# make test: baut den Manager, die Tests und den Server-Stand-in und führt die Tests unter Xvfb aus.
# make run:  baut alles, legt bin/server/ aus stubs/wic_ds/ an und startet den Manager.
XBUILD = xbuild /nologo /verbosity:quiet

SERVER = bin/server/wic_ds.exe bin/server/wic_ds.ini bin/server/mapcycle.txt

.PHONY: build test run

build:
	$(XBUILD) WICDS-Manager.csproj

bin/server/wic_ds.exe: stubs/wic_ds/wic_ds.c
	mkdir -p bin/server
	gcc -o $@ $<

bin/server/%: stubs/wic_ds/%
	mkdir -p bin/server
	cp $< $@

test: build bin/server/wic_ds.exe
	$(XBUILD) tests/WICDS-Manager.Tests.csproj
	xvfb-run -a nunit-console -nologo -noshadow -xml=bin/TestResult.xml bin/tests/WICDS-Manager.Tests.dll

run: build $(SERVER)
	mono bin/WICDS-Manager.exe
