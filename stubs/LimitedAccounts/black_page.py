#!/usr/bin/env python3
# Stand-in for the Bank of Israel restricted-account page (http://www.bankisrael.gov.il/black.php)
# that TelraLio's ClsExternalIP.IsLimitedBankAccount reads. It answers
# GET /black.php?bank=..&snif=..&acct=.. with a windows-1255 HTML page whose <title> ends with
# "חשבון מוגבל" for an account in its own list below, and another title for any other account.
# Usage: python3 black_page.py <port>   (listens on 127.0.0.1; TelraLio's LimitedAccountsUrl
# setting points at http://127.0.0.1:<port>/black.php)
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse, parse_qs

# (bank, branch, account) of the restricted accounts, leading zeros dropped
RESTRICTED = {('12', '345', '123456'), ('10', '800', '99999'), ('20', '1', '7777777')}


def num(q, key):
    return (q.get(key, [''])[0].strip().lstrip('0')) or '0'


class Page(BaseHTTPRequestHandler):
    def do_GET(self):
        q = parse_qs(urlparse(self.path).query)
        acct = (num(q, 'bank'), num(q, 'snif'), num(q, 'acct'))
        title = 'בנק ישראל - חשבון מוגבל' if acct in RESTRICTED else 'בנק ישראל - החשבון אינו ברשימת המוגבלים'
        body = ('<html><head><title>%s</title></head><body dir="rtl"><p>בנק %s סניף %s חשבון %s</p>'
                '</body></html>' % ((title,) + acct)).encode('cp1255')
        self.send_response(200)
        self.send_header('Content-Type', 'text/html; charset=windows-1255')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    HTTPServer(('127.0.0.1', int(sys.argv[1])), Page).serve_forever()
