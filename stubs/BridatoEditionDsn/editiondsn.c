/* Stand-in for the native report engine BridatoEditionDsn.dll (the payroll DSN print-outs), which
 * can't be had here: the exports that MoteurEdition (003) declares, so that MetierEditionPaie's
 * code runs. No report is laid out: each edition writes to the requested file, as plain UTF-8
 * text, the report asked for, the engine's settings (firm, command folder, dossier and common
 * bases, no password) and the call's parameters; the DSN file edition adds the file's lines. Each
 * export returns 0 on success, 1 on failure, with the message then read by RetournerMessageErreur.
 * Strings come as UTF-16 (CharSet.Unicode); an engine is a 32-bit handle (the index in a table).
 * Built with gcc by scripts/editiondsn.sh into libBridatoEditionDsn.so beside the programs;
 * BRIDATO.dll.config maps the DLL's name to it for Mono. */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define NB_MOTEURS 64

typedef struct {
    int utilise, estMySql;
    char *rsCabinet, *repertoireCde, *srvDossier, *bddDossier, *utilDossier, *srvCommun, *bddCommun, *utilCommun;
} Moteur;

static Moteur moteurs[NB_MOTEURS];
static char message[1024];

/* UTF-16 (sans terminaison imposée au-delà du 0) vers une chaîne UTF-8 allouée. */
static char *utf8(const uint16_t *s)
{
    size_t n = 0;
    while (s && s[n]) n++;
    char *r = malloc(n * 3 + 1), *p = r;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | c >> 6); *p++ = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { *p++ = (char)(0xE0 | c >> 12); *p++ = (char)(0x80 | (c >> 6 & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F)); }
        else { *p++ = (char)(0xF0 | c >> 18); *p++ = (char)(0x80 | (c >> 12 & 0x3F)); *p++ = (char)(0x80 | (c >> 6 & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F)); }
    }
    *p = 0;
    return r;
}

static uint32_t erreur(const char *format, ...)
{
    va_list args;
    va_start(args, format);
    vsnprintf(message, sizeof message, format, args);
    va_end(args);
    return 1;
}

static uint32_t creer(int estMySql, const uint16_t *rs, const uint16_t *rep, const uint16_t *srvD, const uint16_t *bddD,
                      const uint16_t *utilD, const uint16_t *srvC, const uint16_t *bddC, const uint16_t *utilC, uint32_t *adrMoteur)
{
    for (uint32_t i = 0; i < NB_MOTEURS; i++) {
        if (moteurs[i].utilise) continue;
        Moteur m = { 1, estMySql, utf8(rs), utf8(rep), utf8(srvD), utf8(bddD), utf8(utilD), utf8(srvC), utf8(bddC), utf8(utilC) };
        moteurs[i] = m;
        *adrMoteur = i + 1;
        message[0] = 0;
        return 0;
    }
    return erreur("Trop de moteurs d'édition ouverts (%d).", NB_MOTEURS);
}

uint32_t CreerMoteurEditionJet(const uint16_t *rsCabinet, const uint16_t *repertoireCde, const uint16_t *bddDossier,
                               const uint16_t *mdpDossier, const uint16_t *bddCommun, uint32_t *adrMoteur)
{
    return creer(0, rsCabinet, repertoireCde, NULL, bddDossier, NULL, NULL, bddCommun, NULL, adrMoteur);
}

uint32_t CreerMoteurEditionMySql(const uint16_t *rsCabinet, const uint16_t *repertoireCde, const uint16_t *srvDossier,
                                 const uint16_t *bddDossier, const uint16_t *utilDossier, const uint16_t *mdpDossier,
                                 const uint16_t *srvCommun, const uint16_t *bddCommun, const uint16_t *utilCommun,
                                 const uint16_t *mdpCommun, uint32_t *adrMoteur)
{
    return creer(1, rsCabinet, repertoireCde, srvDossier, bddDossier, utilDossier, srvCommun, bddCommun, utilCommun, adrMoteur);
}

static Moteur *moteur(uint32_t adrMoteur)
{
    return adrMoteur >= 1 && adrMoteur <= NB_MOTEURS && moteurs[adrMoteur - 1].utilise ? &moteurs[adrMoteur - 1] : NULL;
}

uint32_t LibererMoteurEdition(uint32_t adrMoteur)
{
    Moteur *m = moteur(adrMoteur);
    if (!m) return erreur("Moteur d'édition inconnu : %u.", adrMoteur);
    free(m->rsCabinet); free(m->repertoireCde); free(m->srvDossier); free(m->bddDossier);
    free(m->utilDossier); free(m->srvCommun); free(m->bddCommun); free(m->utilCommun);
    memset(m, 0, sizeof *m);
    return 0;
}

/* Copie dans buff (taille octets au plus) le message de la dernière erreur à partir de l'octet
 * idx ; renvoie le nombre d'octets copiés, 0 une fois le message entièrement lu. */
