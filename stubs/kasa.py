#!/usr/bin/env python3
"""kasa.py - a plain stand-in for the fiscal cash register device (Python 3, standard library only).

It serves a card folder (a journal backup tree: metryka.txt, index.xml, index.sig, historia/,
dziennik/ with the day .dat/.xml files) and answers the program's comm.cs / lann.cs the way the
register would: identification and unique number, card info, the listing (names, types, sizes,
dates), each file's bytes, day verification (SHA-1 of the day's .dat recomputed here, the whole
file or the file cut after its last LF at index <= length-35, as Form1.CalculateSHA1 does with
comm.nowaWeryfikacja), copy printing (each request is appended as one JSON line to --print-log)
and the device's error codes for a missing card (--no-card) or a missing file.

Families (--family), each on one transport:
  esc   "Kasa E" register, ESC commands, serial (--serial PATH); also answers the Mera/printer
        ESC B0..B3 commands (ls verification, HE copy printing), which the program may choose
  mera  Mera E variant (same wire, model 128 by default: the program then uses ESC B0..B3)
  stx   K10/K11/D10/Zeta, STX frames, serial (--serial PATH);
        models 149/150 also answer ESC FE, as a Zeta/D10 found through the ESC dialog option
  df5e  DF5e, STX..ETX+XOR frames, serial (--serial PATH)
  lan   "Kasa E" behind the LAN modem, lann.cs framing and password, TCP 127.0.0.1:--tcp PORT
Examples:
  python3 stubs/kasa.py --family esc  --root CARD --serial /tmp/kasa-pty --print-log /tmp/druk.log
  python3 stubs/kasa.py --family lan  --root CARD --tcp 1001 --password XXXXXXXX
      (the connect dialog's LAN tab: IP 127.0.0.1, port 1001, the same 8-character password)
  python3 stubs/kasa.py --family stx  --root CARD --serial /tmp/kasa-pty --model 150
(stubs/serial.sh makes the pty pair with socat and starts this program on one end; the program
then opens /dev/ttyS<N> under LD_PRELOAD=stubs/ptyshim.so.)
Checksums: STX and LAN use CRC-16/ARC (poly 0x8005 reflected, init 0, no final XOR), the
definition of the program's Crc16 (src/AnalizaSprzedazy/Crc16.cs), written here again; the STX frame carries it as 4 upper-case ASCII hex digits, the LAN frame as its low
byte then its high byte. Request checksums are only logged when they differ (--strict-crc: LAN
answers status 1, "CRC error in the PC frame").
"""
import argparse, errno, hashlib, json, os, re, select, socketserver, sys, time, tty

ACK, NAK, ESC, STX, ETX = 0x06, 0x15, 0x1B, 0x02, 0x03
LAN_PREFIX = bytes([0x45, 0x4C, 0x5A, 0x41, 0x42])  # the 5-letter prefix lann.cs writes and checks
ARGS = None


def log(*a):
    if ARGS and ARGS.verbose:
        print(time.strftime('%H:%M:%S'), *a, file=sys.stderr, flush=True)


def crc16(data):
    """CRC-16/ARC: crc16(b'123456789') == 0xBB3D."""
    crc = 0
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def stx_crc(body):
    return b'%04X' % crc16(body)


