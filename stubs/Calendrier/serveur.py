# Stand-in for the web calendar that BRIDATOIcs (009) downloads: serves the .ics files of this
# folder over HTTP (paie.ics: a calendar with two events); any other path gives 404.
#   python3 serveur.py [port]        (127.0.0.1, port 8092 by default)
import functools, os, sys
from http.server import SimpleHTTPRequestHandler, ThreadingHTTPServer

SimpleHTTPRequestHandler.extensions_map[".ics"] = "text/calendar; charset=utf-8"
SimpleHTTPRequestHandler.log_message = lambda *args: None
ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8092),
                    functools.partial(SimpleHTTPRequestHandler, directory=os.path.dirname(os.path.abspath(__file__)))).serve_forever()
