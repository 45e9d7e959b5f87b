/*
 * Part of the stand-ins in stubs/: turns the UTF-16 paths that the program hands the native
 * library and kernel32 into the UTF-8 paths that Linux opens.
 */
#include <stdint.h>
#include <stdlib.h>

/* Returns a malloc'ed UTF-8 copy of a NUL-ended UTF-16 string (each unit on its own). */
static char *utf16_to_utf8(const uint16_t *text)
{
	size_t length = 0, i, o = 0;
	char *utf8;

	while (text[length])
		length++;
	utf8 = malloc(length * 3 + 1);
	for (i = 0; i < length; i++) {
		uint16_t c = text[i];
		if (c < 0x80) {
			utf8[o++] = (char)c;
		} else if (c < 0x800) {
			utf8[o++] = (char)(0xC0 | (c >> 6));
			utf8[o++] = (char)(0x80 | (c & 0x3F));
		} else {
			utf8[o++] = (char)(0xE0 | (c >> 12));
			utf8[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
			utf8[o++] = (char)(0x80 | (c & 0x3F));
		}
	}
	utf8[o] = '\0';
	return utf8;
}