class Card:
    """The served folder. Entry names are card-relative paths with '/', directories first."""

    def __init__(self, root, unique=None, label=None, no_card=False, verify='lenient'):
        self.root, self.no_card, self.verify_mode = os.path.abspath(root), no_card, verify
        meta = ''
        if os.path.isfile(os.path.join(self.root, 'metryka.txt')):
            meta = open(os.path.join(self.root, 'metryka.txt'), encoding='iso-8859-2').read()
        m = re.search(r'^numer unikatowy:\s*(\S+)', meta, re.M)
        hist = sorted(os.listdir(os.path.join(self.root, 'historia'))) if os.path.isdir(
            os.path.join(self.root, 'historia')) else []
        self.unique = unique or (m.group(1) if m else None) or (
            os.path.splitext(hist[0])[0] if hist else 'ABC12345678')
        m = re.search(r'^etykieta:.*?(EJ_\S*)', meta, re.M)
        self.label = label or (m.group(1) if m else 'EJ_' + self.unique + '_0001')
        self.entries = []  # (rel, is_dir, size, yyyyMMddHHmmss)
        self._walk('')
        self.files = {e[0]: e for e in self.entries if not e[1]}
        self.days = {}  # day number -> (full SHA-1, cut SHA-1)
        for rel in self.files:
            if rel.lower().endswith('.xml') and os.path.splitext(rel)[0] + '.dat' in self.files:
                m = re.search(r'<Info\b[^>]*\bdaynumber="(\d+)"', self.read(rel).decode('latin-1'))
                if m:
                    self.days[int(m.group(1))] = self.hashes(self.read(os.path.splitext(rel)[0] + '.dat'))

    def _walk(self, rel):
        names = sorted(os.listdir(os.path.join(self.root, rel)))
        paths = [(rel + '/' + n) if rel else n for n in names]
        for p in [p for p in paths if os.path.isfile(os.path.join(self.root, p))]:
            self.entries.append((p, False, os.path.getsize(os.path.join(self.root, p)), self.date(p)))
        for p in [p for p in paths if os.path.isdir(os.path.join(self.root, p))]:
            self.entries.append((p, True, 0, self.date(p)))
            self._walk(p)

    def date(self, rel):
        return time.strftime('%Y%m%d%H%M%S', time.localtime(os.path.getmtime(os.path.join(self.root, rel))))

    @staticmethod
    def hashes(data):
        cut = data
        for i in range(len(data) - 35, -1, -1):
            if data[i] == 10:
                cut = data[:i + 1]
                break
        return hashlib.sha1(data).hexdigest().upper(), hashlib.sha1(cut).hexdigest().upper()

    def find(self, name):
        """Program-side path ('0::\\a\\b', '0:\\a\\b', ':\\a\\b', 'H0:\\a\\b', 'H\\a\\b', ...) -> rel or None."""
        s = name.strip(' \0').replace('\\', '/')
        s = re.sub(r'^H(?=[0:/])', '', s)
        s = re.sub(r'^0(?=[:/])', '', s).lstrip(':').lstrip('/')
        return s if s in self.files and '..' not in s.split('/') else None

    def read(self, rel):
        with open(os.path.join(self.root, rel), 'rb') as f:
            return f.read()

    def verify(self, day, sha):
        h = self.days.get(day)
        sha = sha.strip(' \0').upper()
        ok = bool(h) and (sha == h[0] if self.verify_mode == 'full' else sha == h[1]
                          if self.verify_mode == 'truncated' else sha in h)
        log('verify day', day, sha, '->', 'OK' if ok else 'NOT verified')
        return ok


def print_log(family, kind, day, first=None, last=None, raw=b''):
    rec = {'time': time.strftime('%Y-%m-%d %H:%M:%S'), 'family': family, 'kind': kind, 'day': day,
           'from': first, 'to': last, 'raw': raw.decode('latin-1')}
    log('print', rec)
    if ARGS.print_log:
        with open(ARGS.print_log, 'a', encoding='utf-8') as f:
            f.write(json.dumps(rec, ensure_ascii=False) + '\n')


class KasaE:
    """ESC h / ESC 1D logic of the Kasa E register, shared by the serial ESC and the LAN family."""
    EXT_NO_CARD, EXT_NO_NAME, EXT_NO_FILE = 2, 4, 5

    def __init__(self, card):
        self.card, self.pos, self.data, self.fpos, self.ext = card, 0, None, 0, 0

    @staticmethod
    def block(body):
        return (bytes(body) + bytes(215))[:215]

    def error(self, code):
        self.ext = code
        return self.block([0x86])

    def sub(self, sub, rest=b''):
        """Answer (215 bytes) to ESC h <sub> [rest]."""
        c = self.card
        if sub in (0, 1, 2, 3) and c.no_card:
            return self.error(self.EXT_NO_CARD)
        if sub == 0:
            return self.block(b'\0' + c.unique.encode() + b'\0' + c.label.encode() + b'\0')
        if sub in (1, 2):
            self.pos = 0 if sub == 1 else self.pos
            if self.pos >= len(c.entries):
                return self.block([0, 0])
            rel, is_dir, size, date = c.entries[self.pos]
            self.pos += 1
            name = (':\\' + rel.replace('/', '\\')).encode('latin-1')[:199]
            return self.block([0, 1 if is_dir else 3] + list(size.to_bytes(4, 'little'))
                              + list(bytes.fromhex(date)) + [0] + list(name) + [0])
        if sub == 3:
            rel = c.find(rest.split(b'\0')[0].decode('latin-1'))
            if rel is None:
                self.data = None
                return self.error(self.EXT_NO_FILE)
            self.data, self.fpos = c.read(rel), 0
        if sub in (3, 4):
            if self.data is None:
                return self.error(self.EXT_NO_NAME)
            chunk = self.data[self.fpos:self.fpos + 213]
            self.fpos += len(chunk)
            if not chunk:
                self.data = None
            return self.block([0, len(chunk)] + list(chunk))
        return self.block([108])  # parameter out of range


