# Stand-in for the SMTP server that BRIDATOEnvoiEmail (009) sends through: it receives each mail
# (HELO/EHLO, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT; no authentication, no TLS) and stores it
# as it came, in <folder>/<n>.eml, and as <folder>/dernier.eml for the last one. The envelope is
# written before the message in X-Envelope-From / X-Envelope-To lines (Bcc shows only there).
#   python3 serveur.py <folder> [port]        (127.0.0.1, port 2525 by default)
import os, socketserver, sys, threading

dossier = sys.argv[1]
os.makedirs(dossier, exist_ok=True)
verrou = threading.Lock()


class Session(socketserver.StreamRequestHandler):
    def dire(self, ligne):
        self.wfile.write((ligne + "\r\n").encode("ascii"))

    def handle(self):
        expediteur, destinataires = None, []
        self.dire("220 bridato.test SMTP stand-in")
        while True:
            ligne = self.rfile.readline()
            if not ligne:
                return
            commande = ligne.decode("utf-8", "replace").strip()
            verbe = commande[:4].upper()
            if verbe in ("HELO", "EHLO"):
                self.dire("250 bridato.test")
            elif commande.upper().startswith("MAIL FROM:"):
                expediteur, destinataires = commande[10:].strip(), []
                self.dire("250 OK")
            elif commande.upper().startswith("RCPT TO:"):
                if expediteur is None:
                    self.dire("503 MAIL first")
                else:
                    destinataires.append(commande[8:].strip())
                    self.dire("250 OK")
            elif verbe == "DATA":
                if not destinataires:
                    self.dire("503 RCPT first")
                    continue
                self.dire("354 End data with <CR><LF>.<CR><LF>")
                lignes = []
                while True:
                    l = self.rfile.readline()
                    if not l or l.rstrip(b"\r\n") == b".":
                        break
                    lignes.append(l[1:] if l.startswith(b"..") else l)
                self.stocker(expediteur, destinataires, b"".join(lignes))
                expediteur, destinataires = None, []
                self.dire("250 OK stored")
            elif verbe == "RSET":
                expediteur, destinataires = None, []
                self.dire("250 OK")
            elif verbe == "NOOP":
                self.dire("250 OK")
            elif verbe == "QUIT":
                self.dire("221 Bye")
                return
            else:
                self.dire("502 Command not implemented")

    def stocker(self, expediteur, destinataires, message):
        entete = ("X-Envelope-From: %s\r\nX-Envelope-To: %s\r\n" % (expediteur, ", ".join(destinataires))).encode("utf-8")
        with verrou:
            n = len([f for f in os.listdir(dossier) if f[:-4].isdigit()])
            for nom in ("%d.eml" % n, "dernier.eml"):
                with open(os.path.join(dossier, nom), "wb") as f:
                    f.write(entete + message)


class Serveur(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


Serveur(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 2525), Session).serve_forever()
