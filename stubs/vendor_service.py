"""Stand-in for the vendor's driver service (the codelibrary upload API), which cannot be reached
from here. The program reaches it as its HTTP proxy, so each request arrives with its full URL.

    python3 vendor_service.py <port>    (port 0 takes a free one; the port taken is printed)

update/post keeps the XML body with its data parameter; network_printer/post keeps the JSON body.
A body that parses is kept in memory and answered with code 0; one that doesn't, with a nonzero
code and the reason; any other path gets a 404.
"""
import json
import sys
import xml.etree.ElementTree as ET
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qs

uploads = {'update/post': [], 'network_printer/post': []}


def parse(kind, body, query):
    if kind == 'update/post':
        return {'data': parse_qs(query).get('data', [''])[0], 'xml': ET.fromstring(body)}
    return json.loads(body)


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        url = urlsplit(self.path)
        kind = url.path.split('/codelibrary/', 1)[-1]
        if not url.path.startswith('/codelibrary/') or kind not in uploads:
            self.send_error(404)
            return
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8', 'replace')
        try:
            uploads[kind].append(parse(kind, body, url.query))
            reply = {'code': 0, 'msg': '%s: %d upload(s) held' % (kind, len(uploads[kind]))}
        except (ValueError, ET.ParseError) as e:
            reply = {'code': 1, 'msg': 'body does not parse: %s' % e}
        data = json.dumps(reply).encode()
        self.send_response(200)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == '__main__':
    server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler)
    print(server.server_port, flush=True)
    server.serve_forever()
