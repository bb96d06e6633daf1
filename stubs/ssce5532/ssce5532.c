/* A stand-in for the native spelling engine ssce5532 (its SSCE_* functions that
   src/Sentry/SpellingCheckerEngine.cs declares), written from the callers in src/SpellingForm.cs:
   only the functions they reach. The words are checked and suggested by hunspell, with the
   hunspell dictionaries (.aff/.dic pairs) found in the main lexicon folder; user lexicons are
   text files of "word<TAB>action[<TAB>other word]" lines after a "#LID language" line.
   There is no key: SSCE_SetKey accepts any value. Built by the Makefile beside it into
   libssce5532.so, which the exe's .config maps ssce5532.dll to. Strings are UTF-8, as Mono
   marshals them; the cursor of SSCE_CheckString counts characters, as the caller's does. */
#include <ctype.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <hunspell.h>

#define MAX_WORD_SZ 81
#define MAX_LEX 32
#define ANY_LANG (('x' << 8) | 'x')
#define BAD_LEXICON_ID_ERR (-7)
#define FILE_OPEN_ERR (-24)
#define AUTO_CHANGE_WORD_RSLT 2
#define CONDITIONALLY_CHANGE_WORD_RSLT 4
#define MISSPELLED_WORD_RSLT 1
#define END_OF_BLOCK_RSLT 64
#define DOUBLED_WORD_RSLT 128

#define IGNORE_CAPPED_WORD 0x0001
#define IGNORE_MIXED_CASE 0x0002
#define IGNORE_MIXED_DIGITS 0x0004
#define IGNORE_ALL_CAPS_WORD 0x0008
#define REPORT_DOUBLED_WORD 0x0100
#define CASE_SENSITIVE 0x0200
#define IGNORE_DOMAIN_NAME 0x40000

typedef struct { char *word; char action; char *other; } Entry;
typedef struct
{
    int used, main;
    char file[1024];
    short lang;
    Hunhandle *hun;
    Entry *entries;
    int count;
} Lexicon;

/* Slot 0 is the temporary lexicon (file name ""), which "Ignore All" fills. */
static Lexicon lexicons[MAX_LEX] = { { 1, 0, "", ANY_LANG, NULL, NULL, 0 } };
static char mainLexPath[1024], mainLexFiles[4096], selUserLexFile[1024];
static int mainDirty = 1;
static unsigned int options = 0x0080; /* REPORT_SPELLING */

static void copyOut(char *dst, int size, const char *src)
{
    if (dst == NULL || size <= 0) return;
    if (src == NULL) src = "";
    strncpy(dst, src, size - 1);
    dst[size - 1] = 0;
}

/* The caller builds paths with backslashes; they are turned into slashes here. */
static void normPath(char *dst, const char *src, size_t size)
{
    size_t i;
    if (src == NULL) src = "";
    for (i = 0; src[i] && i < size - 1; i++) dst[i] = src[i] == '\\' ? '/' : src[i];
    dst[i] = 0;
}

static Entry *findEntry(Lexicon *lex, const char *word, int caseSensitive)
{
    for (int i = 0; i < lex->count; i++)
        if ((caseSensitive ? strcmp : strcasecmp)(lex->entries[i].word, word) == 0) return &lex->entries[i];
    return NULL;
}

static void addEntry(Lexicon *lex, const char *word, char action, const char *other)
{
    Entry *e = findEntry(lex, word, 1);
    if (e == NULL)
    {
        lex->entries = realloc(lex->entries, (lex->count + 1) * sizeof(Entry));
        e = &lex->entries[lex->count++];
        e->word = strdup(word);
        e->other = NULL;
    }
    free(e->other);
    e->action = action;
    e->other = strdup(other ? other : "");
}

static int writeLex(Lexicon *lex)
{
    if (lex->file[0] == 0 || lex->hun != NULL) return 0;
    FILE *f = fopen(lex->file, "w");
    if (f == NULL) return FILE_OPEN_ERR;
    fprintf(f, "#LID %d\n", lex->lang);
    for (int i = 0; i < lex->count; i++)
    {
        Entry *e = &lex->entries[i];
        if (e->other[0]) fprintf(f, "%s\t%c\t%s\n", e->word, e->action, e->other);
        else fprintf(f, "%s\t%c\n", e->word, e->action);
    }
    fclose(f);
    return 0;
}

static void closeLex(Lexicon *lex)
{
    for (int i = 0; i < lex->count; i++) { free(lex->entries[i].word); free(lex->entries[i].other); }
    free(lex->entries);
    if (lex->hun) Hunspell_destroy(lex->hun);
    memset(lex, 0, sizeof(Lexicon));
}

