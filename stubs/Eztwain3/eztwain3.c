/* Stand-in for the native scanning and imaging library Eztwain3.dll (EZTwain), which can't be had
 * here: the calls that BRIDATOEzTWAIN (009) makes, so that its code runs. No image is converted: a
 * "page" is the whole file it is loaded from, and writing a page appends its bytes to the open
 * multipage file. Return codes are EZTwain's: 0 success, -4 write error, -6 multipage file not
 * open. Built with gcc by scripts/eztwain3.sh under the name Eztwain3.dll, which BRIDATOEzTWAIN
 * looks for in the current folder and Mono loads from the program's folder. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char titre[256];
static int cle, format_multipage, qualite_jpeg = 75, taille_papier, page_a_charger;
static FILE *multipage = NULL;

typedef struct { size_t taille; unsigned char octets[]; } Dib;

void TWAIN_SetAppTitle(const char *s) { strncpy(titre, s ? s : "", sizeof titre - 1); }
void TWAIN_SetApplicationKey(int n) { cle = n; }
int TWAIN_SetMultipageFormat(int n) { if (n < 0 || n > 2) return -1; format_multipage = n; return 0; }
void TWAIN_SetJpegQuality(int n) { qualite_jpeg = n; }
int PDF_SelectPageSize(int n) { taille_papier = n; return 1; }
void DIB_SelectPageToLoad(int n) { page_a_charger = n; }

int TWAIN_BeginMultipageFile(const char *fichier)
{
    if (multipage) return -6;
    multipage = fopen(fichier, "wb");
    return multipage ? 0 : -4;
}

int DIB_GetFilePageCount(const char *fichier)
{
    FILE *f = fopen(fichier, "rb");
    if (!f) return -1;
    fclose(f);
    return 1;
}

void *DIB_LoadFromFilename(const char *fichier)
{
    FILE *f = fopen(fichier, "rb");
    if (!f || page_a_charger != 0) { if (f) fclose(f); return NULL; }
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    Dib *dib = malloc(sizeof(Dib) + (n > 0 ? n : 0));
    dib->taille = n > 0 && fread(dib->octets, 1, n, f) == (size_t)n ? (size_t)n : 0;
    fclose(f);
    return dib;
}

int TWAIN_DibWritePage(void *h)
{
    Dib *dib = h;
    if (!multipage) return -6;
    return fwrite(dib->octets, 1, dib->taille, multipage) == dib->taille ? 0 : -4;
}

int TWAIN_EndMultipageFile(void)
{
    if (!multipage) return -6;
    int r = fclose(multipage) == 0 ? 0 : -4;
    multipage = NULL;
    return r;
}

void DIB_Free(void *h) { free(h); }