int32_t RetournerMessageErreur(uint8_t *buff, int32_t idx, int32_t tailleBuff)
{
    int32_t longueur = (int32_t)strlen(message);
    if (idx < 0 || idx >= longueur || tailleBuff <= 0) return 0;
    int32_t n = longueur - idx < tailleBuff ? longueur - idx : tailleBuff;
    memcpy(buff, message + idx, (size_t)n);
    return n;
}

/* Ouvre le fichier demandé et y écrit l'en-tête : l'édition et les réglages du moteur. */
static FILE *ouvrir(uint32_t adrMoteur, const uint16_t *fichierDest, const char *edition, uint32_t *code)
{
    Moteur *m = moteur(adrMoteur);
    if (!m) { *code = erreur("Moteur d'édition inconnu : %u.", adrMoteur); return NULL; }
    char *chemin = utf8(fichierDest);
    FILE *f = chemin[0] ? fopen(chemin, "w") : NULL;
    if (!f) *code = erreur("Impossible d'écrire le fichier \"%s\".", chemin);
    free(chemin);
    if (!f) return NULL;
    fprintf(f, "Édition : %s\nCabinet : %s\nRépertoire des commandes : %s\n", edition, m->rsCabinet, m->repertoireCde);
    if (m->estMySql)
        fprintf(f, "Base dossier : %s sur %s (%s)\nBase commune : %s sur %s (%s)\n",
                m->bddDossier, m->srvDossier, m->utilDossier, m->bddCommun, m->srvCommun, m->utilCommun);
    else
        fprintf(f, "Base dossier : %s\nBase commune : %s\n", m->bddDossier, m->bddCommun);
    return f;
}

static void texte(FILE *f, const char *nom, const uint16_t *valeur)
{
    char *v = utf8(valeur);
    fprintf(f, "%s : %s\n", nom, v);
    free(v);
}

static uint32_t fermer(FILE *f)
{
    return fclose(f) == 0 ? 0 : erreur("Erreur d'écriture du fichier édité.");
}

uint32_t EditerListeErreursDeclaration(uint32_t adrMoteur, int64_t id, const uint16_t *fichierDest, const uint16_t *filtres)
{
    uint32_t code;
    FILE *f = ouvrir(adrMoteur, fichierDest, "Liste des erreurs de la déclaration", &code);
    if (!f) return code;
    fprintf(f, "Déclaration : %lld\n", (long long)id);
    texte(f, "Filtres", filtres);
    return fermer(f);
}

uint32_t EditerFichierDsn(uint32_t adrMoteur, const uint16_t *fichierSrc, const uint16_t *fichierDest)
{
    char *source = utf8(fichierSrc);
    FILE *src = fopen(source, "r");
    if (!src) { uint32_t c = erreur("Le fichier DSN \"%s\" est introuvable.", source); free(source); return c; }
    uint32_t code;
    FILE *f = ouvrir(adrMoteur, fichierDest, "Fichier DSN", &code);
    if (!f) { fclose(src); free(source); return code; }
    fprintf(f, "Fichier : %s\n\n", source);
    char ligne[4096];
    while (fgets(ligne, sizeof ligne, src)) fputs(ligne, f);
    fclose(src);
    free(source);
    return fermer(f);
}

uint32_t EditerSynthese(uint32_t adrMoteur, int64_t dsnId, const uint16_t *nomFichier, int32_t secVersement,
                        int32_t secRemuneration, int32_t secRevenuNet, int32_t secPrime, int32_t secActivite,
                        int32_t secAutreRevenu, int32_t secBaseAssujettie, int32_t secCompltBaseAssujettie,
                        int32_t secCotisationIndiv, int32_t secDeclarationAT, int32_t secAutreSuspension,
                        int32_t secEntree, int32_t secSortie, int32_t secChangIndiv, int32_t secChangContrat)
{
    static const char *noms[] = { "Versement", "Rémunération", "Revenu net", "Prime", "Activité", "Autre revenu",
                                  "Base assujettie", "Complément de base assujettie", "Cotisation individuelle",
                                  "Déclaration d'AT", "Autre suspension", "Entrées", "Sorties",
                                  "Changements individu", "Changements contrat" };
    int32_t sections[] = { secVersement, secRemuneration, secRevenuNet, secPrime, secActivite, secAutreRevenu,
                           secBaseAssujettie, secCompltBaseAssujettie, secCotisationIndiv, secDeclarationAT,
                           secAutreSuspension, secEntree, secSortie, secChangIndiv, secChangContrat };
    uint32_t code;
    FILE *f = ouvrir(adrMoteur, nomFichier, "Synthèse de la déclaration", &code);
    if (!f) return code;
    fprintf(f, "Déclaration : %lld\nSections :", (long long)dsnId);
    for (int i = 0; i < 15; i++)
        if (sections[i]) fprintf(f, " %s;", noms[i]);
    fputc('\n', f);
    return fermer(f);
}

