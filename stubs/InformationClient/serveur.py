# Stand-in for the client-information web service that BRIDATOInformationClient (009) posts to
# (.../BRIDATOInformationClientService.svc/addInfoClient): it checks that the body is the JSON
# object {"strJsonCrypte": "..."} the client sends, stores it as it came in <folder>/<n>.json and
# <folder>/dernier.json, and answers 200 (400 for another body, 404 for another operation). The
# encrypted text is kept as it is: only the library's own key reads it.
#   python3 serveur.py <folder> [port]        (127.0.0.1, port 8094 by default)
import json, os, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

dossier = sys.argv[1]
os.makedirs(dossier, exist_ok=True)
verrou = threading.Lock()


class Service(BaseHTTPRequestHandler):
    def repondre(self, code, corps):
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(corps)))
        self.end_headers()
        self.wfile.write(corps)

    def do_POST(self):
        corps = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if not self.path.split("?")[0].endswith("/BRIDATOInformationClientService.svc/addInfoClient"):
            return self.repondre(404, b'{"erreur": "operation inconnue"}')
        try:
            donnees = json.loads(corps.decode("utf-8"))
            if not isinstance(donnees, dict) or not isinstance(donnees.get("strJsonCrypte"), str) or not donnees["strJsonCrypte"]:
                raise ValueError
        except ValueError:
            return self.repondre(400, b'{"erreur": "strJsonCrypte attendu"}')
        with verrou:
            n = len([f for f in os.listdir(dossier) if f[:-5].isdigit()])
            for nom in ("%d.json" % n, "dernier.json"):
                with open(os.path.join(dossier, nom), "wb") as f:
                    f.write(corps)
        self.repondre(200, b"{}")

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 8094), Service).serve_forever()
