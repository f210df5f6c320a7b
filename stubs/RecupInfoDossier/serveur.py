# Stand-in for the two web services that BRIDATORecupInfoDossier (009) calls, answering from
# entreprises.json (establishments of the sirene_v3 data set, one object of fields each):
#  - GET  /api/records/1.0/search/?dataset=sirene_v3&q=...   (opendatasoft's records search): q is
#    field="value" conditions joined with AND; a record matches when each field equals its value,
#    ignoring case (denominationunitelegale: contains it). A field the data set lacks gives 400 and
#    {"error": ...}, as the real service does.
#  - POST /taxation_customs/vies/services/checkVatService    (the EU's VIES checkVat, SOAP 1.1):
#    a French number is valid when its key is (12 + 3 * (SIREN mod 97)) mod 97 and the SIREN is in
#    the data; name and address come from its head office. A malformed number gives the
#    INVALID_INPUT fault.
#   python3 serveur.py [port]        (127.0.0.1, port 8091 by default)
import datetime, json, os, re, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs
from xml.sax.saxutils import escape

DONNEES = json.load(open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "entreprises.json"), encoding="utf-8"))
CHAMPS = {c for f in DONNEES for c in f} | {"siren", "siret", "denominationunitelegale", "libellecommuneetablissement",
                                           "codepostaletablissement", "codedepartementetablissement"}
TNS = "urn:ec.europa.eu:taxud:vies:services:checkVat:types"


def chercher(q):
    conditions = re.findall(r'(\w+)="([^"]*)"', q)
    if q.strip() and not conditions:
        raise ValueError("Unparsable query: " + q)
    for champ, _ in conditions:
        if champ not in CHAMPS:
            raise ValueError("Unknown field: " + champ)
    def correspond(f, champ, valeur):
        v = (f.get(champ) or "").upper()
        return valeur.upper() in v if champ == "denominationunitelegale" else v == valeur.upper()
    return [f for f in DONNEES if all(correspond(f, c, v) for c, v in conditions)]


def enveloppe(corps):
    return ('<?xml version="1.0" encoding="UTF-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            '<soap:Body>' + corps + '</soap:Body></soap:Envelope>').encode("utf-8")


def check_vat(pays, numero):
    if not re.fullmatch(r"[A-Z]{2}", pays) or not re.fullmatch(r"[0-9A-Z]{2,12}", numero):
        return 500, enveloppe('<soap:Fault><faultcode>soap:Server</faultcode><faultstring>INVALID_INPUT</faultstring></soap:Fault>')
    siege = None
    if pays == "FR" and re.fullmatch(r"\d{11}", numero) and int(numero[:2]) == (12 + 3 * (int(numero[2:]) % 97)) % 97:
        siege = next((f for f in DONNEES if f["siren"] == numero[2:] and f.get("etablissementsiege") == "oui"), None)
    nom, adresse = "---", "---"
    if siege:
        nom = siege["denominationunitelegale"]
        adresse = " ".join(x for x in (siege.get("numerovoieetablissement"), siege.get("typevoieetablissement"),
                                        siege.get("libellevoieetablissement")) if x)
        adresse += "\n" + siege["codepostaletablissement"] + " " + siege["libellecommuneetablissement"]
    date = datetime.date.today().isoformat() + "+01:00"
    return 200, enveloppe('<checkVatResponse xmlns="%s"><countryCode>%s</countryCode><vatNumber>%s</vatNumber>'
                          '<requestDate>%s</requestDate><valid>%s</valid><name>%s</name><address>%s</address></checkVatResponse>'
                          % (TNS, pays, numero, date, "true" if siege else "false", escape(nom), escape(adresse)))


class Service(BaseHTTPRequestHandler):
    def repondre(self, code, corps, type_contenu):
        self.send_response(code)
        self.send_header("Content-Type", type_contenu)
        self.send_header("Content-Length", str(len(corps)))
        self.end_headers()
        self.wfile.write(corps)

    def do_GET(self):
        url = urlparse(self.path)
        if url.path.rstrip("/") != "/api/records/1.0/search":
            return self.repondre(404, b'{"error": "Unknown resource"}', "application/json")
        params = parse_qs(url.query)
        if params.get("dataset", [""])[0] != "sirene_v3":
            return self.repondre(404, b'{"error": "Unknown dataset"}', "application/json")
        q = params.get("q", [""])[0]
        try:
            trouves = chercher(q)
        except ValueError as e:
            return self.repondre(400, json.dumps({"error": str(e)}).encode("utf-8"), "application/json")
        reponse = {"nhits": len(trouves), "parameters": {"dataset": ["sirene_v3"], "q": q, "rows": 10, "format": "json", "timezone": "UTC"},
                   "records": [{"datasetid": "sirene_v3", "recordid": f["siret"], "fields": f,
                                "record_timestamp": "2024-01-15T10:20:00Z"} for f in trouves[:10]]}
        self.repondre(200, json.dumps(reponse, ensure_ascii=False).encode("utf-8"), "application/json; charset=utf-8")

    def do_POST(self):
        corps = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8", "replace")
        if urlparse(self.path).path != "/taxation_customs/vies/services/checkVatService":
            return self.repondre(404, b"", "text/plain")
        pays = re.search(r"<(?:\w+:)?countryCode[^>]*>([^<]*)<", corps)
        numero = re.search(r"<(?:\w+:)?vatNumber[^>]*>([^<]*)<", corps)
        code, reponse = check_vat(pays.group(1) if pays else "", numero.group(1) if numero else "")
        self.repondre(code, reponse, "text/xml; charset=utf-8")

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8091), Service).serve_forever()
