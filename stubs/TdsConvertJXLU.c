/*
 * Stand-in for the vendor's converter library TdsConvertJXLU.dll, whose job and raw formats are
 * closed. It reads a job or raw file as plain text, one point a line,
 * "name,north,east,elevation[,code]", and writes the points to a JXL file. It exports the six
 * functions that JxlConvertDll imports; strings cross as UTF-16.
 */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include "utf16.h"

/* enumJxlconverterFileType, enumJXLConversionError and enumJXLConversionState of the program */
enum { jftUnknownFile, jftJobFile, jftRawFile };
enum { JXLConversionSucceed, JXLConversionFail, JXLConversionFileEmpty, JXLConversionFileNotExist,
	JXLConversionFileReadingError, JXLConversionFileWritingError, JXLConversionFileCreationError };
enum { JXLConversionStart, JXLConversionRunning, JXLConversionEnd };

typedef int (*ConversionCallback)(int state, int progress, const uint16_t *message);

static int lastError = JXLConversionSucceed;

/* Returns a malloc'ed UTF-16 copy of UTF-8 text, ended by two NULs. */
static uint16_t *utf8_to_utf16(const char *text)
{
	const unsigned char *s = (const unsigned char *)text;
	uint16_t *utf16 = malloc((strlen(text) + 2) * sizeof(uint16_t)), *o = utf16;

	while (*s) {
		uint32_t c = *s++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		c &= more ? 0x3F >> more : 0x7F;
		for (; more && (*s & 0xC0) == 0x80; more--)
			c = (c << 6) | (*s++ & 0x3F);
		if (c >= 0x10000) {
			*o++ = (uint16_t)(0xD800 + ((c - 0x10000) >> 10));
			c = 0xDC00 + (c & 0x3FF);
		}
		*o++ = (uint16_t)c;
	}
	o[0] = o[1] = 0;
	return utf16;
}

/* Hands a message to the callback as a double-null UTF-16 list; returns its answer. */
static int report(ConversionCallback callback, int state, int progress, const char *message)
{
	uint16_t *utf16 = utf8_to_utf16(message);
	int answer = callback(state, progress, utf16);

	free(utf16);
	return answer;
}

/* Writes text with the XML special characters escaped. */
static void write_escaped(FILE *out, const char *text)
{
	for (; *text; text++) {
		switch (*text) {
		case '<': fputs("&lt;", out); break;
		case '>': fputs("&gt;", out); break;
		case '&': fputs("&amp;", out); break;
		case '"': fputs("&quot;", out); break;
		default: fputc(*text, out);
		}
	}
}

