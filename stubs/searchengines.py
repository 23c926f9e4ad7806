#!/usr/bin/env python3
"""Stand-in for the servers of the six search engines the program asks (Baidu, Google, Soso,
Sogou, 360, Youdao), which can't be reached here. Run as the program's http_proxy on 127.0.0.1,
it gets each request's absolute URL and answers as the engine of that host, counting the pages of
its own small index (index.txt beside this file) that match the query. Usage: searchengines.py PORT
"""
import html
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

INDEX = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'index.txt')
# host: (the engine's name in the index, how it states a count, how it states none)
ENGINES = {
    'www.baidu.com': ('baidu', '百度为您找到相关结果约{}个', '抱歉没有找到与“{}”相关的网页。'),
    'www.google.com.hk': ('google', '找到约 {} 条结果', '找不到和您查询的“{}”相符的内容或信息。'),
    'www.soso.com': ('soso', '搜索到约{}项结果', '抱歉，没有找到与“{}”相关的网页。'),
    'www.sogou.com': ('sogou', '找到约{}条结果', '抱歉，没有找到与“{}”相关的网页。'),
    'www.so.com': ('360', '找到相关结果约{}个', '抱歉，未找到和“{}”相关的网页。'),
    'www.youdao.com': ('youdao', '共{}条结果', '没有找到与“{}”相关的网页。'),
}


def pages():
    """Each line of the index: engines that indexed the page, its age in days, its URL, and the
    domains it links to (comma-separated lists)."""
    with open(INDEX, encoding='utf-8') as f:
        for line in f:
            if line.strip() and not line.startswith('#'):
                engines, age, url, links = (line.split() + [''])[:4]
                yield engines.split(','), int(age), urlsplit(url).hostname, links.split(',')


def on(host, domain):
    return host == domain or host.endswith('.' + domain)


def count(engine, query, days):
    """site:D counts the pages on D or below it; domain:D, link:D and "D" the pages elsewhere that
    link to D; a bare D both. With days, only pages younger than that count."""
    if len(query) > 1 and query[0] == query[-1] == '"':
        kind, domain = 'link', query[1:-1]
    elif query.split(':')[0] in ('site', 'domain', 'link'):
        kind, domain = query.split(':', 1)
    else:
        kind, domain = '', query
    n = 0
    for engines, age, host, links in pages():
        if engine in engines and (not days or age < days):
            linked = not on(host, domain) and any(on(link, domain) for link in links if link)
            n += on(host, domain) if kind == 'site' else linked if kind else on(host, domain) or linked
    return n


class Engine(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = url.hostname or self.headers.get('Host', '').split(':')[0]
        if host not in ENGINES:
            self.send_error(404)
            return
        name, found, none = ENGINES[host]
        args = parse_qs(url.query)
        query = next((args[k][0] for k in ('wd', 'q1', 'q', 'w', 'query') if k in args), '')
        n = count(name, query, int(args.get('lm', ['0'])[0]))
        text = found.format('{:,}'.format(n)) if n else none.format(html.escape(query))
        body = ('<html><head><meta charset="utf-8"><title>%s</title></head><body><p>%s</p></body></html>'
                % (html.escape(query), text)).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/html; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Engine).serve_forever()
