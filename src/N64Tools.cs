using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZALRANIX
{
    /// <summary>
    /// The N64 controller pak for memManager: reads and writes the pak in a port through the
    /// native channel (Joybus read 0x02 and write 0x03 of 32-byte blocks), and turns a 32 KiB pak
    /// image into the manager's entries (ID page, index pages, note pages, one GameSave per note)
    /// and back. Pages are 256 bytes; the saves' data starts at page 5.
    /// </summary>
    public class N64Tools
    {
        private memManager manager;
        // The pak's note character set from 0x00 (0x00 ends a name, 0x0F is the space).
        const string Charset = "                0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ!\"#'*+,-./:=?@";

        public N64Tools(memManager m) { manager = m; }

        /// <summary>
        /// "controller": reads the whole pak (start bytes) of the side's port into the side's file
        /// buffer and returns the last reply frame, null when a read fails. With a save: reloads that
        /// save from its origin. "fullLoadedData": adds a save to the current side holding a copy of data.
        /// </summary>
        public byte[] getN64Data(string source, int start, int pages, string name, string code, GameSave save = null, byte[] data = null)
        {
            ALRENIA port = manager.Side == "left" ? manager._groupLeftDevice : manager._groupRightDevice;
            byte[] card = manager.Side == "left" ? manager.File_left : manager.File_right;
            if (save != null)
            {
                if (card == null || source == "fullLoadedData") return save.data;
                List<int> chain = Chain(manager.MemoryCard[1].data, save.StartPage >> 8);
                if (source == "controller")
                    foreach (int page in chain)
                        for (int address = page * 256; address < page * 256 + 256; address += 32)
                        {
                            byte[] reply = Read(port, address);
                            if (reply == null) { MessageBox.Show("Error reading card data! Please try to reload"); return null; }
                            Array.Copy(reply, 2, card, address, 32);
                        }
                return save.data = Pages(card, chain);
            }
            if (source == "fullLoadedData")
            {
                Add(name, code, start, pages, (byte[])data.Clone(), source, true);
                return data;
            }
            card = new byte[start];
            byte[] frame = null;
            manager.showLoader(manager.Side);
            for (int address = 0; address < start; address += 32)
            {
                frame = Read(port, address);
                if (frame == null) { manager.hideLoader(manager.Side); return null; }
                Array.Copy(frame, 2, card, address, 32);
            }
            manager.hideLoader(manager.Side);
            SetBuffer(card);
            return frame;
        }

        /// <summary>Turns the side's image ("controller") or the chosen file ("file") into entries; returns the number of saves.</summary>
        public int readData(string source)
        {
            byte[] card = source == "file" ? manager.selectedfile : (manager.Side == "left" ? manager.File_left : manager.File_right);
            SetBuffer(card);
            byte[] index = card.Skip(256).Take(512).ToArray(), notes = card.Skip(768).Take(512).ToArray();
            int sum = 0;
            for (int i = 10; i < 256; i++) sum += index[i];
            bool crc = (byte)sum == index[1];
            Add("Serial and Card Data", "", 0, 1, card.Take(256).ToArray(), source, crc);
            Add("I-NODE", "", 0x100, 2, index, source, crc);
            Add("NOTES", "", 0x300, 2, notes, source, crc);
            int saves = 0;
            for (int n = 0; n < 512; n += 32)
            {
                int page = notes[n + 6] << 8 | notes[n + 7];
                if (page < 5 || page > 127) continue;
                string title = new string(notes.Skip(n + 16).Take(16).TakeWhile(c => c != 0).Select(c => c < Charset.Length ? Charset[c] : '?').ToArray()).TrimEnd();
                string code = new string(notes.Skip(n).Take(6).Select(c => (char)c).ToArray());
                List<int> chain = Chain(index, page);
                Add(title, code, page * 256, chain.Count, Pages(card, chain), source, crc);
                saves++;
            }
            manager.gameSaveLinePosition = manager.Group.Top - 90;
            return saves;
        }

        /// <summary>A blank card (ID, index and note pages) on a side that holds nothing.</summary>
        public void makeEmptyCard(string side)
        {
            manager.changeGroup(side);
            Add("Serial and Card Data", "", 0, 1, new byte[256], "fullLoadedData", true);
            Add("I-NODE", "", 0x100, 2, new byte[512], "fullLoadedData", true);
            Add("NOTES", "", 0x300, 2, new byte[512], "fullLoadedData", true);
            manager.createBlankCard(side);
        }

        /// <summary>The side's 32 KiB pak image, null when the side holds nothing.</summary>
        public byte[] makeDataArrayFromMCSlot(string side)
        {
            List<GameSave> card = side == "left" ? manager.MemoryCard1 : manager.MemoryCard2;
            if (card.Count == 0) return null;
            byte[] image = new byte[32768];
            foreach (GameSave save in card)
            {
                List<int> pages = save.StartPage < 0x500 ? Enumerable.Range(save.StartPage >> 8, save.pages).ToList() : Chain(card[1].data, save.StartPage >> 8);
                for (int k = 0; k < pages.Count && k < save.pages; k++)
                    Array.Copy(save.data, k * 256, image, pages[k] * 256, 256);
            }
            return image;
        }

        /// <summary>Writes the side's image to the pak in port, block by block; too many CRC errors stop it.</summary>
        public void writeToPort(string side, ALRENIA port)
        {
            byte[] image = makeDataArrayFromMCSlot(side);
            if (image == null) return;
            manager.changeGroup(side);
            manager.showLoader(side);
            int errors = 0;
            for (int address = 0; address < image.Length; address += 32)
            {
                byte[] data = { 35, 0x03, (byte)(address >> 8), (byte)(address | AddressCode(address)) };
                data = data.Concat(manager.getDataFromFile((byte[])data.Clone(), image).Skip(2).Take(32)).ToArray();
                port.sendData(data, 1);
                byte[] reply = port.getData(1);
                if (reply[1] != 1 || reply[2] != DataCrc(data, 4))
                {
                    if (++errors > 10)
                    {
                        manager.hideLoader(side);
                        MessageBox.Show("Too many CRC errors, the card was not written completely.");
                        return;
                    }
                    address -= 32;
                    continue;
                }
                manager.LoadingData.Text = "Writing " + (address + 32) * 100 / image.Length + "%";
                manager.LoadingData.Refresh();
            }
            manager.hideLoader(side);
        }

        public string N64RegionCode(string code)
        {
            string name;
            return Regions.TryGetValue(code, out name) ? name : "Unknown region (" + code + ")";
        }

        public string N64PublisherCode(string code)
        {
            string name;
            return Publishers.TryGetValue(code, out name) ? name : "Unknown publisher (" + code + ")";
        }

        static readonly Dictionary<string, string> Regions = new Dictionary<string, string>
        {
            { "A", "Asia" }, { "B", "Brazil" }, { "C", "China" }, { "D", "Germany" }, { "E", "North America" },
            { "F", "France" }, { "G", "Gateway 64 (NTSC)" }, { "H", "Netherlands" }, { "I", "Italy" }, { "J", "Japan" },
            { "K", "Korea" }, { "L", "Gateway 64 (PAL)" }, { "N", "Canada" }, { "P", "Europe" }, { "S", "Spain" },
            { "U", "Australia" }, { "W", "Scandinavia" }, { "X", "Europe" }, { "Y", "Europe" }
        };

        static readonly Dictionary<string, string> Publishers = new Dictionary<string, string>
        {
            { "01", "Nintendo" }, { "08", "Capcom" }, { "18", "Hudson Soft" }, { "41", "Ubisoft" }, { "51", "Acclaim" },
            { "52", "Activision" }, { "5D", "Midway" }, { "64", "LucasArts" }, { "69", "Electronic Arts" },
            { "70", "Infogrames" }, { "78", "THQ" }, { "8P", "Sega" }, { "A4", "Konami" }, { "AF", "Namco" },
            { "C8", "Koei" }, { "EB", "Atlus" }
        };

        /// <summary>Reads one 32-byte block; the reply frame [player, size, 32 bytes, CRC], or null when its CRC fails.</summary>
        private byte[] Read(ALRENIA port, int address)
        {
            port.sendData(new byte[] { 3, 0x02, (byte)(address >> 8), (byte)(address | AddressCode(address)) }, 1);
            byte[] reply = port.getData(1);
            return reply[1] == 33 && reply[34] == DataCrc(reply, 2) ? reply : null;
        }

        /// <summary>The address check code: CRC-5 (x^5+x^4+x^2+1) of the address's upper 11 bits.</summary>
        private static int AddressCode(int address)
        {
            int crc = 0;
            for (int bit = 15; bit >= 5; bit--)
            {
                bool top = (((crc >> 4) ^ (address >> bit)) & 1) != 0;
                crc = (crc << 1) & 0x1F;
                if (top) crc ^= 0x15;
            }
            return crc;
        }

        /// <summary>The CRC-8 (x^8+x^7+x^2+1) of the 32 bytes from offset.</summary>
        private static byte DataCrc(byte[] data, int offset)
        {
            int crc = 0;
            for (int i = offset; i < offset + 32; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++) crc = (crc & 0x80) != 0 ? ((crc << 1) ^ 0x85) & 0xFF : (crc << 1) & 0xFF;
            }
            return (byte)crc;
        }

        /// <summary>A save's pages, followed through the index table from its first page.</summary>
        private static List<int> Chain(byte[] index, int page)
        {
            List<int> chain = new List<int>();
            while (page >= 5 && page < 128 && chain.Count < 123)
            {
                chain.Add(page);
                page = index[page * 2] << 8 | index[page * 2 + 1];
            }
            return chain;
        }

        private static byte[] Pages(byte[] card, List<int> chain)
        {
            return chain.SelectMany(page => card.Skip(page * 256).Take(256)).ToArray();
        }

        private void SetBuffer(byte[] card)
        {
            if (manager.Side == "left") manager.File_left = card; else manager.File_right = card;
            manager.selectedfile = card;
        }

        /// <summary>One entry of the current side; the card's own pages (LightGray) get no button on the window.</summary>
        private void Add(string text, string code, int start, int pages, byte[] data, string origin, bool crc)
        {
            GameSave save = new GameSave { code = code, side = manager.Side, n64ToolLink = this, memMGRlink = manager, pages = pages,
                origin = origin, StartPage = start, data = data, CRC = crc, _btn = new Button { Text = text } };
            // At 8.25 pt Mono draws no text on a button of _Block_height (20) pixels; 8 pt fits.
            save._btn.Font = new Font(save._btn.Font.FontFamily, 8f);
            manager.MemoryCard.Add(save);
            Color color = start < 0x500 ? Color.LightGray : crc ? Color.LightSkyBlue : Color.Salmon;
            manager.makeBlock(save._btn, manager.MemoryCard.Count, manager._Block_height, color, manager.gameSaveLinePosition);
            if (start < 0x500) return;
            save._btn.Click += save.click;
            save.addContextMenu();
            save.formatNames();
        }
    }
}
