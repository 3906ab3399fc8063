/*
 * Stand-in for wic_ds.exe, the World in Conflict dedicated server, which can't be had here.
 * It is no game server: once started it says that it runs and from which folder, then waits
 * until it is killed, so that "Server starten" and "Server stoppen" of the manager have a
 * process named wic_ds to start and to end. The Makefile builds it as bin/server/wic_ds.exe.
 */
#include <libgen.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

int main(int argc, char *argv[])
{
	char pfad[4096];

	strncpy(pfad, argv[0], sizeof pfad - 1);
	pfad[sizeof pfad - 1] = '\0';
	printf("wic_ds stand-in running in %s\n", dirname(pfad));
	fflush(stdout);
	for (;;)
		pause();
}
