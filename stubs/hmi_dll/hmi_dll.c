/*
 * Stand-in for the native panel library hmi_dll, which can't be had here. It exports only the
 * entry points that HMIAppLibrary calls (Cdecl): the page-script compiler's init and compile, and
 * the registration of the debug-output structure. Its "compiler" checks one real thing: that the
 * brackets (), [] and {} pair and nest. Built as libhmi_dll.so, which Mono loads for hmi_dll.dll.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct
{
    int line;
    const char *msg;
} _parser_res_t;

/* AtkDebug on the managed side: one pointer to a function taking a message. */
typedef struct
{
    void (*OutDebugInfo)(const char *msg);
} AtkDebug;

static char file_path[1024];
static char message[256];
static AtkDebug *debug_out;

int dll_c_compile_init(const char *filePath)
{
    snprintf(file_path, sizeof file_path, "%s", filePath ? filePath : "");
    return 0;
}

static char closer(char open)
{
    return open == '(' ? ')' : open == '[' ? ']' : '}';
}

_parser_res_t dll_c_compile(uint32_t page_id, const char *str)
{
    _parser_res_t res = { 0, NULL };
    size_t len = str ? strlen(str) : 0;
    char *opens = malloc(len + 1);
    int *lines = malloc((len + 1) * sizeof *lines);
    int depth = 0, line = 1;

    for (size_t i = 0; i < len && res.line == 0; i++)
    {
        char c = str[i];
        if (c == '\n')
            line++;
        else if (c == '(' || c == '[' || c == '{')
        {
            opens[depth] = c;
            lines[depth++] = line;
        }
        else if (c == ')' || c == ']' || c == '}')
        {
            if (depth > 0 && closer(opens[depth - 1]) == c)
            {
                depth--;
                continue;
            }
            res.line = line;
            if (depth == 0)
                snprintf(message, sizeof message, "page %u, line %d: unexpected '%c'", page_id, line, c);
            else
                snprintf(message, sizeof message, "page %u, line %d: '%c' does not close '%c' from line %d",
                         page_id, line, c, opens[depth - 1], lines[depth - 1]);
        }
    }
    if (res.line == 0 && depth > 0)
    {
        res.line = lines[depth - 1];
        snprintf(message, sizeof message, "page %u, line %d: '%c' is never closed", page_id, res.line, opens[depth - 1]);
    }
    free(opens);
    free(lines);

    if (res.line != 0)
    {
        res.msg = message;
        if (debug_out && debug_out->OutDebugInfo)
            debug_out->OutDebugInfo(message);
    }
    return res;
}

void dll_debug_log_out_register(void *debug)
{
    debug_out = debug;
}
