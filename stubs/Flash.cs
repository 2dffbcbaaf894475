// STAND-IN for the hardware: the adapter port's bootloader (product ID 0x0A5F, 0x04FB on a GPA
// port) while its update button is held. It writes what it is sent into a flash image and saves
// that image to the file the port's "flash" line names.
using System;
using System.IO;

namespace StandIn
{
    public static class Flash
    {
        const int Size = 32768;

        static byte[] Image(Port p)
        {
            string path = p.Get("flash");
            if (path != "" && File.Exists(Full(path)) && new FileInfo(Full(path)).Length == Size) return File.ReadAllBytes(Full(path));
            byte[] b = new byte[Size];
            for (int i = 0; i < Size; i++) b[i] = 0xFF;
            return b;
        }

        static string Full(string path)
        {
            return Path.Combine(Path.GetDirectoryName(Adapter.StatePath), path);
        }

        /// <summary>Stores data at address in the port's flash image.</summary>
        public static void Store(Port p, int address, byte[] data)
        {
            byte[] image = Image(p);
            for (int i = 0; i < data.Length && address + i < Size; i++) image[address + i] = data[i];
            if (p.Get("flash") == "") { p.Set("flash", "flash-port" + p.Socket + ".bin"); Adapter.Save(); }
            File.WriteAllBytes(Full(p.Get("flash")), image);
            Adapter.Log(p, "bootloader wrote " + data.Length + " bytes at 0x" + address.ToString("X4"));
        }

        /// <summary>
        /// A GPA bootloader packet as ALRENIA.GPA_CMD builds it: [0, 3, address low, address high,
        /// action, 17 or 0, count, data...]. Action 1 carries count - 6 data bytes for the address;
        /// 3 and 5 erase and write a page; [0, 5, 0xFF...] closes the update.
        /// </summary>
        public static void GpaPacket(Port p, byte[] packet)
        {
            int address = packet[2] | (packet[3] << 8);
            if (packet[1] == 5) { Adapter.Log(p, "bootloader update closed"); return; }
            if (packet[4] != 1) { Adapter.Log(p, "bootloader " + (packet[4] == 3 ? "erase" : "write") + " page at 0x" + address.ToString("X4")); return; }
            byte[] data = new byte[packet[6] - 6];
            Array.Copy(packet, 7, data, 0, data.Length);
            Store(p, address, data);
        }
    }
}
