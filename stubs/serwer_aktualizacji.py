#!/usr/bin/python3
"""serwer_aktualizacji.py - a stand-in for the program's update server (an FTP server).

The program (Program > Sprawdź aktualizację, the monthly check at start, the status label labelA)
asks the FTP file named by its setting `adres` (ftp://HOST:PORT/PATH, with the account in the
settings `login` and `haslo`) for its date (MDTM) and size (SIZE), and downloads it (RETR): a zip
whose entries under "64bit/bez ins/" are the new program files. The file's modification time is
the version date: newer than the program's (29/01/2016) means an update.

This serves FOLDER read-only over FTP on 127.0.0.1:PORT to the one account LOGIN/HASLO, with
Debian's python3-pyftpdlib. SIZE is answered in ASCII mode too, as vsftpd does: Mono's FtpWebRequest
sends no TYPE I before SIZE (.NET's does), and pyftpdlib alone would refuse it. Put the update zip in FOLDER and set its time (touch -d 2026-01-01 ...).

Usage: /usr/bin/python3 stubs/serwer_aktualizacji.py FOLDER PORT LOGIN HASLO
  then point the program at it (HKCU\\SOFTWARE\\analizauSD, under Mono ~/.mono/registry):
  adres=ftp://127.0.0.1:PORT/aktualizacja.zip  login=LOGIN  haslo=HASLO
Runs until stopped (Ctrl+C or a kill of its process).
"""
import logging
import sys

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        typ, self._current_type = self._current_type, "i"
        try:
            FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = typ


def main():
    if len(sys.argv) != 5:
        sys.exit(__doc__)
    folder, port, login, haslo = sys.argv[1], int(sys.argv[2]), sys.argv[3], sys.argv[4]
    logging.basicConfig(level=logging.INFO, format="serwer_aktualizacji: %(message)s")
    authorizer = DummyAuthorizer()
    authorizer.add_user(login, haslo, folder, perm="elr")
    handler = Handler
    handler.authorizer = authorizer
    handler.passive_ports = range(port + 1, port + 5)
    server = FTPServer(("127.0.0.1", port), handler)
    server.serve_forever()


if __name__ == "__main__":
    main()
