#!/usr/bin/env python3
"""Stand-in for SQL Server: a small TDS 7.4 server that hands the SQL to SQLite.

Serves only what the project's SqlClient calls send: PRELOGIN (no encryption), LOGIN7, SQL
batches, RPC sp_executesql with parameters, the transaction-manager requests, result sets and
errors. Every connection opens the same SQLite file, so the SQL must be SQLite's.

    python3 server.py PORT DATABASE_FILE
"""
import datetime
import decimal
import socket
import sqlite3
import struct
import sys
import threading

PACKET = 4096
EPOCH = datetime.datetime(1900, 1, 1)
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])


def ucs2(text):
    return text.encode('utf-16-le')


def b_varchar(text):
    return bytes([len(text)]) + ucs2(text)


def done(token, status, count=0, cmd=0):
    return struct.pack('<BHHQ', token, status, cmd, count)


def envchange(kind, new, old):
    body = bytes([kind]) + new + old
    return struct.pack('<BH', 0xE3, len(body)) + body


def error(message, number=50000):
    body = (struct.pack('<iBB', number, 1, 16) + struct.pack('<H', len(message)) + ucs2(message)
            + b_varchar('sqlite') + b_varchar('') + struct.pack('<i', 1))
    return struct.pack('<BH', 0xAA, len(body)) + body


sqlite3.register_adapter(decimal.Decimal, str)
sqlite3.register_adapter(datetime.datetime, lambda d: d.isoformat(' ', 'milliseconds'))
sqlite3.register_adapter(bool, int)
sqlite3.register_converter('decimal', lambda b: decimal.Decimal(b.decode()))
sqlite3.register_converter('numeric', lambda b: decimal.Decimal(b.decode()))
sqlite3.register_converter('bit', lambda b: b not in (b'0', b'0.0'))
sqlite3.register_converter('datetime', lambda b: datetime.datetime.fromisoformat(b.decode()))


class Reader:
    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, n):
        chunk = self.data[self.pos:self.pos + n]
        self.pos += n
        return chunk

    def unpack(self, fmt):
        values = struct.unpack_from('<' + fmt, self.data, self.pos)
        self.pos += struct.calcsize('<' + fmt)
        return values[0] if len(values) == 1 else values

    def text(self, chars):
        return self.take(chars * 2).decode('utf-16-le')

    def skip_headers(self):
        size = self.unpack('I')
        self.pos += size - 4

    def plp(self):
        if self.unpack('Q') == 0xFFFFFFFFFFFFFFFF:
            return None
        parts = []
        while True:
            size = self.unpack('I')
            if size == 0:
                return b''.join(parts)
            parts.append(self.take(size))

    def value(self):
        """Reads one TYPE_INFO and the value that follows it."""
        kind = self.unpack('B')
        if kind in (0x26, 0x68, 0x6D, 0x6F, 0x6E):
            self.unpack('B')
            size = self.unpack('B')
            raw = self.take(size)
            if size == 0:
                return None
            if kind == 0x26:
                return int.from_bytes(raw, 'little', signed=True)
            if kind == 0x68:
                return raw[0] != 0
            if kind == 0x6D:
                return struct.unpack('<d' if size == 8 else '<f', raw)[0]
            if kind == 0x6E:
                money = int.from_bytes(raw[4:] + raw[:4], 'little', signed=True) if size == 8 else int.from_bytes(raw, 'little', signed=True)
                return decimal.Decimal(money).scaleb(-4)
            days, ticks = struct.unpack('<iI', raw) if size == 8 else struct.unpack('<HH', raw)
            if size == 4:
                ticks *= 18000
            return EPOCH + datetime.timedelta(days=days, milliseconds=round(ticks * 10 / 3))
        if kind in (0x6A, 0x6C):
            _, _, scale = self.unpack('BBB')
            size = self.unpack('B')
            if size == 0:
                return None
            raw = self.take(size)
            number = decimal.Decimal(int.from_bytes(raw[1:], 'little')).scaleb(-scale)
            return number if raw[0] else -number
        if kind in (0xE7, 0xEF, 0xA7, 0xAF, 0xA5, 0xAD):
            maxlen = self.unpack('H')
            if kind not in (0xA5, 0xAD):
                self.take(5)
            if maxlen == 0xFFFF:
                raw = self.plp()
            else:
                size = self.unpack('H')
                raw = None if size == 0xFFFF else self.take(size)
            if raw is None or kind in (0xA5, 0xAD):
                return raw
            return raw.decode('utf-16-le' if kind in (0xE7, 0xEF) else 'latin-1')
        raise ValueError('parameter type 0x%02X is not served' % kind)


