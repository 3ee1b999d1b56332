#!/usr/bin/env python3
"""Stand-in for the shop-window platform that the retrieval (Tasks.Waka01,
SchaufensterArtikeldatenAbrufer) calls by HTTP GET on 127.0.0.1.

GET /artikel?gln=&artnr=&aa=&model=&color=&gtin= answers a JSON array computed from the article
file the server is started with: per article that matches every non-empty filter an object with
id, producerGln, producerItemNumber, name, producerVariation, colour and its (matching) GTINs under
variants, the GTINs last as the parser wants them; an article without GTINs gives an error entry
{"errmsg": ...}. Other paths answer 404.

    python3 stubs/schaufenster.py ARTIKELDATEI [PORT]

ARTIKELDATEI: a JSON list of {"gln", "artnr", "aa", "modell", "farbe", "gtins": [...]}.
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

FILTER = {"gln": "gln", "artnr": "artnr", "aa": "aa", "model": "modell", "color": "farbe"}


def antwort(artikel, abfrage):
    werte = {k: v[0] for k, v in parse_qs(abfrage).items()}
    ergebnis = []
    for nr, a in enumerate(artikel, 1):
        if any(werte[k] != a.get(feld) for k, feld in FILTER.items() if k in werte):
            continue
        gtins = [g for g in a.get("gtins", []) if werte.get("gtin", g) == g]
        if "gtin" in werte and not gtins:
            continue
        if not gtins:
            ergebnis.append({"errmsg": "Artikel %s hat keine GTIN." % a.get("artnr")})
        else:
            ergebnis.append({"id": str(nr), "producerGln": a.get("gln"), "producerItemNumber": a.get("artnr"),
                             "name": a.get("modell"), "producerVariation": a.get("aa"), "colour": a.get("farbe"),
                             "variants": [{"gtin": g} for g in gtins]})
    return ergebnis


class Schaufenster(BaseHTTPRequestHandler):
    def do_GET(self):
        teile = urlsplit(self.path)
        if teile.path != "/artikel":
            self.send_error(404)
            return
        text = json.dumps(antwort(self.server.artikel, teile.query)).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(text)))
        self.end_headers()
        self.wfile.write(text)


if __name__ == "__main__":
    server = HTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 18071), Schaufenster)
    with open(sys.argv[1], encoding="utf-8") as datei:
        server.artikel = json.load(datei)
    server.serve_forever()
