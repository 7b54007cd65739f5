"""Stand-in for the supplier system's AutoComplete SOAP web service (namespace http://tempuri.org/).

Answers getSupplierNameList, getSupplierIDByName and getSupplierNameByID over the supplier list in
suppliers.csv (SupplierID,SupplierName), read on every call.
Usage: python3 supplier-service.py HOST PORT
"""
import csv
import os
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.etree import ElementTree
from xml.sax.saxutils import escape

NS = "http://tempuri.org/"
LIST = os.path.join(os.path.dirname(os.path.abspath(__file__)), "suppliers.csv")


def suppliers():
    with open(LIST, newline="", encoding="utf-8") as f:
        return [(r["SupplierID"], r["SupplierName"]) for r in csv.DictReader(f)]


def like(pattern, text):
    """SQL LIKE, case-insensitive, the name containing the pattern; '%' any text, '_' one character."""
    regex = "".join(".*" if c == "%" else "." if c == "_" else re.escape(c) for c in pattern)
    return re.search(regex, text, re.IGNORECASE | re.DOTALL) is not None


def name_list(args):
    count = int(args.get("count") or 0)
    names = sorted(n for _, n in suppliers() if like(args.get("prefixText") or "", n))
    return "".join("<string>%s</string>" % escape(n) for n in names[:max(count, 0)])


def id_by_name(args):
    return next((escape(i) for i, n in suppliers() if n == args.get("SupplierName")), None)


def name_by_id(args):
    return next((escape(n) for i, n in suppliers() if i == args.get("SupplierID")), None)


METHODS = {"getSupplierNameList": name_list, "getSupplierIDByName": id_by_name, "getSupplierNameByID": name_by_id}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        call = ElementTree.fromstring(body).find("{http://schemas.xmlsoap.org/soap/envelope/}Body")[0]
        method = call.tag.split("}")[-1]
        args = {child.tag.split("}")[-1]: child.text for child in call}
        result = METHODS[method](args)
        inner = "" if result is None else "<%sResult>%s</%sResult>" % (method, result, method)
        answer = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
                  '<soap:Body><%sResponse xmlns="%s">%s</%sResponse></soap:Body></soap:Envelope>' % (method, NS, inner, method))
        data = answer.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, format, *args):
        sys.stderr.write("%s\n" % (format % args))


if __name__ == "__main__":
    ThreadingHTTPServer((sys.argv[1], int(sys.argv[2])), Handler).serve_forever()
