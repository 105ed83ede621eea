/* Stand-in for Windows' Shlwapi.dll: AssocQueryString answers ASSOCSTR_EXECUTABLE from the
   freedesktop association data (mime.types, applications/<name>.desktop, PATH). */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

static const char *dirs[] = { "/usr/local/share/applications", "/usr/share/applications" };

/* Finds the MIME type of ext (without the dot) in /etc/mime.types. */
static int mime_of(const char *ext, char *mime, size_t n)
{
    char line[1024], *t, *sp;
    FILE *f = fopen("/etc/mime.types", "r");
    int found = 0;
    if (!f) return 0;
    while (!found && fgets(line, sizeof line, f))
    {
        if (line[0] == '#' || !(t = strtok_r(line, " \t\r\n", &sp))) continue;
        for (char *e; !found && (e = strtok_r(NULL, " \t\r\n", &sp)); )
            if (!strcasecmp(e, ext)) found = snprintf(mime, n, "%s", t) > 0;
    }
    fclose(f);
    return found;
}

/* Resolves the program of the Exec= line of a desktop entry listing mime to a full path. */
static int exec_of(const char *file, const char *mime, char *out, size_t n)
{
    char line[4096], exec[4096] = "", *w, *sp, *p;
    int listed = 0;
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f))
    {
        if (!strncmp(line, "MimeType=", 9) && !listed)
            for (w = strtok_r(line + 9, ";\r\n", &sp); w && !listed; w = strtok_r(NULL, ";\r\n", &sp))
                listed = !strcmp(w, mime);
        else if (!strncmp(line, "Exec=", 5) && !exec[0])
            snprintf(exec, sizeof exec, "%s", line + 5);
    }
    fclose(f);
    if (!listed) return 0;
    for (w = strtok_r(exec, " \t\r\n\"", &sp); w && (!strcmp(w, "env") || strchr(w, '=')); w = strtok_r(NULL, " \t\r\n\"", &sp));
    if (!w || w[0] == '%') return 0;
    if (strchr(w, '/')) return !access(w, X_OK) && snprintf(out, n, "%s", w) > 0;
    char path[4096], full[4096];
    snprintf(path, sizeof path, "%s", getenv("PATH") ? getenv("PATH") : "/usr/bin:/bin");
    for (p = strtok_r(path, ":", &sp); p; p = strtok_r(NULL, ":", &sp))
        if (snprintf(full, sizeof full, "%s/%s", p, w) > 0 && !access(full, X_OK))
            return snprintf(out, n, "%s", full) > 0;
    return 0;
}

/* Windows' contract: a null pszOut asks for the length with the NUL in *pcchOut (S_FALSE), a
   buffer that large is filled (S_OK); no association gives an error and leaves *pcchOut alone. */
unsigned int AssocQueryString(int flags, int str, const char *pszAssoc, const char *pszExtra, char *pszOut, unsigned int *pcchOut)
{
    char mime[256], exe[4096] = "", file[4096];
    const char *ext = pszAssoc ? strrchr(pszAssoc, '.') : NULL;
    struct dirent **list;
    (void)flags; (void)pszExtra;
    if (str != 2 || !pcchOut || !ext || strchr(ext, '/') || !mime_of(ext + 1, mime, sizeof mime))
        return 0x80070483;
    for (int d = 0; d < 2 && !exe[0]; d++)
    {
        int k = scandir(dirs[d], &list, NULL, alphasort);
        for (int i = 0; i < k; i++)
        {
            size_t l = strlen(list[i]->d_name);
            snprintf(file, sizeof file, "%s/%s", dirs[d], list[i]->d_name);
            if (!exe[0] && l > 8 && !strcmp(list[i]->d_name + l - 8, ".desktop"))
                exec_of(file, mime, exe, sizeof exe);
            free(list[i]);
        }
        if (k >= 0) free(list);
    }
    if (!exe[0]) return 0x80070483;
    unsigned int need = strlen(exe) + 1;
    if (!pszOut) { *pcchOut = need; return 1; }
    if (*pcchOut < need) { *pcchOut = need; return 0x80004003; }
    memcpy(pszOut, exe, need);
    *pcchOut = need;
    return 0;
}
