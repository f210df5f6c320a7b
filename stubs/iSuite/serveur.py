# Stand-in for the iSuite web portal that ProxyiSuite (016) signs users in to, through
# BRIDATOMetierSessionWeb (BRIDATODiaClient). Its address is the DiaClient parameter URL/ISUITEEXPERT,
# e.g. http://127.0.0.1:8097/isuite/?cnx=CABINET (a folder and the cabinet's connection).
#   POST <folder>BRIDATOPublic.svc/Session/compte?cnx=...  {"login": ..., "motDePasse": ...}
#        sets the account of a login of that cabinet (the portal's own user base, which the tests
#        and the host example fill).
#   POST <folder>BRIDATOPublic.svc/Session/genereUUID?cnx=...  {"login": ..., "motDePasse": ...}
#        opens a session: {"uuid": <new UUID>, "duree": <seconds>}; 401 unless the login is an
#        account of that cabinet with that password; 400 without cnx or for another body.
#   GET  <folder>?cnx=...&UUID=...   the sign-in link: {"login", "cnx"} of the session while it
#        lasts and for its own cnx, else 401.
# Accounts (as SHA-256 of their password) and sessions are kept in memory; any other request gives 404.
#   python3 serveur.py [port] [duree]        (127.0.0.1, port 8097, sessions of 1800 s by default)
import hashlib, json, sys, threading, time, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

duree = int(sys.argv[2]) if len(sys.argv) > 2 else 1800
sessions = {}
comptes = {}
verrou = threading.Lock()


class Portail(BaseHTTPRequestHandler):
    def repondre(self, code, donnees):
        corps = json.dumps(donnees).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(corps)))
        self.end_headers()
        self.wfile.write(corps)

    def do_POST(self):
        url = urlsplit(self.path)
        corps = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        service = url.path.rsplit("/BRIDATOPublic.svc/Session/", 1)[-1]
        if "/BRIDATOPublic.svc/Session/" not in url.path or service not in ("compte", "genereUUID"):
            return self.repondre(404, {"erreur": "service inconnu"})
        cnx = parse_qs(url.query).get("cnx", [""])[0]
        try:
            demande = json.loads(corps.decode("utf-8"))
            login, mot_de_passe = demande["login"], demande["motDePasse"]
            if not cnx or not isinstance(login, str) or not isinstance(mot_de_passe, str):
                raise ValueError
        except (ValueError, KeyError, TypeError):
            return self.repondre(400, {"erreur": "cnx, login et motDePasse attendus"})
        empreinte = hashlib.sha256(mot_de_passe.encode("utf-8")).hexdigest()
        if service == "compte":
            with verrou:
                comptes[(cnx, login)] = empreinte
            return self.repondre(200, {})
        if not login or comptes.get((cnx, login)) != empreinte:
            return self.repondre(401, {"erreur": "login ou mot de passe incorrect"})
        session = str(uuid.uuid4())
        with verrou:
            sessions[session] = {"login": login, "cnx": cnx, "fin": time.time() + duree}
        self.repondre(200, {"uuid": session, "duree": duree})

    def do_GET(self):
        parametres = parse_qs(urlsplit(self.path).query)
        if "UUID" not in parametres:
            return self.repondre(404, {"erreur": "page inconnue"})
        with verrou:
            session = sessions.get(parametres["UUID"][0])
        if session is None or session["fin"] < time.time() or session["cnx"] != parametres.get("cnx", [""])[0]:
            return self.repondre(401, {"erreur": "session inconnue ou expirée"})
        self.repondre(200, {"login": session["login"], "cnx": session["cnx"]})

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8097), Portail).serve_forever()