class Device:
    """One serial/TCP peer: parse(buf) consumes one complete request and returns its length, or 0."""
    family = ''

    def __init__(self, card, args):
        self.card, self.args, self.send = card, args, None
        self.model = args.model

    def reset(self):
        pass


class EscDevice(Device):
    family = 'esc'

    def __init__(self, card, args):
        super().__init__(card, args)
        self.kasa, self.expect, self.errtext = KasaE(card), None, ''
        self.mlist, self.mdata, self.mpos = [], None, 0

    def reset(self):
        self.expect = None

    def parse(self, b):
        if self.expect == 'h':  # sub-code after ESC h
            need = 201 if b[0] == 3 else 1
            if len(b) < need:
                return 0
            self.expect = None
            self.send(self.kasa.sub(b[0], b[1:need]))
            return need
        if self.expect == 'x':  # sub-code after ESC 1D
            self.expect = None
            if b[0] == 1:
                self.send(bytes([0, 0, self.kasa.ext]))
            else:
                self.send(bytes([ACK]) + b'Brak dodatkowych informacji')
            return 1
        if self.expect == 'v':  # report number (2 bytes LE) + 40 hex chars after ESC F6
            if len(b) < 42:
                return 0
            self.expect = None
            ok = self.card.verify(b[0] + 256 * b[1], b[2:42].decode('latin-1'))
            self.send(bytes([0x00 if ok else 0x87]))
            return 42
        if b[0] == STX:  # STX probe (XTR) sent to models 124/129: a device without STX stays silent
            k = b.find(bytes([ETX]), 1)
            return 0 if k < 0 else k + 1
        if b[0] != ESC:
            log('dropped byte', b[:1].hex())
            return 1
        if len(b) < 2:
            return 0
        c = b[1]
        if c == 0xFE:
            self.send(bytes([ACK, self.model, self.args.version]))
        elif c == 0x71:
            self.send(bytes([ACK]) + self.card.unique.encode())
        elif c == 0x94:
            self.send(bytes([0]))
        elif c in (0x68, 0x1D, 0xF6):
            self.expect = {0x68: 'h', 0x1D: 'x', 0xF6: 'v'}[c]
            self.send(bytes([ACK]))
        elif c == 0x70:
            self.send(bytes([ACK]))
        elif c == 0xA0:
            if len(b) < 3:
                return 0
            self.send(b'\x06\x00\x00\x00' + self.errtext.encode('cp852'))
            return 3
        elif c == 0xB0:
            k = b.find(b'\x1b\xb3', 2)
            if k < 0:
                return 0
            self.b0(b[2:k])
            return k + 2
        else:
            log('unknown ESC command', b[:2].hex())
        return 2

    def nak(self, text):
        self.errtext = text
        self.send(bytes([NAK]))

    @staticmethod
    def frame(code, payload, trailer):
        n = len(payload) + 3 + trailer
        return bytes([0x02, 0x00, n >> 8, n & 0xFF]) + code + payload + bytes(trailer)

    def b0(self, cmd):
        """Mera / fiscal printer commands framed ESC B0 <cmd> ESC B3."""
        c = self.card
        if cmd.startswith(b'ls'):
            num, _, sha = cmd[2:].partition(b'\n')
            if c.verify(int(num or b'-1'), sha.decode('latin-1')):
                self.send(bytes([ACK]))
            else:
                self.nak('Niezgodny podpis raportu dobowego ' + num.decode())
        elif cmd.startswith(b'HE') and len(cmd) > 2 and cmd[2:3] in b'ZAR':
            day, *rng = cmd[3:].split(b'\n')
            kind = {b'Z': 'daily report', b'A': 'whole day', b'R': 'receipts'}[cmd[2:3]]
            print_log(self.family, kind, day.decode(), *(int(x) for x in rng[:2]), raw=cmd)
            self.send(bytes([ACK]))
        elif c.no_card and cmd.startswith(b'Le'):
            self.nak('Brak karty')
        elif cmd == b'LeI':
            self.send(self.frame(b'LeI', (c.unique + '\n' + c.label).encode(), 1))
        elif cmd in (b'LeLBT', b'LeLCT'):
            if cmd == b'LeLBT':
                self.mlist, chunk = [], []
                for rel, is_dir, size, date in c.entries:
                    chunk.append('%s\n%X\n%s' % (('d0:/' if is_dir else 'f0:/') + rel, size, date))
                    if sum(len(x) + 1 for x in chunk) > 800:
                        self.mlist.append('\n'.join(chunk))
                        chunk = []
                if chunk:
                    self.mlist.append('\n'.join(chunk))
            if self.mlist:
                self.send(self.frame(b'LeL', self.mlist.pop(0).encode('latin-1'), 1))
            else:
                self.send(self.frame(b'LeN', b'', 1))
        elif cmd.startswith(b'LeBRAW\n') or cmd == b'LeC':
            if cmd != b'LeC':
                rel = c.find(cmd[7:].decode('latin-1'))
                if rel is None:
                    self.mdata = None
                    return self.nak('Podany plik nie istnieje')
                self.mdata, self.mpos = c.read(rel), 0
            if self.mdata is None:
                return self.nak('Nie podano nazwy pliku')
            chunk = self.mdata[self.mpos:self.mpos + 512]
            self.mpos += len(chunk)
            if chunk:
                self.send(self.frame(b'LeB', chunk, 3))
            else:
                self.mdata = None
                self.send(self.frame(b'LeE', b'', 3))
        else:
            self.nak('Nieznany rozkaz')