static uint32_t cotisations(uint32_t adrMoteur, const char *edition, int64_t etablissementId, const uint16_t *dateDeb,
                            const uint16_t *dateFin, const uint16_t *champ, const uint16_t *typeOps, int tri,
                            const uint16_t *fichierDest)
{
    uint32_t code;
    FILE *f = ouvrir(adrMoteur, fichierDest, edition, &code);
    if (!f) return code;
    fprintf(f, "Établissement : %lld\n", (long long)etablissementId);
    texte(f, "Du", dateDeb);
    texte(f, "Au", dateFin);
    texte(f, "Champ", champ);
    if (typeOps) texte(f, "Type d'OPS", typeOps);
    if (tri >= 0) fprintf(f, "Tri par nom : %s\n", tri ? "oui" : "non");
    return fermer(f);
}

uint32_t EditerTotalCotisations(uint32_t adrMoteur, int64_t etablissementId, const uint16_t *dateDeb, const uint16_t *dateFin,
                                const uint16_t *champ, const uint16_t *typeOps, const uint16_t *fichierDest)
{
    return cotisations(adrMoteur, "Total des cotisations", etablissementId, dateDeb, dateFin, champ, typeOps, -1, fichierDest);
}

uint32_t EditerDetailCotisations(uint32_t adrMoteur, int64_t etablissementId, const uint16_t *dateDeb, const uint16_t *dateFin,
                                 const uint16_t *champ, const uint16_t *typeOps, const uint16_t *fichierDest)
{
    return cotisations(adrMoteur, "Détail des cotisations", etablissementId, dateDeb, dateFin, champ, typeOps, -1, fichierDest);
}

uint32_t EditerCotisationsParSalarie(uint32_t adrMoteur, int64_t etablissementId, const uint16_t *dateDeb, const uint16_t *dateFin,
                                     const uint16_t *champ, const uint16_t *typeOps, int32_t triParNom, const uint16_t *fichierDest)
{
    return cotisations(adrMoteur, "Cotisations par salarié", etablissementId, dateDeb, dateFin, champ, typeOps, triParNom != 0, fichierDest);
}

uint32_t EditerPrelevementALaSource(uint32_t adrMoteur, int64_t etablissementId, const uint16_t *dateDeb, const uint16_t *dateFin,
                                    const uint16_t *champ, int32_t triParNom, const uint16_t *fichierDest)
{
    return cotisations(adrMoteur, "Prélèvement à la source", etablissementId, dateDeb, dateFin, champ, NULL, triParNom != 0, fichierDest);
}

uint32_t EditerRemunerationAnnuelle(uint32_t adrMoteur, int64_t etablissementId, int64_t salarieId, int32_t annee, const uint16_t *fichierDest)
{
    uint32_t code;
    FILE *f = ouvrir(adrMoteur, fichierDest, "Rémunération annuelle", &code);
    if (!f) return code;
    fprintf(f, "Établissement : %lld\n", (long long)etablissementId);
    if (salarieId == -1) fprintf(f, "Salarié : tous\n");
    else fprintf(f, "Salarié : %lld\n", (long long)salarieId);
    fprintf(f, "Année : %d\n", annee);
    return fermer(f);
}

static uint32_t declaration(uint32_t adrMoteur, const char *edition, int64_t dsnId, const uint16_t *fichierDest)
{
    uint32_t code;
    FILE *f = ouvrir(adrMoteur, fichierDest, edition, &code);
    if (!f) return code;
    fprintf(f, "Déclaration : %lld\n", (long long)dsnId);
    return fermer(f);
}

uint32_t EditerPaiementsDeclaration(uint32_t adrMoteur, int64_t dsnId, const uint16_t *fichierDest)
{
    return declaration(adrMoteur, "Paiements de la déclaration", dsnId, fichierDest);
}

uint32_t EditerHonoraires(uint32_t adrMoteur, int64_t dsnId, const uint16_t *fichierDest)
{
    return declaration(adrMoteur, "Honoraires", dsnId, fichierDest);
}

uint32_t EditerXmlActivitePartielle(uint32_t adrMoteur, const uint16_t *fichierXml, const uint16_t *fichierDest)
{
    char *xml = utf8(fichierXml);
    FILE *src = fopen(xml, "r");
    if (!src) { uint32_t c = erreur("Le fichier XML \"%s\" est introuvable.", xml); free(xml); return c; }
    fclose(src);
    uint32_t code;
    FILE *f = ouvrir(adrMoteur, fichierDest, "Activité partielle", &code);
    if (f) fprintf(f, "Fichier XML : %s\n", xml);
    free(xml);
    return f ? fermer(f) : code;
}