def column(values):
    """The TYPE_INFO of a result column and the writer of its values."""
    kinds = {type(v) for v in values if v is not None}
    if kinds == {bool}:
        return b'\x68\x01', lambda v: b'\x01' + bytes([v])
    if kinds == {int} or kinds == {int, bool}:
        size = 4 if all(v is None or -2**31 <= v < 2**31 for v in values) else 8
        return bytes([0x26, size]), lambda v: bytes([size]) + int(v).to_bytes(size, 'little', signed=True)
    if kinds <= {int, float}:
        return b'\x6D\x08', lambda v: b'\x08' + struct.pack('<d', v)
    if kinds <= {int, decimal.Decimal}:
        scale = max(-decimal.Decimal(v).as_tuple().exponent for v in values if v is not None)
        scale = min(max(scale, 0), 38)

        def write(v):
            number = int(decimal.Decimal(v).scaleb(scale).to_integral_value())
            return b'\x11' + bytes([number >= 0]) + abs(number).to_bytes(16, 'little')
        return bytes([0x6A, 17, 38, scale]), write
    if kinds == {datetime.datetime}:
        def write(v):
            delta = v - EPOCH
            return b'\x08' + struct.pack('<iI', delta.days, round((delta.seconds + delta.microseconds / 1e6) * 300))
        return b'\x6F\x08', write
    if kinds == {bytes}:
        return b'\xA5' + struct.pack('<H', 8000), lambda v: struct.pack('<H', len(v)) + v
    if any(len(str(v)) > 4000 for v in values if v is not None):
        def write(v):
            raw = ucs2(str(v))
            return struct.pack('<QI', len(raw), len(raw)) + raw + b'\0\0\0\0'
        return b'\xE7\xFF\xFF' + COLLATION, write
    return b'\xE7' + struct.pack('<H', 8000) + COLLATION, lambda v: struct.pack('<H', len(ucs2(str(v)))) + ucs2(str(v))


def null(info):
    if info[0] == 0xE7 and info[1:3] == b'\xFF\xFF':
        return b'\xFF' * 8
    return b'\xFF\xFF' if info[0] in (0xE7, 0xA5) else b'\x00'


