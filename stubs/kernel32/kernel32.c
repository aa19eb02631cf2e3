/* 替身：Windows 的 kernel32 INI 读取接口（GetPrivateProfileString；写入无人调用）。Mono 下 DllImport("kernel32") 找不到库，
   由 DALMELIO.RegionService.exe.config 的 dllmap 映射到这里，真正读取 INI 文件（UTF-8）。 */
#include <stdio.h>
#include <string.h>

static void trim(char *s)
{
    char *p = s + strlen(s);
    while (p > s && (p[-1] == '\n' || p[-1] == '\r' || p[-1] == ' ' || p[-1] == '\t')) *--p = 0;
    p = s;
    while (*p == ' ' || *p == '\t') p++;
    memmove(s, p, strlen(p) + 1);
}

/* 在文件中找到 [section] 下 key 的值；找到返回 1 */
static int find(const char *section, const char *key, const char *file, char *value, int size)
{
    char line[4096], name[4096];
    int in = 0;
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        trim(line);
        if (line[0] == '[') {
            char *end = strchr(line, ']');
            if (end) *end = 0;
            in = strcasecmp(line + 1, section) == 0;
        } else if (in) {
            char *eq = strchr(line, '=');
            if (!eq) continue;
            *eq = 0;
            strcpy(name, line);
            trim(name);
            if (strcasecmp(name, key) == 0) {
                char *v = eq + 1;
                trim(v);
                snprintf(value, size, "%s", v);
                fclose(f);
                return 1;
            }
        }
    }
    fclose(f);
    return 0;
}

long GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *file)
{
    if (!find(section, key, file, ret, size)) snprintf(ret, size, "%s", def ? def : "");
    return (long)strlen(ret);
}