class MeraDevice(EscDevice):
    family = 'mera'


STX_NAMES = {147: 'K10', 149: 'D10', 150: 'Zeta', 257: 'K11'}
STX_ERR = {'900': 'Brak karty', '923': 'Podany plik nie istnieje', '950': 'Nieznany rozkaz'}


class StxDevice(Device):
    family = 'stx'

    def __init__(self, card, args):
        super().__init__(card, args)
        self.pos, self.data, self.fpos = 0, None, 0

    def parse(self, b):
        if b[0] == ESC and self.model in (149, 150):  # Zeta/D10 asked through the ESC option
            if len(b) < 2:
                return 0
            if b[1] == 0xFE:
                self.send(bytes([ACK, self.model, self.args.version]))
            return 2
        if b[0] != STX:
            log('dropped byte', b[:1].hex())
            return 1
        k = b.find(bytes([ETX]), 1)
        if k < 0:
            return 0
        body, crc = b[1:k - 4], b[k - 4:k]
        if crc.upper() != stx_crc(body):
            log('STX checksum differs: got', crc, 'expected', stx_crc(body))
        hdr, _, data = body.partition(b'\x1c')
        fields = self.command(data.decode('latin-1').split('\x1d'))
        out = hdr + b'\x1c' + '\x1d'.join(fields).encode('cp852')
        self.send(bytes([STX]) + out + stx_crc(out) + bytes([ETX]))
        return k + 1

    def command(self, f):
        c, cmd, arg = self.card, f[0], {x[:1]: x[1:] for x in f[1:] if x}
        if cmd == 'XTR':
            return ['B' + STX_NAMES.get(self.model, 'Kasa'), 'C%d' % self.model]
        if cmd == 'FNR':
            return ['B' + c.unique]
        if cmd == 'YER':
            return ['U' + STX_ERR.get(arg.get('T', ''), 'Kod bledu ' + arg.get('T', ''))]
        if cmd == 'DPC':
            day, _, _ = arg.get('Y', 'C').partition('\x1e')
            z = arg.get('Z', '')
            a, _, b = z[1:].partition('\x1e')
            kind = {'A': 'daily report', 'F': 'receipts', 'J': 'printouts'}.get(z[:1], 'whole day')
            print_log(self.family, kind, day[1:], int(a) if a else None, int(b[1:]) if b[1:] else None,
                      raw='\x1d'.join(f).encode('latin-1'))
            return ['']
        if cmd == 'FDC':
            return ['F1' if c.verify(int(arg.get('G') or -1), arg.get('D', '')) else 'F0']
        if c.no_card and cmd in ('DIR', 'DPR', 'DFR'):
            return ['900']
        if cmd == 'DIR':
            return ['A' + c.unique, 'B' + c.label]
        if cmd == 'DPR':
            self.pos = 0 if arg.get('D') == '1' else self.pos
            if self.pos >= len(c.entries):
                return ['']
            rel, is_dir, size, date = c.entries[self.pos]
            self.pos += 1
            name = 'H0:/' + rel if self.model == 147 else 'H\\' + rel.replace('/', '\\')
            return ['G1' if is_dir else 'G0', name, 'E%d' % size, 'F' + date[2:]]
        if cmd == 'DFR':
            if arg.get('D') == '1':
                rel = c.find(arg.get('H', ''))
                if rel is None:
                    self.data = None
                    return ['923']
                self.data, self.fpos = c.read(rel), 0
            if self.data is None:
                return ['923']
            chunk = self.data[self.fpos:self.fpos + 512]
            self.fpos += len(chunk)
            if not chunk:
                self.data = None
                return ['']
            return ['A%d' % len(chunk), 'B' + chunk.hex().upper()]
        return ['950']


