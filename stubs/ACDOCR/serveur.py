# Stand-in for the OCR web service that ACDOCR (009) calls at http://<URL>/ACDOCR/...: recognition
# is handed on to Debian's poppler-utils (pdftoppm, pages to images) and tesseract-ocr (hOCR with
# a box per character).
#  - POST /ACDOCR/Ocerise/<name>   (the PDF as multipart/form-data, as WebClient.UploadFile sends it)
#    answers the OCRDocumentWCF JSON that ACDOCR.OCRise reads: per page its size in pixels, its
#    number and its characters (nbocr, text, left, top, right, bottom, isSuspicious when tesseract's
#    confidence is under 60), a space between words and a '?' with no box at each line's end (read
#    back as a line break); informationsFacture holds the first 9-digit number that passes the
#    SIREN key (Luhn), with its page and confidence. No PDF is sent back (fileBase64 stays empty).
#  - POST /ACDOCR/Update/<siren>   stores the uploaded file as <folder>/<siren>.pdf.
#   python3 serveur.py <folder> [port]        (127.0.0.1, port 8093 by default)
import email.parser, json, os, re, subprocess, sys, tempfile
from html.parser import HTMLParser
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

dossier = sys.argv[1]
os.makedirs(dossier, exist_ok=True)


class Hocr(HTMLParser):
    """Reads tesseract's hOCR: lines of words of characters, each with its box and confidence."""
    def __init__(self):
        super().__init__()
        self.lignes, self.classes, self.cinfo = [], [], None

    def handle_starttag(self, tag, attrs):
        a = dict(attrs)
        classe = a.get("class", "")
        self.classes.append(classe)
        titre = a.get("title", "")
        if classe == "ocr_line":
            self.lignes.append([])
        elif classe == "ocrx_word" and self.lignes:
            self.lignes[-1].append([])
        elif classe == "ocrx_cinfo":
            boite = re.search(r"x_bboxes (\d+) (\d+) (\d+) (\d+)", titre)
            conf = re.search(r"x_conf ([\d.]+)", titre)
            self.cinfo = ([int(x) for x in boite.groups()] if boite else [0, 0, 0, 0], float(conf.group(1)) if conf else 0.0)

    def handle_endtag(self, tag):
        if self.classes and self.classes.pop() == "ocrx_cinfo":
            self.cinfo = None

    def handle_data(self, data):
        if self.cinfo and data.strip() and self.lignes and self.lignes[-1]:
            for c in data.strip():
                self.lignes[-1][-1].append((c, self.cinfo[0], self.cinfo[1]))


def luhn(nombre):
    total = 0
    for i, c in enumerate(reversed(nombre)):
        d = int(c) * (2 if i % 2 else 1)
        total += d - 9 if d > 9 else d
    return total % 10 == 0


def page_ocr(image, numero):
    hocr = subprocess.run(["tesseract", image, "stdout", "-c", "hocr_char_boxes=1", "hocr"],
                          capture_output=True, check=True).stdout.decode("utf-8")
    taille = re.search(r"class='ocr_page'[^>]*bbox 0 0 (\d+) (\d+)", hocr)
    lecteur = Hocr()
    lecteur.feed(hocr)
    caracteres, siren = [], None
    def ajoute(texte, boite, conf):
        caracteres.append({"bottom": boite[3], "isSuspicious": conf < 60, "left": boite[0], "nbocr": len(caracteres),
                           "right": boite[2], "text": texte, "top": boite[1]})
    for ligne in lecteur.lignes:
        mots = [m for m in ligne if m]
        for i, mot in enumerate(mots):
            if i > 0:
                precedent = mots[i - 1][-1][1]
                ajoute(" ", [precedent[2], precedent[1], mot[0][1][0], precedent[3]], 100.0)
            for c, boite, conf in mot:
                ajoute(c, boite, conf)
            texte = "".join(c for c, _, _ in mot)
            if siren is None and re.fullmatch(r"\d{9}", texte) and luhn(texte):
                siren = {"confidenceSiren": int(min(c for _, _, c in mot)), "page": numero, "siren": texte}
        ajoute("?", [0, 0, 0, 0], 100.0)
    return {"caracteres": caracteres, "height": int(taille.group(2)) if taille else 0, "informationsFacture": siren,
            "numeroPage": numero, "width": int(taille.group(1)) if taille else 0}


class Service(BaseHTTPRequestHandler):
    def repondre(self, code, corps, type_contenu="application/json; charset=utf-8"):
        self.send_response(code)
        self.send_header("Content-Type", type_contenu)
        self.send_header("Content-Length", str(len(corps)))
        self.end_headers()
        self.wfile.write(corps)

    def fichier_envoye(self):
        corps = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        message = email.parser.BytesParser().parsebytes(b"Content-Type: " + self.headers.get("Content-Type", "").encode() + b"\r\n\r\n" + corps)
        parties = message.get_payload() if message.is_multipart() else []
        return parties[0].get_payload(decode=True) if parties else corps

    def do_POST(self):
        chemin = self.path.split("?")[0].split("/")
        if len(chemin) != 4 or chemin[1] != "ACDOCR" or chemin[2] not in ("Ocerise", "Update"):
            return self.repondre(404, b"{}")
        contenu = self.fichier_envoye()
        if chemin[2] == "Update":
            with open(os.path.join(dossier, os.path.basename(chemin[3]) + ".pdf"), "wb") as f:
                f.write(contenu)
            return self.repondre(200, b"{}")
        with tempfile.TemporaryDirectory() as tmp:
            pdf = os.path.join(tmp, "document.pdf")
            with open(pdf, "wb") as f:
                f.write(contenu)
            try:
                subprocess.run(["pdftoppm", "-r", "150", "-png", pdf, os.path.join(tmp, "page")], capture_output=True, check=True)
                images = sorted((f for f in os.listdir(tmp) if f.endswith(".png")), key=lambda f: int(re.search(r"(\d+)\.png$", f).group(1)))
                pages = [page_ocr(os.path.join(tmp, image), i + 1) for i, image in enumerate(images)]
            except subprocess.CalledProcessError as e:
                return self.repondre(500, json.dumps({"erreur": e.stderr.decode("utf-8", "replace")}).encode("utf-8"))
        self.repondre(200, json.dumps({"fileBase64": None, "pages": pages}, ensure_ascii=False).encode("utf-8"))

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 8093), Service).serve_forever()
