# Stand-in for the error-report mail server: SMTP on 127.0.0.1 port 25 with STARTTLS, any login
# accepted, each message received appended to a file.
# Usage: /usr/bin/python3 stubs/smtpd.py CERT KEY MAILFILE
import email, email.policy, ssl, sys, threading
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

cert, key, mailfile = sys.argv[1:4]


class Handler:
    async def handle_DATA(self, server, session, envelope):
        message = email.message_from_bytes(envelope.content, policy=email.policy.default)
        with open(mailfile, "a") as f:
            f.write("To: %s\nSubject: %s\n\n%s\n\n" % (", ".join(envelope.rcpt_tos), message["Subject"], message.get_content()))
        return "250 OK"


# Mono's TLS needs the old ciphers and TLS 1.0.
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.set_ciphers("DEFAULT:@SECLEVEL=0")
context.minimum_version = ssl.TLSVersion.TLSv1
context.load_cert_chain(cert, key)

controller = Controller(Handler(), hostname="127.0.0.1", port=25, tls_context=context,
                        authenticator=lambda server, session, envelope, mechanism, data: AuthResult(success=True))
controller.start()
threading.Event().wait()