DF5E_ERR_NO_CARD, DF5E_ERR_FILE, DF5E_ERR_PARAM = '0384', '039B', '006C'


class Df5eDevice(Device):
    family = 'df5e'

    def __init__(self, card, args):
        super().__init__(card, args)
        self.expect, self.pos, self.data, self.fpos = None, 0, None, 0

    @staticmethod
    def frame(status, data=''):
        body = (status + '0000' + data).encode('latin-1')
        x = 0xFF
        for ch in body:
            x ^= ch
        return bytes([STX]) + body + bytes([ETX]) + b'%02X' % x

    def parse(self, b):
        if b[0] != STX:
            log('dropped byte', b[:1].hex())
            return 1
        k = b.find(bytes([ETX]), 1)
        if k < 0 or len(b) < k + 3:
            return 0
        p = b[1:k]
        x = 0xFF
        for ch in p:
            x ^= ch
        if b[k + 1:k + 3] != b'%02X' % x:
            log('DF5e checksum differs', b[k + 1:k + 3], '%02X' % x)
        expect, self.expect = self.expect, None
        self.send(self.command(p, expect))
        return k + 3

    def command(self, p, expect):
        c, ok, err = self.card, 'I1', lambda code: self.frame('I2', code)
        if self.args.pull_card_after is not None and self.fpos >= self.args.pull_card_after:
            return err(DF5E_ERR_NO_CARD)
        if p in (b'ES', b'EC', b'ED', b'EE', b'EL'):
            self.expect = p
            return self.frame(ok)
        if p == b'W':
            return self.frame(ok, '0000%03d' % self.args.version)
        if p == b'B5':
            return self.frame(ok, c.unique.ljust(12)[:12])
        if p == b'PI':
            return self.frame(ok, c.unique.ljust(14)[:14])
        if expect == b'EL' and len(p) == 44:
            sha, num = p[:40].decode('latin-1'), p[40:44].decode('latin-1')
            return self.frame(ok, '1' if c.verify(int(num) if num.isdigit() else -1, sha) else '0')
        if expect == b'EE' and len(p) == 14:
            kind = {'B': 'daily report', 'A': 'whole day', 'C': 'receipts', 'D': 'printout'}.get(chr(p[0]), '?')
            first = int(p[10:14]) if p[:1] == b'C' else int(p[5:14]) if p[:1] == b'D' else None
            print_log(self.family, kind, str(int(p[1:5])), first, None, raw=p)
            return self.frame(ok)
        if c.no_card and p[:1] in (b'D', b'E', b'F', b'G', b'H'):
            return err(DF5E_ERR_NO_CARD)
        if p == b'D':
            # the program trims what follows the unique number and then cuts the label at the next
            # space, so something must follow the label: the number of files on the card
            return self.frame(ok, '%s %s %d' % (c.unique, c.label, len(c.files)))
        if p in (b'E', b'F'):
            self.pos = 0 if p == b'E' else self.pos
            if self.pos >= len(c.entries):
                return self.frame(ok, '0')
            rel, is_dir, size, date = c.entries[self.pos]
            self.pos += 1
            return self.frame(ok, '%s%08X%s0:\\%s' % ('1' if is_dir else '3', size, date, rel.replace('/', '\\')))
        if p[:1] == b'G' and expect == b'ED':
            rel = c.find(p[1:].decode('latin-1'))
            if rel is None:
                self.data = None
                return err(DF5E_ERR_FILE)
            self.data, self.fpos = c.read(rel), 0
        if p[:1] == b'G' or p == b'H':
            if self.data is None:
                return err(DF5E_ERR_FILE)
            chunk = self.data[self.fpos:self.fpos + 256]
            self.fpos += len(chunk)
            if not chunk:
                self.data = None
                return self.frame(ok, '0')
            return self.frame(ok, '1' + chunk.hex().upper())
        return err(DF5E_ERR_PARAM)