static short findLex(const char *file)
{
    char path[1024];
    normPath(path, file, sizeof(path));
    for (short i = 0; i < MAX_LEX; i++)
        if (lexicons[i].used && strcmp(lexicons[i].file, path) == 0) return i;
    return BAD_LEXICON_ID_ERR;
}

static short newLex(const char *file, int isMain)
{
    for (short i = 1; i < MAX_LEX; i++)
        if (!lexicons[i].used)
        {
            lexicons[i].used = 1;
            lexicons[i].main = isMain;
            lexicons[i].lang = ANY_LANG;
            normPath(lexicons[i].file, file, sizeof(lexicons[i].file));
            return i;
        }
    return BAD_LEXICON_ID_ERR;
}

/* Opens a text lexicon file; a .dic with its .aff beside it is opened with hunspell. */
static short openLex(const char *file, int isMain)
{
    short id = findLex(file);
    if (id >= 0) return id;
    id = newLex(file, isMain);
    if (id < 0) return id;
    Lexicon *lex = &lexicons[id];
    size_t n = strlen(lex->file);
    if (n > 4 && strcmp(lex->file + n - 4, ".dic") == 0)
    {
        char aff[1024];
        snprintf(aff, sizeof(aff), "%.*s.aff", (int)(n - 4), lex->file);
        lex->hun = Hunspell_create(aff, lex->file);
        return id;
    }
    FILE *f = fopen(lex->file, "r");
    if (f == NULL) { closeLex(lex); return FILE_OPEN_ERR; }
    char line[1024];
    while (fgets(line, sizeof(line), f))
    {
        line[strcspn(line, "\r\n")] = 0;
        if (strncmp(line, "#LID ", 5) == 0) { lex->lang = (short)atoi(line + 5); continue; }
        if (line[0] == 0) continue;
        char *tab = strchr(line, '\t'), action = 'i', *other = "";
        if (tab != NULL)
        {
            *tab = 0;
            if (tab[1]) action = tab[1];
            if (tab[1] && tab[2] == '\t') other = tab + 3;
        }
        addEntry(lex, line, action, other);
    }
    fclose(f);
    return id;
}

/* The main lexicons: the listed files (.clx compressed files are not readable here and are
   skipped) and every hunspell dictionary in the main lexicon folder. */
static void openMainLexicons(void)
{
    char list[4096], path[1024];
    for (int i = 1; i < MAX_LEX; i++)
        if (lexicons[i].used && lexicons[i].main) closeLex(&lexicons[i]);
    strcpy(list, mainLexFiles);
    for (char *f = strtok(list, ","); f != NULL; f = strtok(NULL, ","))
    {
        size_t n = strlen(f);
        if (n > 4 && strcasecmp(f + n - 4, ".clx") == 0) continue;
        if (strchr(f, '/') || strchr(f, '\\')) openLex(f, 1);
        else { snprintf(path, sizeof(path), "%s/%s", mainLexPath, f); openLex(path, 1); }
    }
    DIR *dir = opendir(mainLexPath);
    if (dir != NULL)
    {
        struct dirent *d;
        while ((d = readdir(dir)) != NULL)
        {
            size_t n = strlen(d->d_name);
            if (n > 4 && strcmp(d->d_name + n - 4, ".dic") == 0)
            {
                snprintf(path, sizeof(path), "%s/%s", mainLexPath, d->d_name);
                openLex(path, 1);
            }
        }
        closedir(dir);
    }
    mainDirty = 0;
}

short SSCE_SetKey(int key) { return 0; }

short SSCE_SetMainLexPath(const char *path)
{
    normPath(mainLexPath, path, sizeof(mainLexPath));
    mainDirty = 1;
    return 0;
}

short SSCE_SetMainLexFiles(const char *fileList)
{
    copyOut(mainLexFiles, sizeof(mainLexFiles), fileList);
    mainDirty = 1;
    return 0;
}

short SSCE_GetSid(void)
{
    if (mainDirty) openMainLexicons();
    return 1;
}

unsigned int SSCE_SetOption(short sid, unsigned int option, unsigned int value)
{
    unsigned int old = (options & option) ? 1 : 0;
    options = value ? (options | option) : (options & ~option);
    return old;
}

short SSCE_GetMinSuggestDepth(void) { return 50; }

short SSCE_GetLexId(const char *lexFileName) { return findLex(lexFileName); }

