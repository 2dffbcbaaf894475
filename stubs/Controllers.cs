// STAND-IN for the hardware: the controllers plugged into the adapter's ports, as far as the
// native channel reaches them (ALRENIA.sendData / getData). An N64 pad (type 0x13) answers the
// Joybus commands 0x00 status, 0x02 pak read and 0x03 pak write; its controller pak is the port's
// "pak" line: a 32 KiB image file (beside the state file; writes go back to it), "rumble" or
// "none". "pak_contact = dirty" garbles the CRC of every pak answer. PSX pads answer the poll
// 0x01 0x42. Anything else gives no answer.
using System;
using System.IO;
using System.Linq;

namespace StandIn
{
    public static class Controllers
    {
        static readonly byte[] psx = { 0x33, 0x41, 0x4B, 0x53, 0x73, 0x77, 0x79, 0x7F };

        /// <summary>The controller's answer to a native message, or null when it gives none.</summary>
        public static byte[] Answer(Port p, byte[] message)
        {
            int type = p.Int("type");
            if (type == 0x13 && message.Length > 0) return N64(p, message);
            if (psx.Contains((byte)type) && message.Length > 1 && message[0] == 0x01 && message[1] == 0x42)
                return Poll(p, (byte)type, message.Length);
            return null;
        }

        static byte[] N64(Port p, byte[] m)
        {
            string pak = p.Get("pak");
            bool none = pak == "" || pak == "none", rumble = pak == "rumble";
            // Status: pad ID 0x0500, then 1 with a pak in, 2 without.
            if (m[0] == 0x00 || m[0] == 0xFF) return new byte[] { 0x05, 0x00, (byte)(none ? 2 : 1) };
            if (!(m[0] == 0x02 && m.Length >= 3) && !(m[0] == 0x03 && m.Length >= 35)) return null;
            int address = (m[1] << 8) | (m[2] & 0xE0);
            if ((m[2] & 0x1F) != AddressCode(address)) return null;
            byte[] block = new byte[32];
            string file = Path.Combine(Path.GetDirectoryName(Adapter.StatePath), pak);
            if (m[0] == 0x03)
            {
                Array.Copy(m, 3, block, 0, 32);
                if (!none && !rumble && address < 0x8000)
                    using (var f = new FileStream(file, FileMode.OpenOrCreate)) { f.Position = address; f.Write(block, 0, 32); }
            }
            else if (rumble) block = Enumerable.Repeat((byte)0x80, 32).ToArray();
            else if (!none && address < 0x8000 && File.Exists(file))
                using (var f = File.OpenRead(file)) { f.Position = address; f.Read(block, 0, 32); }
            // Without a pak the CRC comes back inverted; a dirty contact garbles it.
            byte crc = (byte)(DataCrc(block) ^ (none ? 0xFF : 0) ^ (p.Get("pak_contact") == "dirty" ? 0x5A : 0));
            return m[0] == 0x03 ? new[] { crc } : block.Concat(new[] { crc }).ToArray();
        }

        /// <summary>The 5-bit check code of a pak address: CRC-5 (x^5+x^4+x^2+1) of its upper 11 bits.</summary>
        static int AddressCode(int address)
        {
            int c = 0;
            for (int bit = 15; bit >= 0; bit--)
            {
                int top = c & 0x10;
                c = ((c << 1) & 0x1F) | (bit >= 5 ? (address >> bit) & 1 : 0);
                if (top != 0) c ^= 0x15;
            }
            return c;
        }

        /// <summary>CRC-8 (x^8+x^7+x^2+1) of a 32-byte pak block.</summary>
        static byte DataCrc(byte[] block)
        {
            int c = 0;
            foreach (byte b in block.Concat(new byte[1]))
                for (int bit = 7; bit >= 0; bit--)
                {
                    int top = c & 0x80;
                    c = ((c << 1) & 0xFF) | ((b >> bit) & 1);
                    if (top != 0) c ^= 0x85;
                }
            return (byte)c;
        }

        /// <summary>
        /// The pad's side of the exchange, a byte per byte sent: 0xFF, its ID, 0x5A, then as many
        /// 16-bit words as the ID's low digit says: buttons (active low), right and left stick,
        /// pressures.
        /// </summary>
        static byte[] Poll(Port p, byte id, int length)
        {
            byte[] b = p.Bytes("buttons", 3), a = p.Bytes("axes", 9);
            byte[] stream = new byte[] { 0xFF, id, 0x5A, (byte)~b[0], (byte)~b[1], a[3], a[4], a[0], a[1] }
                .Concat(p.Bytes("pressure", 12)).ToArray();
            int count = 3 + 2 * (id & 0x0F);
            return Enumerable.Range(0, length).Select(i => i < count && i < stream.Length ? stream[i] : (byte)0xFF).ToArray();
        }
    }
}
