#!/usr/bin/env python3
"""Stand-in for the Cecurity archiving service that BRIDATOMetierCecurity (BRIDATODiaClient) calls:
the archiving accounts of the cabinets, the documents they archive and give back, on 127.0.0.1.

- POST /api/session {"compte": ..., "motDePasse": ...}: 200 {"jeton": ...} for an account given
  with --compte COMPTE:MOT_DE_PASSE, 401 {"erreur": ...} otherwise.
- POST /api/archives?nom=...&reference=... (header Authorization: Bearer <jeton>, body: the file's
  bytes): archives the file under <folder>/<compte>/<id> with its description <id>.json and answers
  {"id", "nom", "taille", "empreinte" (SHA-256 of the bytes), "date"}; an empty body gives 400.
- GET /api/archives/<id>: the bytes as archived; GET /api/archives/<id>/attestation: the deposit
  certificate, the description plus a seal (HMAC-SHA256 of it keyed with the account's password).
  An archive of another account, or none, gives 404; a missing or unknown token gives 401.

    serveur.py <folder> --port 8096 --compte COMPTE:MOT_DE_PASSE [--compte ...]
"""
import argparse
import hashlib
import hmac
import json
import os
import secrets
import threading
import time
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, urlsplit

comptes = {}    # compte -> mot de passe
jetons = {}     # jeton -> compte
verrou = threading.Lock()


class Service(BaseHTTPRequestHandler):
    def log_message(self, fmt, *args):
        pass

    def repondre(self, code, corps, type_contenu="application/json; charset=utf-8", entetes=()):
        donnees = corps if isinstance(corps, bytes) else json.dumps(corps, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", type_contenu)
        self.send_header("Content-Length", str(len(donnees)))
        for nom, valeur in entetes:
            self.send_header(nom, valeur)
        self.end_headers()
        self.wfile.write(donnees)

    def corps(self):
        longueur = int(self.headers.get("Content-Length") or 0)
        return self.rfile.read(longueur) if longueur else b""

    def compte(self):
        entete = self.headers.get("Authorization", "")
        return jetons.get(entete[7:]) if entete.startswith("Bearer ") else None

    def description(self, compte, ident):
        chemin = os.path.join(self.server.dossier, compte, ident + ".json")
        if not ident.isalnum() or not os.path.isfile(chemin):
            return None
        with open(chemin, encoding="utf-8") as f:
            return json.load(f)

    def do_POST(self):
        url = urlsplit(self.path)
        requete = {k: v[0] for k, v in parse_qs(url.query).items()}
        corps = self.corps()
        if url.path == "/api/session":
            try:
                d = json.loads(corps.decode("utf-8"))
            except ValueError:
                return self.repondre(400, {"erreur": "JSON attendu"})
            if not isinstance(d, dict) or d.get("compte") not in comptes or not hmac.compare_digest(str(d.get("motDePasse", "")), comptes[d["compte"]]):
                return self.repondre(401, {"erreur": "Identifiant ou mot de passe incorrect"})
            jeton = secrets.token_hex(16)
            with verrou:
                jetons[jeton] = d["compte"]
            return self.repondre(200, {"jeton": jeton})
        if url.path != "/api/archives":
            return self.repondre(404, {"erreur": "operation inconnue"})
        compte = self.compte()
        if compte is None:
            return self.repondre(401, {"erreur": "Session inconnue"})
        if not corps:
            return self.repondre(400, {"erreur": "Document vide"})
        ident = uuid.uuid4().hex
        d = {"id": ident, "nom": requete.get("nom", ident), "reference": requete.get("reference", ""), "taille": len(corps),
             "empreinte": hashlib.sha256(corps).hexdigest(), "date": time.strftime("%Y-%m-%dT%H:%M:%S")}
        dossier = os.path.join(self.server.dossier, compte)
        with verrou:
            os.makedirs(dossier, exist_ok=True)
            with open(os.path.join(dossier, ident), "wb") as f:
                f.write(corps)
            with open(os.path.join(dossier, ident + ".json"), "w", encoding="utf-8") as f:
                json.dump(d, f, ensure_ascii=False)
        self.repondre(200, d)

    def do_GET(self):
        p = [x for x in urlsplit(self.path).path.split("/") if x]
        if len(p) not in (3, 4) or p[:2] != ["api", "archives"] or (len(p) == 4 and p[3] != "attestation"):
            return self.repondre(404, {"erreur": "operation inconnue"})
        compte = self.compte()
        if compte is None:
            return self.repondre(401, {"erreur": "Session inconnue"})
        d = self.description(compte, p[2])
        if d is None:
            return self.repondre(404, {"erreur": "Archive inconnue"})
        if len(p) == 4:
            d["compte"] = compte
            d["sceau"] = hmac.new(comptes[compte].encode("utf-8"), json.dumps(d, sort_keys=True).encode("utf-8"), hashlib.sha256).hexdigest()
            return self.repondre(200, d)
        with open(os.path.join(self.server.dossier, compte, p[2]), "rb") as f:
            contenu = f.read()
        self.repondre(200, contenu, "application/octet-stream", [("Content-Disposition", "attachment; filename*=UTF-8''" + quote(d["nom"]))])


if __name__ == "__main__":
    a = argparse.ArgumentParser()
    a.add_argument("dossier")
    a.add_argument("--port", type=int, default=8096)
    a.add_argument("--compte", action="append", default=[])
    args = a.parse_args()
    comptes.update(c.split(":", 1) for c in args.compte)
    serveur = ThreadingHTTPServer(("127.0.0.1", args.port), Service)
    serveur.dossier = args.dossier
    os.makedirs(args.dossier, exist_ok=True)
    serveur.serve_forever()