short SSCE_CreateLex(short sid, const char *fileName, short lang)
{
    short id = findLex(fileName);
    if (id < 0) id = newLex(fileName, 0);
    if (id < 0) return id;
    lexicons[id].lang = lang;
    short rc = (short)writeLex(&lexicons[id]);
    return rc < 0 ? rc : id;
}

/* The user lexicons are the listed files; those opened before and not listed are closed. */
short SSCE_SetUserLexFiles(const char *fileList)
{
    char list[4096];
    int keep[MAX_LEX] = { 0 };
    copyOut(list, sizeof(list), fileList);
    for (char *f = strtok(list, ","); f != NULL; f = strtok(NULL, ","))
    {
        short id = openLex(f, 0);
        if (id >= 0) keep[id] = 1;
    }
    for (int i = 1; i < MAX_LEX; i++)
        if (lexicons[i].used && !lexicons[i].main && !keep[i]) closeLex(&lexicons[i]);
    return 0;
}

short SSCE_SetSelUserLexFile(const char *fileName)
{
    normPath(selUserLexFile, fileName, sizeof(selUserLexFile));
    return 0;
}

void SSCE_GetSelUserLexFile(char *fileName, unsigned short size) { copyOut(fileName, size, selUserLexFile); }

short SSCE_AddToLex(short sid, short lexId, const char *word, short action, const char *otherWord)
{
    if (lexId < 0 || lexId >= MAX_LEX || !lexicons[lexId].used || lexicons[lexId].hun) return BAD_LEXICON_ID_ERR;
    if (word == NULL || word[0] == 0) return -19; /* INVALID_WORD_ERR */
    addEntry(&lexicons[lexId], word, (char)action, otherWord);
    return (short)writeLex(&lexicons[lexId]);
}

short SSCE_DelFromLex(short sid, short lexId, const char *word)
{
    if (lexId < 0 || lexId >= MAX_LEX || !lexicons[lexId].used) return BAD_LEXICON_ID_ERR;
    Lexicon *lex = &lexicons[lexId];
    Entry *e = word ? findEntry(lex, word, 1) : NULL;
    if (e == NULL) return -3; /* WORD_NOT_FOUND_ERR */
    free(e->word);
    free(e->other);
    *e = lex->entries[--lex->count];
    return (short)writeLex(lex);
}

/* The size is what SSCE_GetLex writes: each "word<TAB>action[<TAB>other]" and its zero. */
short SSCE_GetLexInfo(short sid, short lexId, int *size, short *format, short *lang)
{
    *size = 0; *format = 1; *lang = ANY_LANG;
    if (lexId < 0 || lexId >= MAX_LEX || !lexicons[lexId].used) return BAD_LEXICON_ID_ERR;
    Lexicon *lex = &lexicons[lexId];
    for (int i = 0; i < lex->count; i++)
        *size += (int)(strlen(lex->entries[i].word) + 3 + (lex->entries[i].other[0] ? strlen(lex->entries[i].other) + 1 : 0));
    *lang = lex->lang;
    return 0;
}

int SSCE_GetLex(short sid, short lexId, char *buffer, int size)
{
    if (lexId < 0 || lexId >= MAX_LEX || !lexicons[lexId].used) return BAD_LEXICON_ID_ERR;
    Lexicon *lex = &lexicons[lexId];
    int pos = 0;
    for (int i = 0; i < lex->count; i++)
    {
        Entry *e = &lex->entries[i];
        int n = e->other[0] ? snprintf(NULL, 0, "%s\t%c\t%s", e->word, e->action, e->other) : snprintf(NULL, 0, "%s\t%c", e->word, e->action);
        if (pos + n + 2 > size) break;
        if (e->other[0]) sprintf(buffer + pos, "%s\t%c\t%s", e->word, e->action, e->other);
        else sprintf(buffer + pos, "%s\t%c", e->word, e->action);
        pos += n + 1;
    }
    if (pos < size) buffer[pos] = 0;
    return pos;
}

static int isWordByte(unsigned char c) { return isalnum(c) || c >= 0x80; }

/* The lexicon entry for a word (user and temporary lexicons, then text main lexicons), or 'h'
   when a hunspell dictionary knows it, or 0. */
