#!/usr/bin/env python3
"""Stand-in for the remote signing service that MelneNex's ACDAPISignExpert calls (the editor
API of the signing platform): the calls the client makes, on 127.0.0.1.

- Sign-in: POST .../token/officeAndUser/auth/{idRequest}/{hmac}?ts= checks the HMAC-SHA256 of
  "shortcut||idRequest||ts" keyed with the editor's secret and returns the URL where the user signs
  in; GET on that URL signs the user in (office and user tokens made); GET .../fetch/... returns them.
- Transactions (header JSE-EDITOR-TOKEN-OFFICE): created with the JSON sent, organisation
  signature, file upload (multipart, SignFields in the query), draft, send (JSE-EDITOR-TOKEN-USER),
  status, sealed file. They are kept in memory for the life of the process.
- Sealing: once sent, the file is sealed: an incremental update of the PDF adds an /Info dictionary
  whose /Sceau is the HMAC-SHA256 of the uploaded bytes keyed with the editor's secret, with the
  transaction, the office and the signature field; the status is "inprogress" until then, then
  "finished" ("error" if the file is no PDF).
- Signing (BRIDATOMetierJSE): PUT .../transaction/{id}/recipients takes the signers (JSON list of
  firstName, lastName, email, phone); send then answers each signer's link (the one the platform
  mails), GET /signature/{id}/{key} signs there (?refus=1 refuses: "refused"); once all have signed,
  the file is sealed as above, the seal naming the signers, and the status is "finished".

    service.py --port 8741 --editeur SHORTCUT:SECRET [--editeur ...]
"""
import argparse
import hashlib
import hmac
import json
import re
import secrets
import threading
import time
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

editeurs = {}       # shortcut -> secret
demandes = {}       # idRequest -> {shortcut, connecte, office, user}
transactions = {}   # id -> {shortcut, office, info, organisation, fichier, nom, champs, etat, scelle}
verrou = threading.Lock()


def signe(shortcut, id_request, ts):
    return hmac.new(editeurs[shortcut].encode("ascii"), f"{shortcut}||{id_request}||{ts}".encode("ascii"), hashlib.sha256).hexdigest()


def scelle(t, tid):
    """Incremental update of the PDF: a new /Info carrying the seal."""
    pdf = t["fichier"]
    debut = pdf.rfind(b"startxref")
    racine = re.findall(rb"/Root\s+(\d+\s+\d+\s+R)", pdf)
    taille = re.findall(rb"/Size\s+(\d+)", pdf)
    if debut < 0 or not racine or not taille:
        return None
    precedent = int(pdf[debut + 9:].split()[0])
    n = int(taille[-1])
    sceau = hmac.new(editeurs[t["shortcut"]].encode("ascii"), pdf, hashlib.sha256).hexdigest()
    champ = json.dumps(t["champs"]).replace("\\", "").replace("(", "").replace(")", "")
    noms = ", ".join(f"{x.get('firstName', '')} {x.get('lastName', '')} <{x['email']}> {x['signe']}" for x in t.get("signataires") or [])
    signataires = f"/Signataires ({noms.replace('(', '').replace(')', '')})" if noms else ""
    corps = pdf if pdf.endswith(b"\n") else pdf + b"\n"
    objet = len(corps)
    corps += (f"{n} 0 obj\n<</Sceau <{sceau}>/ScelleLe (D:{time.strftime('%Y%m%d%H%M%S')})"
              f"/Transaction ({tid})/Organisation ({t['office']})/Champ ({champ}){signataires}>>\nendobj\n").encode("latin-1", "replace")
    xref = len(corps)
    corps += (f"xref\n{n} 1\n{objet:010d} 00000 n \ntrailer\n<</Size {n + 1}/Root {racine[-1].decode()}"
              f"/Info {n} 0 R/Prev {precedent}>>\nstartxref\n{xref}\n%%EOF\n").encode("latin-1")
    return corps


def termine(tid):
    time.sleep(0.3)
    with verrou:
        t = transactions[tid]
        t["scelle"] = scelle(t, tid)
        t["etat"] = "finished" if t["scelle"] else "error"


