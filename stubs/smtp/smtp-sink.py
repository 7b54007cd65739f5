#!/usr/bin/env python3
"""Stand-in for the company mail server: an SMTP sink on this machine.

Receives every message sent to it and stores it, as received, in a folder (one .eml file a
message), so a run shows what the site sent. Usage: smtp-sink.py HOST PORT FOLDER
"""
import asyncore
import os
import sys
import time
import warnings

warnings.simplefilter('ignore', DeprecationWarning)
import smtpd  # noqa: E402  (Python 3.11 standard library)


class Sink(smtpd.SMTPServer):
    def __init__(self, address, folder):
        super().__init__(address, None, decode_data=False)
        self.folder = folder
        self.count = 0

    def process_message(self, peer, mailfrom, rcpttos, data, **kwargs):
        self.count += 1
        name = '%d-%06d.eml' % (int(time.time() * 1000), self.count)
        with open(os.path.join(self.folder, name), 'wb') as f:
            f.write(b'X-Envelope-From: ' + mailfrom.encode() + b'\r\n')
            f.write(b'X-Envelope-To: ' + ', '.join(rcpttos).encode() + b'\r\n')
            f.write(data)
        return None


if __name__ == '__main__':
    host, port, folder = sys.argv[1], int(sys.argv[2]), sys.argv[3]
    os.makedirs(folder, exist_ok=True)
    Sink((host, port), folder)
    asyncore.loop()
