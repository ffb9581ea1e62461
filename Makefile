DB = src/App_Data/site.db

build: src/bin/Project1.dll $(DB)

src/bin/Project1.dll: $(wildcard src/*/*.cs stubs/*.cs)
	mkdir -p src/bin
	mcs -t:library -r:System.Web,System.Data,System.Configuration,Mono.Data.Sqlite -recurse:'src/*.cs' stubs/*.cs -out:$@

$(DB):
	mkdir -p src/App_Data
	sqlite3 $@ < schema.sql

start: build
	fastcgi-mono-server4 --applications=/:$(CURDIR)/src --socket=tcp:127.0.0.1:9000 & nginx -p $(CURDIR)/ -c nginx.conf