class Session(threading.Thread):
    def __init__(self, sock, path):
        super().__init__(daemon=True)
        self.sock, self.path, self.xact = sock, path, 0

    def recv(self, n):
        data = b''
        while len(data) < n:
            chunk = self.sock.recv(n - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def message(self):
        kind, payload = None, b''
        while True:
            kind, status, length = struct.unpack('>BBH', self.recv(8)[:4])
            payload += self.recv(length - 8)
            if status & 1:
                return kind, payload

    def send(self, payload, kind=0x04):
        for start in range(0, max(len(payload), 1), PACKET - 8):
            chunk = payload[start:start + PACKET - 8]
            last = start + PACKET - 8 >= len(payload)
            self.sock.sendall(struct.pack('>BBHHBB', kind, 1 if last else 0, len(chunk) + 8, 0, 1, 0) + chunk)

    def run(self):
        self.db = sqlite3.connect(self.path, timeout=10, isolation_level=None, check_same_thread=False,
                                  detect_types=sqlite3.PARSE_DECLTYPES)
        try:
            while True:
                kind, payload = self.message()
                handler = {0x12: self.prelogin, 0x10: self.login, 0x01: self.batch, 0x03: self.rpc,
                           0x0E: self.transaction, 0x06: self.attention}.get(kind)
                self.send(handler(payload) if handler else error('request 0x%02X is not served' % kind) + done(0xFD, 2))
        except (EOFError, ConnectionError):
            pass
        finally:
            self.db.close()
            self.sock.close()

    def prelogin(self, payload):
        options = [(0, bytes([15, 0, 0x07, 0xD0, 0, 0])), (1, b'\x02'), (2, b'\x00'), (3, b''), (4, b'\x00')]
        offset, head, body = 5 * len(options) + 1, b'', b''
        for token, data in options:
            head += struct.pack('>BHH', token, offset + len(body), len(data))
            body += data
        return head + b'\xFF' + body

    def login(self, payload):
        ack = b'\x01' + bytes([0x74, 0, 0, 4]) + b_varchar('sqlite') + bytes([15, 0, 0x07, 0xD0])
        return (envchange(1, b_varchar('master'), b_varchar('')) + envchange(7, bytes([5]) + COLLATION, b'\x00')
                + envchange(4, b_varchar(str(PACKET)), b_varchar(str(PACKET)))
                + struct.pack('<BH', 0xAD, len(ack)) + ack + done(0xFD, 0))

    def batch(self, payload):
        reader = Reader(payload)
        reader.skip_headers()
        return self.execute(reader.data[reader.pos:].decode('utf-16-le'), {}, 0xFD)

    def rpc(self, payload):
        reader = Reader(payload)
        reader.skip_headers()
        length = reader.unpack('H')
        name = reader.unpack('H') if length == 0xFFFF else reader.text(length)
        reader.unpack('H')
        params = []
        while reader.pos < len(reader.data):
            key = reader.text(reader.unpack('B'))
            reader.unpack('B')
            params.append((key.lstrip('@'), reader.value()))
        if name not in (10, 'sp_executesql') or not params:
            return error('Could not find stored procedure \'%s\'.' % name, 2812) + done(0xFE, 2)
        reply = self.execute(params[0][1], dict(params[2:]), 0xFF)
        return reply + b'\x79' + struct.pack('<i', 0) + done(0xFE, 2 if reply[0] == 0xAA else 0)

    def execute(self, sql, params, token):
        try:
            cursor = self.db.execute(sql, params)
        except (sqlite3.Error, sqlite3.Warning, ValueError) as ex:
            return error(str(ex)) + done(token, 2)
        more = 1 if token == 0xFF else 0
        if cursor.description is None:
            count = cursor.rowcount
            return done(token, more | (0x10 if count >= 0 else 0), max(count, 0))
        rows = cursor.fetchall()
        columns = [column([row[i] for row in rows]) for i in range(len(cursor.description))]
        reply = b'\x81' + struct.pack('<H', len(columns))
        for (info, _), desc in zip(columns, cursor.description):
            reply += struct.pack('<IH', 0, 1) + info + b_varchar(desc[0])
        for row in rows:
            reply += b'\xD1' + b''.join(null(info) if v is None else write(v) for v, (info, write) in zip(row, columns))
        return reply + done(token, more | 0x10, len(rows), 0xC1)

    def transaction(self, payload):
        reader = Reader(payload)
        reader.skip_headers()
        request = reader.unpack('H')
        old = struct.pack('<BQ', 8, self.xact)
        try:
            if request == 5:
                self.db.execute('BEGIN')
                self.xact += 1
                return envchange(8, struct.pack('<BQ', 8, self.xact), b'\x00') + done(0xFD, 0)
            if request in (7, 8):
                self.db.execute('COMMIT' if request == 7 else 'ROLLBACK')
                return envchange(9 if request == 7 else 10, b'\x00', old) + done(0xFD, 0)
        except sqlite3.Error as ex:
            return error(str(ex)) + done(0xFD, 2)
        return error('transaction request %d is not served' % request) + done(0xFD, 2)

    def attention(self, payload):
        return done(0xFD, 0x20)


def main():
    port, path = int(sys.argv[1]), sys.argv[2]
    server = socket.socket()
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind(('127.0.0.1', port))
    server.listen(16)
    while True:
        sock, _ = server.accept()
        Session(sock, path).start()


if __name__ == '__main__':
    main()