def serve_serial(dev, path):
    fd = os.open(path, os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)

    def send(data):
        log('>>', data.hex(' ') if len(data) < 80 else data[:80].hex(' ') + ' ... (%d bytes)' % len(data))
        while data:
            data = data[os.write(fd, data):]
    dev.send = send
    buf, last = b'', time.time()
    print('kasa.py: %s family on %s, card %s, unique %s' % (dev.family, path, dev.card.root, dev.card.unique),
          file=sys.stderr, flush=True)
    while True:
        r, _, _ = select.select([fd], [], [], 0.5)
        if r:
            try:
                data = os.read(fd, 4096)
            except OSError as e:
                if e.errno != errno.EIO:
                    raise
                time.sleep(0.1)
                continue
            log('<<', data.hex(' ') if len(data) < 80 else data[:80].hex(' ') + ' ... (%d bytes)' % len(data))
            buf, last = buf + data, time.time()
        elif time.time() - last > 3 and (buf or getattr(dev, 'expect', None)):
            log('discarding incomplete request', buf[:40].hex(' '))
            buf = b''
            dev.reset()
        while buf:
            n = dev.parse(buf)
            if not n:
                break
            buf = buf[n:]


def unpack7(b):
    out, i = [], 0
    while i < len(b):
        mask = b[i] & 0x7F
        i += 1
        for j in range(6, -1, -1):
            if i >= len(b):
                break
            out.append(b[i] if mask & (1 << j) else b[i] & 0x7F)
            i += 1
    return out


def pack7(logical):
    out = []
    for g in range(0, len(logical), 7):
        grp = logical[g:g + 7]
        out.append(0x80 | sum((v >> 7) << (6 - k) for k, v in enumerate(grp)))
        out += [v | 0x80 for v in grp]
    return bytes(out)


