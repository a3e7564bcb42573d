/*
 * Stand-in for kernel32.dll's GetPrivateProfileString, which Mono does not map off Windows.
 * Built into libkernel32.so beside the exe; app.config maps the call to it. It reads the
 * ini file as Windows does for Program's call: section and key matched without regard to
 * case, the value trimmed, the default when absent, at most nSize-1 characters copied.
 */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
	char *end;
	while (isspace((unsigned char)*s))
		s++;
	end = s + strlen(s);
	while (end > s && isspace((unsigned char)end[-1]))
		*--end = '\0';
	return s;
}

int GetPrivateProfileString(const char *section, const char *key, const char *defaultValue,
	char *returned, int size, const char *fileName)
{
	char path[4096], line[4096], *p, *mark;
	const char *value = defaultValue ? defaultValue : "";
	int inSection = 0, length = 0;
	FILE *file;

	/* Program joins the path with '\'. */
	snprintf(path, sizeof path, "%s", fileName);
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	file = fopen(path, "r");
	while (file && fgets(line, sizeof line, file)) {
		p = trim(line);
		if (*p == '[') {
			if ((mark = strchr(p, ']')) != NULL)
				*mark = '\0';
			inSection = strcasecmp(trim(p + 1), section) == 0;
		} else if (inSection && (mark = strchr(p, '=')) != NULL) {
			*mark = '\0';
			if (strcasecmp(trim(p), key) == 0) {
				value = trim(mark + 1);
				break;
			}
		}
	}
	if (size > 0) {
		length = (int)strlen(value);
		if (length > size - 1)
			length = size - 1;
		memcpy(returned, value, length);
		returned[length] = '\0';
	}
	if (file)
		fclose(file);
	return length;
}