class Service(BaseHTTPRequestHandler):
    def log_message(self, fmt, *args):
        pass

    def repondre(self, code, corps=None, type_contenu="application/json; charset=utf-8"):
        donnees = corps if isinstance(corps, bytes) else json.dumps(corps if corps is not None else {}).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", type_contenu)
        self.send_header("Content-Length", str(len(donnees)))
        self.end_headers()
        self.wfile.write(donnees)

    def corps(self):
        longueur = int(self.headers.get("Content-Length") or 0)
        return self.rfile.read(longueur) if longueur else b""

    def office(self, shortcut):
        jeton = self.headers.get("JSE-EDITOR-TOKEN-OFFICE")
        return next((d for d in demandes.values() if d["connecte"] and d["shortcut"] == shortcut and d["office"] == jeton), None)

    def traiter(self, methode):
        url = urlsplit(self.path)
        requete = {k: v[0] for k, v in parse_qs(url.query).items()}
        p = [x for x in url.path.split("/") if x]
        corps = self.corps()
        with verrou:
            if methode == "GET" and len(p) == 3 and p[0] == "signature" and p[1] in transactions:
                t = transactions[p[1]]
                s = next((x for x in t.get("signataires") or [] if x["cle"] == p[2] and not x["signe"]), None)
                if s is None or t["etat"] != "inprogress":
                    return self.repondre(404, {"error": "nothing to sign"})
                if requete.get("refus"):
                    t["etat"] = "refused"
                else:
                    s["signe"] = time.strftime("%Y-%m-%dT%H:%M:%S")
                    if all(x["signe"] for x in t["signataires"]):
                        t["scelle"] = scelle(t, p[1])
                        t["etat"] = "finished" if t["scelle"] else "error"
                return self.repondre(200, f"<html><body>{t['etat']}</body></html>".encode(), "text/html; charset=utf-8")
            if methode == "GET" and len(p) == 2 and p[0] == "connexion" and p[1] in demandes:
                d = demandes[p[1]]
                if not d["connecte"]:
                    d.update(connecte=True, office=secrets.token_hex(16), user=secrets.token_hex(16))
                return self.repondre(200, "<html><body>Connexion faite</body></html>".encode(), "text/html; charset=utf-8")
            if len(p) < 3 or p[0] != "editor" or p[1] not in editeurs:
                return self.repondre(404, {"error": "unknown"})
            shortcut = p[1]
            if p[2:4] == ["token", "officeAndUser"] and len(p) == 7:
                action, id_request, mac = p[4], p[5], p[6]
                if not hmac.compare_digest(mac, signe(shortcut, id_request, requete.get("ts", ""))):
                    return self.repondre(403, {"error": "bad hmac"})
                if action == "auth" and methode == "POST":
                    demandes[id_request] = {"shortcut": shortcut, "connecte": False, "office": None, "user": None}
                    return self.repondre(200, {"url": f"http://127.0.0.1:{self.server.server_port}/connexion/{id_request}"})
                d = demandes.get(id_request)
                if action == "fetch" and methode == "GET" and d and d["connecte"]:
                    return self.repondre(200, {"office": {"token": d["office"], "name": shortcut, "id": id_request[:8]},
                                               "user": {"token": d["user"], "expirationDate": time.strftime("%Y-%m-%dT%H:%M:%S", time.localtime(time.time() + 86400))}})
                return self.repondre(401, {"error": "not signed in"})
            if p[2] != "transaction":
                return self.repondre(404, {"error": "unknown"})
            d = self.office(shortcut)
            if d is None:
                return self.repondre(401, {"error": "office token"})
            if len(p) == 3 and methode == "POST":
                tid = str(uuid.uuid4())
                transactions[tid] = {"shortcut": shortcut, "office": d["office"], "info": json.loads(corps or b"{}"), "organisation": False,
                                     "fichier": None, "nom": None, "champs": None, "etat": "created", "scelle": None}
                return self.repondre(200, {"id": tid})
            t = transactions.get(p[3]) if len(p) > 3 else None
            if t is None or t["office"] != d["office"]:
                return self.repondre(404, {"error": "unknown transaction"})
            etape = "/".join(p[4:])
            if etape == "organizationSignature" and methode == "PUT":
                t["organisation"] = True
                return self.repondre(200, {"id": p[3]})
            if etape == "uploadFile/1" and methode == "PUT":
                limite = re.search(r"boundary=(.+)", self.headers.get("Content-Type", ""))
                if not limite:
                    return self.repondre(400, {"error": "multipart"})
                partie = corps.split(b"--" + limite.group(1).strip().encode())[1]
                entete, _, contenu = partie.partition(b"\r\n\r\n")
                nom = re.search(rb'filename="([^"]*)"', entete)
                t.update(fichier=contenu[:-2] if contenu.endswith(b"\r\n") else contenu, nom=nom.group(1).decode() if nom else "",
                         champs=json.loads(requete.get("SignFields", "{}")))
                return self.repondre(200, {"id": p[3]})
            if etape == "recipients" and methode == "PUT":
                liste = json.loads(corps or b"[]")
                if not isinstance(liste, list) or not liste or not all(isinstance(x, dict) and x.get("email") for x in liste):
                    return self.repondre(400, {"error": "recipients"})
                t["signataires"] = [dict(x, cle=secrets.token_hex(8), signe=None) for x in liste]
                return self.repondre(200, {"id": p[3], "recipients": len(liste)})
            if etape == "draft" and methode == "POST":
                if t["fichier"] is None:
                    return self.repondre(409, {"error": "no file"})
                t["etat"] = "draft"
                return self.repondre(200, {"id": p[3]})
            if etape == "send" and methode == "POST":
                if self.headers.get("JSE-EDITOR-TOKEN-USER") != d["user"]:
                    return self.repondre(401, {"error": "user token"})
                if t["etat"] != "draft" or not (t["organisation"] or t.get("signataires")):
                    return self.repondre(409, {"error": "not ready"})
                t["etat"] = "inprogress"
                if t["organisation"]:
                    threading.Thread(target=termine, args=(p[3],), daemon=True).start()
                    return self.repondre(200, {"id": p[3]})
                lien = f"http://127.0.0.1:{self.server.server_port}/signature/{p[3]}/"
                return self.repondre(200, {"id": p[3], "recipients": [{"email": x["email"], "url": lien + x["cle"]} for x in t["signataires"]]})
            if etape == "status" and methode == "GET":
                return self.repondre(200, {"state": t["etat"]})
            if etape == "file/1" and methode == "GET" and t["scelle"]:
                return self.repondre(200, t["scelle"], "application/pdf")
            return self.repondre(404, {"error": "unknown"})

    def do_GET(self):
        self.traiter("GET")

    def do_POST(self):
        self.traiter("POST")

    def do_PUT(self):
        self.traiter("PUT")


if __name__ == "__main__":
    a = argparse.ArgumentParser()
    a.add_argument("--port", type=int, default=8741)
    a.add_argument("--editeur", action="append", default=[])
    args = a.parse_args()
    editeurs.update(e.split(":", 1) for e in args.editeur)
    ThreadingHTTPServer(("127.0.0.1", args.port), Service).serve_forever()