static char lookUp(const char *word, char *other, short otherSz)
{
    int cs = (options & CASE_SENSITIVE) != 0;
    for (int pass = 0; pass < 2; pass++)
        for (int i = 0; i < MAX_LEX; i++)
        {
            Lexicon *lex = &lexicons[i];
            if (!lex->used || lex->hun || lex->main != pass) continue;
            Entry *e = findEntry(lex, word, cs);
            if (e != NULL) { copyOut(other, otherSz, e->other); return e->action; }
        }
    char capped[MAX_WORD_SZ];
    copyOut(capped, sizeof(capped), word);
    capped[0] = (char)toupper((unsigned char)capped[0]);
    for (int i = 0; i < MAX_LEX; i++)
        if (lexicons[i].used && lexicons[i].hun &&
            (Hunspell_spell(lexicons[i].hun, word) || (!cs && Hunspell_spell(lexicons[i].hun, capped)))) return 'h';
    return 0;
}

static int charIndex(const char *s, int bytes)
{
    int n = 0;
    for (int i = 0; i < bytes; i++) if (((unsigned char)s[i] & 0xC0) != 0x80) n++;
    return n;
}

short SSCE_CheckString(short sid, const char *str, int *cursor, char *errWord, short errWordSz, char *otherWord, short otherWordSz)
{
    int pos = 0, chars = 0;
    char prev[MAX_WORD_SZ] = "", word[MAX_WORD_SZ];
    copyOut(errWord, errWordSz, "");
    copyOut(otherWord, otherWordSz, "");
    if (str == NULL) str = "";
    while (str[pos] && chars < *cursor) { if (((unsigned char)str[++pos] & 0xC0) != 0x80) chars++; }
    while (str[pos])
    {
        if (!isWordByte((unsigned char)str[pos]))
        {
            if (!isspace((unsigned char)str[pos])) prev[0] = 0; /* only words parted by spaces are doubled */
            pos++;
            continue;
        }
        int start = pos, letters = 0, digits = 0, upper = 0, dots = 0;
        while (str[pos] && (isWordByte((unsigned char)str[pos]) ||
               ((str[pos] == '\'' || (str[pos] == '.' && (options & IGNORE_DOMAIN_NAME))) && isWordByte((unsigned char)str[pos + 1]) && pos > start)))
        {
            unsigned char c = (unsigned char)str[pos++];
            if (c == '.') dots++;
            else if (isdigit(c)) digits++;
            else { letters++; if (isupper(c)) upper++; }
        }
        int len = pos - start < MAX_WORD_SZ - 1 ? pos - start : MAX_WORD_SZ - 1;
        memcpy(word, str + start, len);
        word[len] = 0;
        int doubled = (options & REPORT_DOUBLED_WORD) && strcasecmp(prev, word) == 0;
        strcpy(prev, word);
        if (!doubled && (letters == 0 || (dots && (options & IGNORE_DOMAIN_NAME)) ||
            (digits && (options & IGNORE_MIXED_DIGITS)) ||
            (upper == letters && letters > 1 && (options & IGNORE_ALL_CAPS_WORD)) ||
            (isupper((unsigned char)word[0]) && (options & IGNORE_CAPPED_WORD)) ||
            (upper > 0 && upper < letters && !(upper == 1 && isupper((unsigned char)word[0])) && (options & IGNORE_MIXED_CASE))))
            continue;
        char action = doubled ? 0 : lookUp(word, otherWord, otherWordSz);
        short result = doubled ? DOUBLED_WORD_RSLT : action == 'a' || action == 'A' ? AUTO_CHANGE_WORD_RSLT
            : action == 'c' || action == 'C' ? CONDITIONALLY_CHANGE_WORD_RSLT
            : action == 0 || action == 'e' ? MISSPELLED_WORD_RSLT : 0;
        if (result != 0)
        {
            *cursor = charIndex(str, start);
            copyOut(errWord, errWordSz, word);
            return result;
        }
    }
    *cursor = charIndex(str, pos);
    return END_OF_BLOCK_RSLT;
}

short SSCE_Suggest(short sid, const char *word, short depth, char *suggestions, int size, short *scores, short nSugg)
{
    int pos = 0, count = 0;
    for (int i = 0; i < MAX_LEX && count < nSugg && word != NULL; i++)
    {
        if (!lexicons[i].used || !lexicons[i].hun) continue;
        char **list;
        int n = Hunspell_suggest(lexicons[i].hun, &list, word);
        for (int j = 0; j < n && count < nSugg; j++)
        {
            int len = (int)strlen(list[j]);
            if (len >= MAX_WORD_SZ || pos + len + 2 > size) continue;
            strcpy(suggestions + pos, list[j]);
            pos += len + 1;
            scores[count] = (short)(100 - count);
            count++;
        }
        Hunspell_free_list(lexicons[i].hun, &list, n);
    }
    if (pos < size) suggestions[pos] = 0;
    return (short)count;
}
