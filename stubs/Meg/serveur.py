#!/usr/bin/env python3
"""Stand-in for the MEG web API that BRIDATOMetierMeg (BRIDATODiaClient, used by ProxyMeg) calls: the
companies a firm (cabinet) links to it, their sites and the single sign-on, on 127.0.0.1.

- POST /auth {"identifiant", "motdepasse"}: checks the firm's account, answers {"jeton"} (401 else).
  Every other call needs the header "Authorization: Bearer <jeton>" (401 else).
- PUT /entreprises/<reference> {"nom", "email", "sites": [{"nom", "siret"}]}: creates the firm's
  company of that reference (201) or modifies it (200), answering {"id", "reference", "nom"}; a
  missing name or a SIRET that is not 14 digits gives 400 {"erreur"}. Without "sites" the sites stay
  as they are; a site keeps its id while its SIRET stays.
- GET /entreprises/<reference>: the company {"id", "reference", "nom", "email", "sites"} (404 if the
  firm has no such company linked); GET /entreprises/<reference>/sites: its sites [{"id", "nom", "siret"}].
- DELETE /entreprises/<reference>/lien: unlinks the company from the firm (204, 404 if not linked).
- POST /sso {"email"}: a one-time sign-in URL for that address {"url"} (400 for a malformed address);
  GET on that URL signs the user in once (200, 404 afterwards).
State is kept in memory for the life of the process.

    serveur.py --port 8095 --compte IDENTIFIANT:MOTDEPASSE [--compte ...]
"""
import argparse
import json
import re
import secrets
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit

comptes = {}        # identifiant -> motdepasse
jetons = {}         # jeton -> identifiant
entreprises = {}    # (identifiant, reference) -> {"id", "reference", "nom", "email", "sites"}
sso = {}            # jeton sso -> email
compteurs = {"entreprise": 0, "site": 0}
verrou = threading.Lock()


class Service(BaseHTTPRequestHandler):
    def log_message(self, fmt, *args):
        pass

    def repondre(self, code, corps=None, type_contenu="application/json; charset=utf-8"):
        donnees = b"" if corps is None else (corps if isinstance(corps, bytes) else json.dumps(corps).encode("utf-8"))
        self.send_response(code)
        self.send_header("Content-Type", type_contenu)
        self.send_header("Content-Length", str(len(donnees)))
        self.end_headers()
        self.wfile.write(donnees)

    def corps(self):
        brut = self.rfile.read(int(self.headers.get("Content-Length", 0) or 0))
        try:
            valeur = json.loads(brut.decode("utf-8")) if brut else {}
        except ValueError:
            return None
        return valeur if isinstance(valeur, dict) else None

    def compte(self):
        entete = self.headers.get("Authorization", "")
        return jetons.get(entete[7:]) if entete.startswith("Bearer ") else None

    def traiter(self, methode):
        chemin = [unquote(p) for p in urlsplit(self.path).path.strip("/").split("/") if p]
        with verrou:
            if methode == "GET" and len(chemin) == 2 and chemin[0] == "sso":
                email = sso.pop(chemin[1], None)
                if email is None:
                    return self.repondre(404, {"erreur": "lien de connexion inconnu ou déjà utilisé"})
                return self.repondre(200, ("<html><body>Connecté : %s</body></html>" % email).encode("utf-8"), "text/html; charset=utf-8")
            if methode == "POST" and chemin == ["auth"]:
                corps = self.corps() or {}
                identifiant = corps.get("identifiant")
                if identifiant not in comptes or comptes[identifiant] != corps.get("motdepasse"):
                    return self.repondre(401, {"erreur": "identifiant ou mot de passe du cabinet incorrect"})
                jeton = secrets.token_hex(16)
                jetons[jeton] = identifiant
                return self.repondre(200, {"jeton": jeton})
            identifiant = self.compte()
            if identifiant is None:
                return self.repondre(401, {"erreur": "jeton absent ou inconnu"})
            if methode == "POST" and chemin == ["sso"]:
                email = (self.corps() or {}).get("email") or ""
                if not re.fullmatch(r"[^@\s]+@[^@\s]+\.[^@\s]+", email):
                    return self.repondre(400, {"erreur": "adresse mail invalide : " + email})
                jeton = secrets.token_hex(16)
                sso[jeton] = email
                return self.repondre(200, {"url": "http://%s:%d/sso/%s" % (self.server.server_address[0], self.server.server_port, jeton)})
            if len(chemin) < 2 or chemin[0] != "entreprises":
                return self.repondre(404, {"erreur": "opération inconnue"})
            cle = (identifiant, chemin[1])
            entreprise = entreprises.get(cle)
            if methode == "PUT" and len(chemin) == 2:
                return self.enregistre(cle, entreprise)
            if entreprise is None:
                return self.repondre(404, {"erreur": "aucune entreprise liée au cabinet sous la référence " + chemin[1]})
            if methode == "GET" and len(chemin) == 2:
                return self.repondre(200, entreprise)
            if methode == "GET" and chemin[2:] == ["sites"]:
                return self.repondre(200, entreprise["sites"])
            if methode == "DELETE" and chemin[2:] == ["lien"]:
                del entreprises[cle]
                return self.repondre(204)
            return self.repondre(404, {"erreur": "opération inconnue"})

    def enregistre(self, cle, entreprise):
        corps = self.corps()
        if corps is None:
            return self.repondre(400, {"erreur": "objet JSON attendu"})
        nom = (corps.get("nom") or "").strip()
        if not nom:
            return self.repondre(400, {"erreur": "le nom de l'entreprise est obligatoire"})
        sites = corps.get("sites")
        for site in sites or []:
            if not re.fullmatch(r"\d{14}", str(site.get("siret", ""))):
                return self.repondre(400, {"erreur": "SIRET invalide : %s" % site.get("siret", "")})
        nouvelle = entreprise is None
        if nouvelle:
            compteurs["entreprise"] += 1
            entreprise = {"id": compteurs["entreprise"], "reference": cle[1], "sites": []}
            entreprises[cle] = entreprise
        entreprise["nom"] = nom
        entreprise["email"] = corps.get("email") or ""
        if sites is not None:
            anciens = {s["siret"]: s["id"] for s in entreprise["sites"]}
            liste = []
            for site in sites:
                if site["siret"] not in anciens:
                    compteurs["site"] += 1
                    anciens[site["siret"]] = compteurs["site"]
                liste.append({"id": anciens[site["siret"]], "nom": site.get("nom") or "", "siret": site["siret"]})
            entreprise["sites"] = liste
        return self.repondre(201 if nouvelle else 200, {"id": entreprise["id"], "reference": cle[1], "nom": nom})

    def do_GET(self):
        self.traiter("GET")

    def do_POST(self):
        self.traiter("POST")

    def do_PUT(self):
        self.traiter("PUT")

    def do_DELETE(self):
        self.traiter("DELETE")


if __name__ == "__main__":
    a = argparse.ArgumentParser()
    a.add_argument("--port", type=int, default=8095)
    a.add_argument("--compte", action="append", default=[])
    args = a.parse_args()
    for c in args.compte:
        i, _, m = c.partition(":")
        comptes[i] = m
    ThreadingHTTPServer(("127.0.0.1", args.port), Service).serve_forever()
