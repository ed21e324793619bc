#!/usr/bin/env python3
# Stand-in für die Suchmaschine, die GetGoogle fragt: die echte ist von hier nicht zu erreichen.
# Aufruf: suchserver.py PORT SEITENLISTE. Er dient nur auf 127.0.0.1. Die Seitenliste hat eine
# Seite je Zeile: die Adresse, ein Leerzeichen, der Titel. Ein GET von .../search?q=BEGRIFF
# antwortet eine HTML-Seite mit einer Zeile <p class=g><a href=ADRESSE>TITEL</a> für jede Seite,
# deren Adresse oder Titel den Begriff hält, ohne Rücksicht auf Groß- und Kleinschreibung.
import sys
from http.server import HTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qs


class Suche(BaseHTTPRequestHandler):
	def do_GET(self):
		teile = urlsplit(self.path)
		if not teile.path.endswith("/search"):
			self.send_error(404)
			return
		begriff = parse_qs(teile.query).get("q", [""])[0].lower()
		zeilen = ["<html><body>"]
		with open(sys.argv[2], encoding="utf-8") as liste:
			for seite in liste:
				adresse, _, titel = seite.strip().partition(" ")
				if adresse and (begriff in adresse.lower() or begriff in titel.lower()):
					zeilen.append("<p class=g><a href=%s>%s</a>" % (adresse, titel))
		zeilen.append("</body></html>")
		antwort = "\n".join(zeilen).encode("utf-8")
		self.send_response(200)
		self.send_header("Content-Type", "text/html; charset=UTF-8")
		self.send_header("Content-Length", str(len(antwort)))
		self.end_headers()
		self.wfile.write(antwort)


HTTPServer(("127.0.0.1", int(sys.argv[1])), Suche).serve_forever()
