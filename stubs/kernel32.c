/*
 * Stand-in for the two kernel32.dll functions that JxlConvertDll imports, LoadLibrary and
 * FreeLibrary, for running under Mono off Windows; src/App.config maps kernel32.dll to it.
 */
#include <dlfcn.h>
#include "utf16.h"

/* Opens the library at the UTF-16 path with dlopen; NULL when it cannot. */
void *LoadLibrary(const uint16_t *path)
{
	char *utf8 = utf16_to_utf8(path);
	void *handle = dlopen(utf8, RTLD_NOW);

	free(utf8);
	return handle;
}

/* Closes a handle that LoadLibrary returned; nonzero on success. */
int FreeLibrary(void *module)
{
	return dlclose(module) == 0;
}
