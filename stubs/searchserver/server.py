#!/usr/bin/env python3
# Stand-in for the web search service and the web (stubs/searchserver).
# Serves the files under a folder (default: pages/ beside this script) and answers
#   GET /search?q=words&start=0&count=10[&type=pdf][&site=domain][&lang=..]
# with one line per hit, "URL<TAB>title<TAB>MIME type" (UTF-8), best match first.
# A file matches when any query word occurs in its text (case-insensitive); files holding more
# of the words come first, then those where they occur more often.
# site=D keeps files under the folder D/ (pages/D/...) or served from host D.
# Usage: python3 server.py [port (8095)] [pages folder] [pid: stop when that process ends (tests)]
import functools, html, http.server, os, re, subprocess, sys, threading, time, urllib.parse

ROOT = os.path.abspath(sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(__file__), 'pages'))
PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8095


def read_doc(path):
    """(text, title) of an HTML (charset from its meta, else UTF-8) or PDF file."""
    if path.lower().endswith('.pdf'):
        out = subprocess.run(['pdftotext', '-enc', 'UTF-8', path, '-'], capture_output=True).stdout
        return out.decode('utf-8', 'replace'), os.path.basename(path)
    raw = open(path, 'rb').read()
    m = re.search(rb'charset=["\']?([\w-]+)', raw[:4096], re.I)
    try:
        s = raw.decode(m.group(1).decode() if m else 'utf-8', 'replace')
    except LookupError:
        s = raw.decode('utf-8', 'replace')
    t = re.search(r'<title[^>]*>(.*?)</title>', s, re.I | re.S)
    s = re.sub(r'<(script|style)\b.*?</\1>', ' ', s, flags=re.I | re.S)
    return html.unescape(re.sub(r'<[^>]+>', ' ', s)), html.unescape(t.group(1).strip()) if t else ''


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        if url.path != '/search':
            return super().do_GET()
        qs = urllib.parse.parse_qs(url.query)
        words = [w.lower() for w in qs.get('q', [''])[0].replace('\u3000', ' ').split()]
        ftype = qs.get('type', [''])[0].lower()
        sites = [s.lower() for s in qs.get('site', []) if s]
        host = (self.headers.get('Host') or '127.0.0.1:%d' % PORT).lower()
        hits = []
        for folder, _, files in os.walk(ROOT):
            for name in files:
                ext = os.path.splitext(name)[1].lower()
                if ext not in ('.html', '.htm', '.pdf') or (ftype and ext != '.' + ftype):
                    continue
                rel = os.path.relpath(os.path.join(folder, name), ROOT).replace(os.sep, '/')
                if sites and not any(host.split(':')[0].endswith(s) or rel.lower().startswith(s + '/') for s in sites):
                    continue
                text, title = read_doc(os.path.join(folder, name))
                low = (title + ' ' + text).lower()
                found = sum(w in low for w in words)
                if found:
                    mime = 'application/pdf' if ext == '.pdf' else 'text/html'
                    hits.append((-found, -sum(low.count(w) for w in words), rel, title or name, mime))
        hits.sort()
        start, count = int(qs.get('start', ['0'])[0]), int(qs.get('count', ['10'])[0])
        body = ''.join('http://%s/%s\t%s\t%s\n' % (host, urllib.parse.quote(rel), title.replace('\t', ' ').replace('\n', ' '), mime)
                       for _, _, rel, title, mime in hits[start:start + count]).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def follow(pid):
    while True:
        time.sleep(1)
        try:
            os.kill(pid, 0)
        except OSError:
            os._exit(0)


if __name__ == '__main__':
    if len(sys.argv) > 3:
        threading.Thread(target=follow, args=(int(sys.argv[3]),), daemon=True).start()
    http.server.ThreadingHTTPServer(('127.0.0.1', PORT), functools.partial(Handler, directory=ROOT)).serve_forever()
