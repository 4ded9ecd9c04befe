#!/usr/bin/env python3
# Stand-in for the outside services the message senders (src/Class, SendServiceReminder) reach over HTTP:
# - the SMS / WhatsApp API gateways: the program GETs the URL template of CALLSMSAPI with @MobileNo and
#   @Message filled in; this answers 200 and appends the request line to the log file;
# - WhatsApp Web's chat page for the Selenium sender: /wa/send?phone=N shows a message box and a send
#   button; Enter or the click GETs /wa/sent?phone=N&text=..., which is logged the same way;
# - the internet probe (WebClient on http://www.google.com) when the program runs with
#   http_proxy=http://127.0.0.1:<port>: a proxied GET is answered 200 and logged as well.
# GET /log answers with the log so far (and is not logged itself): that is how the tests read it.
# Usage: python3 gateway.py <port> <logfile>
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PAGE = """<!DOCTYPE html><html><head><title>WhatsApp stand-in</title></head><body>
<div id="side">chats</div><div id="main"><header>%s</header><footer>
<div contenteditable="true" id="box" style="border:1px solid #888;min-height:2em"></div>
<span data-icon="send" id="send">send</span></footer></div>
<script>
try { localStorage.setItem('wa', '1'); } catch (e) {}
function sent() {
  var box = document.getElementById('box');
  new Image().src = '/wa/sent' + location.search + '&text=' + encodeURIComponent(box.innerText.trim());
  box.innerText = '';
}
document.getElementById('box').addEventListener('keydown', function (e) { if (e.key === 'Enter') { e.preventDefault(); sent(); } });
document.getElementById('send').addEventListener('click', sent);
</script></body></html>"""


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path == "/log":
            with open(sys.argv[2], "a+", encoding="utf-8") as log:
                log.seek(0)
                body = log.read().encode("utf-8")
        else:
            with open(sys.argv[2], "a", encoding="utf-8") as log:
                log.write(self.requestline + "\n")
            body = (PAGE % self.path if self.path.startswith("/wa/send") else "OK").encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
