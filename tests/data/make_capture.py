# Writes enip_class1.pcap, the test capture: EtherNet/IP class 1 (UDP 2222) frames from 192.168.1.10
# to the multicast group 239.192.1.1, each with a Common Packet Format of a Sequenced Address Item
# (0x8002: connection ID, sequence number) and a Connected Data Item (0x00B1).
# Connection 0x00010001 sends 12 frames with the intervals below; 0x00010002 sends 3.
import struct

START = 1700000000  # Tue Nov 14 22:13:20 2023 UTC
CONN1_MS = [0, 50, 53, 63, 75, 83, 93, 104, 113, 126, 142, 148]
CONN2_MS = [20, 70, 120]

def checksum(header):
    total = sum(struct.unpack('!10H', header))
    total = (total >> 16) + (total & 0xFFFF)
    return ~(total + (total >> 16)) & 0xFFFF

def frame(conn_id, seq):
    cpf = struct.pack('<HHHII', 2, 0x8002, 8, conn_id, seq) + struct.pack('<HHH', 0x00B1, 6, seq) + b'\x00\x01\x02\x03'
    udp = struct.pack('!HHHH', 2222, 2222, 8 + len(cpf), 0) + cpf
    ip = struct.pack('!BBHHHBBH4s4s', 0x45, 0, 20 + len(udp), seq, 0, 1, 17, 0,
                     bytes([192, 168, 1, 10]), bytes([239, 192, 1, 1]))
    ip = ip[:10] + struct.pack('!H', checksum(ip)) + ip[12:]
    eth = bytes.fromhex('01005e400101') + bytes.fromhex('001d9c010203') + b'\x08\x00'
    return eth + ip + udp

packets = [(ms, 0x00010001, n + 1) for n, ms in enumerate(CONN1_MS)]
packets += [(ms, 0x00010002, n + 1) for n, ms in enumerate(CONN2_MS)]
with open('enip_class1.pcap', 'wb') as f:
    f.write(struct.pack('<IHHiIII', 0xA1B2C3D4, 2, 4, 0, 0, 65535, 1))
    for ms, conn_id, seq in sorted(packets):
        data = frame(conn_id, seq)
        f.write(struct.pack('<IIII', START + ms // 1000, (ms % 1000) * 1000, len(data), len(data)) + data)