/* Cuts off the blanks around text in place. */
static char *trim(char *text)
{
	char *end = text + strlen(text);

	while (*text == ' ' || *text == '\t')
		text++;
	while (end > text && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\r' || end[-1] == '\n'))
		*--end = '\0';
	return text;
}

/* Splits a "name,north,east,elevation[,code]" line into fields; nonzero when it is a point. */
static int parse_point(char *line, char *fields[5])
{
	int count = 0, i;
	char *end;

	fields[4] = "";
	for (char *field = strtok(line, ","); field; field = strtok(NULL, ",")) {
		if (count == 5)
			return 0;
		fields[count++] = trim(field);
	}
	if (count < 4 || !*fields[0])
		return 0;
	for (i = 1; i < 4; i++) {
		strtod(fields[i], &end);
		if (end == fields[i] || *end)
			return 0;
	}
	return 1;
}

/* Converts the files into one JXL named jxl; see cTdsConvertJobToJXL. */
static int convert(const char **paths, int count, const uint16_t *jxl, uint16_t **filesCreated,
	uint16_t ***errorList, ConversionCallback callback)
{
	char *jxlPath = utf16_to_utf8(jxl), *line = NULL, *fields[5], *name;
	size_t capacity = 0, errors = 0, jxlLength = 0;
	long total = 0, done = 0;
	int points = 0, percent = 0, i, lineNumber;
	FILE *in, *out;

	*filesCreated = NULL;
	*errorList = NULL;
	lastError = JXLConversionSucceed;
	for (i = 0; i < count; i++) {
		if (!(in = fopen(paths[i], "r")))
			lastError = JXLConversionFileNotExist;
		else {
			fseek(in, 0, SEEK_END);
			total += ftell(in);
			fclose(in);
		}
	}
	if (lastError == JXLConversionSucceed && !(out = fopen(jxlPath, "w")))
		lastError = JXLConversionFileCreationError;
	if (lastError != JXLConversionSucceed) {
		free(jxlPath);
		return 0;
	}

	/* the job's name is the first input's file name without its extension */
	name = strdup(strrchr(paths[0], '/') ? strrchr(paths[0], '/') + 1 : paths[0]);
	if (strrchr(name, '.'))
		*strrchr(name, '.') = '\0';
	fputs("<JOBFile jobName=\"", out);
	write_escaped(out, name);
	free(name);
	fputs("\"><Reductions>", out);
	if (!report(callback, JXLConversionStart, 0, "Conversion started"))
		lastError = JXLConversionFail;
	for (i = 0; i < count && lastError == JXLConversionSucceed; i++) {
		in = fopen(paths[i], "r");
		for (lineNumber = 1; lastError == JXLConversionSucceed && getline(&line, &capacity, in) > 0; lineNumber++) {
			done += strlen(line);
			if (*trim(line)) {
				char *copy = strdup(line);
				if (parse_point(line, fields)) {
					fputs("<Point><Name>", out);
					write_escaped(out, fields[0]);
					fputs("</Name><Code>", out);
					write_escaped(out, fields[4]);
					fprintf(out, "</Code><Grid><North>%s</North><East>%s</East><Elevation>%s</Elevation></Grid></Point>",
						fields[1], fields[2], fields[3]);
					points++;
				} else {
					char *entry = malloc(strlen(copy) + 32);
					sprintf(entry, "line %d: %s", lineNumber, copy);
					*errorList = realloc(*errorList, (errors + 2) * sizeof(uint16_t *));
					(*errorList)[errors++] = utf8_to_utf16(entry);
					(*errorList)[errors] = NULL;
					free(entry);
				}
				free(copy);
			}
			/* the callback hears of each line that moves the percentage */
			if (total && done * 100 / total != percent) {
				percent = (int)(done * 100 / total);
				if (!report(callback, JXLConversionRunning, percent, ""))
					lastError = JXLConversionFail;
			}
		}
		fclose(in);
	}
	fputs("</Reductions></JOBFile>", out);
	fclose(out);
	free(line);

	if (lastError == JXLConversionSucceed && points == 0)
		lastError = JXLConversionFileEmpty;
	if (lastError != JXLConversionSucceed) {
		remove(jxlPath);
		free(jxlPath);
		return 0;
	}
	free(jxlPath);
	while (jxl[jxlLength])
		jxlLength++;
	*filesCreated = calloc(jxlLength + 2, sizeof(uint16_t));
	memcpy(*filesCreated, jxl, jxlLength * sizeof(uint16_t));
	report(callback, JXLConversionEnd, 100, "Conversion finished");
	return 1;
}

/* 1 (jftJobFile) for an existing *.job, 2 (jftRawFile) for an existing *.raw, else 0. */
int cTdsGetJxlConverterFileType(const uint16_t *fileName)
{
	char *path = utf16_to_utf8(fileName);
	size_t length = strlen(path);
	int type = jftUnknownFile;

	lastError = access(path, F_OK) ? JXLConversionFileNotExist : JXLConversionSucceed;
	if (lastError == JXLConversionSucceed && length > 4)
		type = !strcasecmp(path + length - 4, ".job") ? jftJobFile
			: !strcasecmp(path + length - 4, ".raw") ? jftRawFile : jftUnknownFile;
	free(path);
	return type;
}

/* The error of the last call; JXLConversionSucceed after a success. */
int cTdsGetConvertJXLError(void)
{
	return lastError;
}

/* Converts a job file into the JXL jxlFileName. */
int cTdsConvertJobToJXL(const uint16_t *jobFileName, const uint16_t *jxlFileName,
	uint16_t **filesCreated, uint16_t ***errorList, ConversionCallback callback)
{
	char *path = utf16_to_utf8(jobFileName);
	int result = convert((const char **)&path, 1, jxlFileName, filesCreated, errorList, callback);

	free(path);
	return result;
}

/* Converts a raw file into the JXL jxlFileName. */
int cTdsConvertRawToJXL(const uint16_t *rawFileName, const uint16_t *jxlFileName,
	uint16_t **filesCreated, uint16_t ***errorList, ConversionCallback callback)
{
	return cTdsConvertJobToJXL(rawFileName, jxlFileName, filesCreated, errorList, callback);
}

/* Converts a job file and then the .raw file of the same name beside it into one JXL. */
int cTdsConvertJobRawToJXL(const uint16_t *jobFileName, const uint16_t *jxlFileName,
	uint16_t **filesCreated, uint16_t ***errorList, ConversionCallback callback)
{
	char *paths[2] = { utf16_to_utf8(jobFileName), NULL };
	char *extension = strrchr(paths[0], '.');
	int result;

	paths[1] = malloc(strlen(paths[0]) + 5);
	strcpy(paths[1], paths[0]);
	strcpy(paths[1] + (extension && !strchr(extension, '/') ? extension - paths[0] : strlen(paths[0])), ".raw");
	result = convert((const char **)paths, 2, jxlFileName, filesCreated, errorList, callback);
	free(paths[0]);
	free(paths[1]);
	return result;
}

/* Frees the lists that a conversion call returned. */
void cTdsFreeAfterFileConvertJXL(uint16_t *filesCreated, uint16_t **errorList)
{
	for (size_t i = 0; errorList && errorList[i]; i++)
		free(errorList[i]);
	free(errorList);
	free(filesCreated);
}