def lan_reply(status, payload=b''):
    n = len(payload) + 4
    n += -(-n // 7)
    logical = [n, status] + list(payload)
    crc = crc16(bytes(logical))
    return b'\x00' + LAN_PREFIX + pack7(logical + [crc & 0xFF, crc >> 8])


class LanHandler(socketserver.BaseRequestHandler):
    """One TCP connection to the LAN modem in front of a Kasa E register."""

    def handle(self):
        card, args = self.server.card, self.server.args
        kasa, auth, buf = KasaE(card), None, b''
        log('LAN connection from', self.client_address)
        while True:
            data = self.request.recv(4096)
            if not data:
                return
            log('<<', data.hex(' ') if len(data) < 80 else data[:80].hex(' ') + ' ...')
            buf += data
            while True:
                i = buf.find(LAN_PREFIX)
                if i < 0 or len(buf) < i + 7:
                    break
                buf = buf[i:]
                n = buf[6] if buf[5] & 0x40 else buf[6] & 0x7F
                if len(buf) < 5 + n:
                    break
                lg, buf = unpack7(buf[5:5 + n]), buf[5 + n:]
                if len(lg) < 7:
                    log('LAN frame too short', bytes(lg).hex())
                    continue
                status, payload = 0, b''
                crc = crc16(bytes(lg[:-2]))
                h, p = lg[1:5], bytes(lg[5:-2])
                if [crc & 0xFF, crc >> 8] != lg[-2:]:
                    log('LAN request CRC differs: got', bytes(lg[-2:]).hex(), 'expected %04X' % crc)
                    if args.strict_crc:
                        self.request.sendall(lan_reply(1))
                        continue
                if not h[0] & 0x20:  # modem command
                    if p[:1] == b'\x03':
                        auth = p[1:9].decode('latin-1') == args.password
                        log('LAN password', 'accepted' if auth else 'rejected')
                    status = 9 if p[:1] == b'\x08' else 0 if auth is not False else 0x10
                    if p[:1] not in (b'\x03', b'\x04', b'\x05', b'\x08', b'\x09'):
                        status = 2
                elif not auth:
                    status = 0x10
                elif args.channel and (h[0] & 3) != args.channel - 1:
                    status = 6  # no register answers on that channel
                elif p[:2] == b'\x1b\x94':
                    payload = b'\x00'
                elif p[:2] == b'\x1b\xfe':
                    payload = bytes([ACK, args.model, args.version, 0])
                elif p[:2] == b'\x1b\x71':
                    payload = bytes([ACK]) + card.unique.encode()
                elif p[:2] == b'\x1b\x68' and len(p) > 2:
                    payload = bytes([ACK]) + kasa.sub(p[2], p[3:])
                elif p[:3] == b'\x1b\x1d\x01':
                    payload = bytes([ACK, 0, 0, kasa.ext])
                elif p[:2] == b'\x1b\xf6' and len(p) >= 44:
                    ok = card.verify(p[2] + 256 * p[3], p[4:44].decode('latin-1'))
                    payload = bytes([ACK, 0x00 if ok else 0x87])
                else:
                    status = 10  # unsupported sequence
                out = lan_reply(status, payload)
                log('>>', out[:80].hex(' '), '(status %d, %d payload bytes)' % (status, len(payload)))
                self.request.sendall(out)


def main():
    global ARGS
    ap = argparse.ArgumentParser(description='Plain stand-in for the fiscal cash register device.')
    ap.add_argument('--family', required=True, choices=['esc', 'mera', 'stx', 'df5e', 'lan'])
    ap.add_argument('--root', required=True, help='card folder to serve')
    ap.add_argument('--serial', help='tty to serve on (the stand-in end of the socat pty pair)')
    ap.add_argument('--tcp', type=int, help='TCP port on 127.0.0.1 (lan)')
    ap.add_argument('--model', type=int, help='ESC model byte or STX C value (defaults: esc/lan 154, mera 128, stx 147)')
    ap.add_argument('--version', type=int, default=None, help='ESC version byte (1) / DF5e version digits (3)')
    ap.add_argument('--unique', help='unique number (default: from metryka.txt)')
    ap.add_argument('--label', help='card label (default: EJ_... from metryka.txt)')
    ap.add_argument('--password', help='LAN modem password, 8 characters (lan: required)')
    ap.add_argument('--channel', type=int, choices=[1, 2, 3, 4], help='LAN multiplexer channel (default: any)')
    ap.add_argument('--verify', default='lenient', choices=['lenient', 'full', 'truncated'],
                    help='SHA-1 accepted: whole .dat, .dat cut after its last LF at <= len-35, or either')
    ap.add_argument('--no-card', action='store_true', help='answer every card command with the no-card error')
    ap.add_argument('--pull-card-after', type=int,
                    help='df5e: the card is taken out once this many bytes of a file are sent (no-card error)')
    ap.add_argument('--print-log', help='file that receives one JSON line per copy-printing request')
    ap.add_argument('--strict-crc', action='store_true', help='LAN: refuse requests whose CRC differs (status 1)')
    ap.add_argument('-v', '--verbose', action='store_true', help='log every exchange in hex on stderr')
    ARGS = a = ap.parse_args()
    a.model = a.model if a.model is not None else {'mera': 128, 'stx': 147}.get(a.family, 154)
    a.version = a.version if a.version is not None else 3 if a.family == 'df5e' else 1
    card = Card(a.root, a.unique, a.label, a.no_card, a.verify)
    if a.family == 'lan':
        if not a.tcp or not a.password or len(a.password) != 8:
            ap.error('lan needs --tcp PORT and an 8-character --password')
        socketserver.ThreadingTCPServer.allow_reuse_address = True
        srv = socketserver.ThreadingTCPServer(('127.0.0.1', a.tcp), LanHandler)
        srv.daemon_threads, srv.card, srv.args = True, card, a
        print('kasa.py: lan family on 127.0.0.1:%d, card %s, unique %s' % (a.tcp, card.root, card.unique),
              file=sys.stderr, flush=True)
        srv.serve_forever()
    dev = {'esc': EscDevice, 'mera': MeraDevice, 'stx': StxDevice, 'df5e': Df5eDevice}[a.family](card, a)
    if not a.serial:
        ap.error('%s needs --serial PATH' % a.family)
    serve_serial(dev, a.serial)


if __name__ == '__main__':
    try:
        main()
    except KeyboardInterrupt:
        pass
