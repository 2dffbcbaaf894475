// STAND-IN for the hardware: the four-port USB game-controller adapter itself.
// It is not the device's firmware; it answers the HID reports the way the program expects the
// adapter to, and keeps every port's state in a plain text file (see README, "The stand-in adapter").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace StandIn
{
    /// <summary>One physical port of the adapter: an ordered set of "key = value" lines.</summary>
    public class Port
    {
        public int Socket;
        public readonly List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();
        /// <summary>Bumped each time the port drops, so open handles of the old connection go stale.</summary>
        public int Connection;
        public bool Online = true;
        internal NativeMessage Native = new NativeMessage();
        internal byte[] NativeReply = new byte[0];
        internal byte NativeUse;

        public string Get(string key)
        {
            foreach (var kv in Values) if (kv.Key == key) return kv.Value;
            return "";
        }

        public void Set(string key, string value)
        {
            for (int i = 0; i < Values.Count; i++)
                if (Values[i].Key == key) { Values[i] = new KeyValuePair<string, string>(key, value); return; }
            Values.Add(new KeyValuePair<string, string>(key, value));
        }

        public int Int(string key, int fallback = 0)
        {
            string v = Get(key).Trim();
            if (v == "") return fallback;
            if (v.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.Parse(v.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return int.Parse(v, CultureInfo.InvariantCulture);
        }

        /// <summary>A run of hex bytes ("05 00 FF"), padded with zeros to length.</summary>
        public byte[] Bytes(string key, int length)
        {
            byte[] b = new byte[length];
            string[] parts = Get(key).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length && i < length; i++)
                b[i] = byte.Parse(parts[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return b;
        }

        public void SetBytes(string key, byte[] data)
        {
            Set(key, string.Join(" ", data.Select(x => x.ToString("X2"))));
        }

        public int Player { get { return Int("player", 1); } }
        public int FirmwareMajor { get { return Get("firmware") == "" ? 0 : int.Parse(Get("firmware").Split('.')[0], CultureInfo.InvariantCulture); } }
        public bool Gpa { get { return FirmwareMajor == 4; } }
        public bool Plugged { get { return Int("plugged", 1) == 1; } }
        public bool UpdateHeld { get { return Int("update") == 1; } }

        /// <summary>The product ID the port answers under now, or -1 while it is away.</summary>
        public int ProductId
        {
            get { return Online ? ComesBackAs : -1; }
        }

        /// <summary>The product ID the port answers under when it is back (-1 while unplugged).</summary>
        public int ComesBackAs
        {
            get
            {
                if (!Plugged) return -1;
                if (UpdateHeld) return Get("bootpid") != "" ? Int("bootpid") : (Gpa ? 0x04FB : 0x0A5F);
                if (Get("pid") != "") return Int("pid");
                return 0x0D03 + Player;
            }
        }

        /// <summary>The EEPROM as the device reports it: [1] player + 3, [10] product type.</summary>
        public byte[] Eeprom()
        {
            byte[] e = Bytes("eeprom", 48);
            e[1] = (byte)(Player + 3);
            e[10] = (byte)Int("product");
            return e;
        }
    }

    /// <summary>Reassembles one native message from the 0x12 0x25 packets ALRENIA.sendData sends.</summary>
    internal class NativeMessage
    {
        public byte[] Data = new byte[260];
        public int Length, Use, LastPos;
        public bool ExpectSecond, Open;
    }

    /// <summary>The adapter: its ports, the state file and the watcher that notices edits to it.</summary>
    public static class Adapter
    {
        public static readonly object Sync = new object();
        public static List<Port> Ports = new List<Port>();
        public static string StatePath;
        /// <summary>Everything the program sent, a line each ("port 1: setTurbo 5"), for a reader of the log.</summary>
        public static readonly List<string> Received = new List<string>();
        /// <summary>Raised (outside the lock) when a port drops; USBDevice handles listen to it.</summary>
        public static event Action<Port> Dropped;
        static DateTime stamp;
        static Thread watcher;
        static readonly List<string> header = new List<string>();

        /// <summary>The state file: the setting ZALROVIA_ADAPTER, else adapter.state beside the program.</summary>
        public static void EnsureLoaded()
        {
            lock (Sync)
            {
                if (StatePath != null) return;
                string path = Environment.GetEnvironmentVariable("ZALROVIA_ADAPTER");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adapter.state");
                Load(path);
            }
        }

        /// <summary>Reads a state file and makes it the adapter's (tests call it with their own file).</summary>
        public static void Load(string path)
        {
            lock (Sync)
            {
                foreach (Port old in Ports) { old.Online = false; old.Connection++; }
                StatePath = Path.GetFullPath(path);
                Ports = Parse(File.Exists(StatePath) ? File.ReadAllLines(StatePath) : new string[0]);
                Received.Clear();
                stamp = File.Exists(StatePath) ? File.GetLastWriteTimeUtc(StatePath) : DateTime.MinValue;
                if (watcher == null)
                {
                    watcher = new Thread(Watch) { IsBackground = true, Name = "stand-in adapter" };
                    watcher.Start();
                }
            }
        }

        static List<Port> Parse(string[] lines)
        {
            var ports = new List<Port>();
            header.Clear();
            Port current = null;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.StartsWith("[port", StringComparison.OrdinalIgnoreCase))
                {
                    current = new Port { Socket = int.Parse(line.Substring(5).TrimEnd(']').Trim(), CultureInfo.InvariantCulture) };
                    ports.Add(current);
                }
                else if (current == null || line == "" || line.StartsWith("#"))
                {
                    if (current == null) header.Add(raw);
                }
                else
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) current.Set(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
                }
            }
            return ports;
        }

        /// <summary>Writes the state back, so a restarted program (or a reader) sees the changes.</summary>
        public static void Save()
        {
            lock (Sync)
            {
                var sb = new StringBuilder();
                foreach (string h in header) sb.Append(h).Append('\n');
                foreach (Port p in Ports)
                {
                    sb.Append("[port ").Append(p.Socket).Append("]\n");
                    foreach (var kv in p.Values) sb.Append(kv.Key).Append(" = ").Append(kv.Value).Append('\n');
                    sb.Append('\n');
                }
                File.WriteAllText(StatePath, sb.ToString());
                stamp = File.GetLastWriteTimeUtc(StatePath);
            }
        }

        public static void Log(Port p, string what)
        {
            string line = "stand-in adapter, port " + p.Socket + ": " + what;
            lock (Received) Received.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Polls the state file; an edit by hand is applied within about a second.</summary>
        static void Watch()
        {
            while (true)
            {
                Thread.Sleep(250);
                try { CheckFile(); } catch (IOException) { } catch (FormatException) { }
            }
        }

        static void CheckFile()
        {
            var drops = new List<Port>();
            lock (Sync)
            {
                if (StatePath == null || !File.Exists(StatePath) || File.GetLastWriteTimeUtc(StatePath) == stamp) return;
                stamp = File.GetLastWriteTimeUtc(StatePath);
                List<Port> edited = Parse(File.ReadAllLines(StatePath));
                foreach (Port n in edited)
                {
                    Port old = Ports.FirstOrDefault(p => p.Socket == n.Socket);
                    if (old == null) { Ports.Add(n); continue; }
                    int oldPid = old.ProductId;
                    old.Values.Clear();
                    old.Values.AddRange(n.Values);
                    if (old.Int("reset") == 1)
                    {
                        old.Set("reset", "0");
                        Log(old, "reset button pressed");
                        drops.Add(old);
                    }
                    else if (old.ProductId != oldPid) drops.Add(old);
                }
            }
            foreach (Port p in drops) Drop(p, p.Plugged ? 1000 : -1);
            if (drops.Count > 0) Save();
        }

        /// <summary>
        /// The port goes away (its open handles see the disconnect) and, unless comeBackMs is
        /// negative, answers again after that many milliseconds under its current product ID.
        /// </summary>
        public static void Drop(Port p, int comeBackMs)
        {
            lock (Sync) { p.Online = false; p.Connection++; }
            Log(p, "dropped");
            Dropped?.Invoke(p);
            if (comeBackMs < 0) { lock (Sync) p.Online = true; return; }
            new Thread(() =>
            {
                Thread.Sleep(comeBackMs);
                lock (Sync) p.Online = true;
                Log(p, "back as product ID 0x" + p.ProductId.ToString("X4"));
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The port answering now under this product ID; a port not yet taken comes first. When
        /// all are taken and another port with this ID is away, there is none until it is back.
        /// </summary>
        public static Port Find(int pid, ICollection<Port> taken)
        {
            EnsureLoaded();
            lock (Sync)
            {
                var matches = Ports.Where(p => p.ProductId == pid).ToList();
                Port free = matches.FirstOrDefault(p => !taken.Contains(p));
                if (free == null && Ports.Any(p => !p.Online && p.ComesBackAs == pid)) return null;
                return free ?? matches.FirstOrDefault();
            }
        }

        /// <summary>A 16-byte input report: [1, buttons 1..3, axes and dial 4..12].</summary>
        public static byte[] InputReport(Port p)
        {
            byte[] r = new byte[16];
            r[0] = 1;
            lock (Sync)
            {
                Array.Copy(p.Bytes("buttons", 3), 0, r, 1, 3);
                Array.Copy(p.Bytes("axes", 9), 0, r, 4, 9);
            }
            return r;
        }

        /// <summary>
        /// A loose plug ("loose = N"): the port loses contact under each of its next N transfers,
        /// which fail as under a pulled plug, while it stays attached; the count goes down a transfer.
        /// </summary>
        static bool LosesContact(Port p, byte reportId)
        {
            int n = p.Int("loose");
            if (n <= 0) return false;
            p.Set("loose", (n - 1).ToString(CultureInfo.InvariantCulture));
            Log(p, "report 0x" + reportId.ToString("X2") + " failed, loose plug");
            Save();
            return true;
        }

        /// <summary>The answer to a GetFeatureReport, by report ID; null for an unknown one or a failed transfer.</summary>
        public static byte[] FeatureReply(Port p, byte reportId)
        {
            lock (Sync)
            {
                if (LosesContact(p, reportId)) return null;
                byte player = (byte)(p.Player + 3);
                string[] fw = p.Get("firmware").Split('.');
                switch (reportId)
                {
                    case 0x11:
                        return new byte[] { (byte)p.Int("type"), (byte)p.Int("flags"), (byte)p.FirmwareMajor, player, byte.Parse(fw.Length > 1 ? fw[1] : "0", CultureInfo.InvariantCulture) };
                    case 0x17:
                        return p.Eeprom();
                    case 0x10:
                        return Prefix(player, InputReport(p).Skip(1).Take(12).ToArray());
                    case 0x15:
                        return Prefix(player, p.Bytes("pressure", 12));
                    case 0x16:
                        return Prefix(player, new[] { p.NativeUse, (byte)p.NativeReply.Length }.Concat(p.NativeReply).ToArray());
                    case 0x18:
                        return Prefix(player, p.Bytes("lcd", 192));
                    case 0x19:
                        return Prefix(player, p.Bytes("permap", 128));
                }
                return null;
            }
        }

        static byte[] Prefix(byte first, byte[] rest)
        {
            return new[] { first }.Concat(rest).ToArray();
        }

        /// <summary>A SendFeatureReport: the commands of report 0x12, the mapper (0x13), the LCD (0x14) and the bootloader's page (0x02). True when the transfer failed.</summary>
        public static bool Feature(Port p, byte[] b)
        {
            int comeBack = -2;
            lock (Sync)
            {
                if (LosesContact(p, b[0])) return true;
                if (b[0] == 0x02)
                {
                    // Only the bootloader has a page report: a port that is not in it fails the transfer.
                    if (!p.UpdateHeld) return true;
                    int address = b[1] | (b[2] << 8);
                    Flash.Store(p, address, b.Skip(4).Take(128).ToArray());
                    return false;
                }
                if (b[0] == 0x13)
                {
                    byte[] map = b.Skip(4).Take(24).ToArray();
                    p.SetBytes("mapping", map);
                    if (b[28] == 1)
                    {
                        byte[] e = p.Bytes("eeprom", 48);
                        e[16] = 1;
                        Array.Copy(map, 0, e, 17, 24);
                        p.SetBytes("eeprom", e);
                    }
                    Log(p, "mapper " + p.Get("mapping") + (b[28] == 1 ? " saved" : ""));
                }
                else if (b[0] == 0x14)
                {
                    p.SetBytes("lcd", b.Skip(4).Take(192).ToArray());
                    Log(p, "LCD picture kept");
                }
                else if (b[0] == 0x12)
                    comeBack = Command(p, b);
                Save();
            }
            if (comeBack != -2) new Thread(() => { Thread.Sleep(50); Drop(p, comeBack); }) { IsBackground = true }.Start();
            return false;
        }

        /// <summary>Report 0x12; returns how long the port stays away when the command drops it, else -2.</summary>
        static int Command(Port p, byte[] b)
        {
            switch (b[1])
            {
                case 0x01:
                    if (b[5] == 1) { p.Set("saved_flags", "0x" + p.Int("flags").ToString("X2")); Log(p, "modes saved"); }
                    else if (b[5] == 2)
                    {
                        p.Set("flags", p.Get("factory_flags"));
                        p.Set("eeprom", p.Get("factory_eeprom"));
                        Log(p, "factory settings restored");
                    }
                    else { p.Set("flags", "0x" + b[4].ToString("X2")); Log(p, "modes 0x" + b[4].ToString("X2")); }
                    break;
                case 0x02:
                    p.Set(b[5] == 0 ? "latency" : "forced_id", b[4].ToString(CultureInfo.InvariantCulture));
                    Log(p, "setExtended " + b[4] + " at " + b[5]);
                    break;
                case 0x03:
                    p.Set("turbo", b[4].ToString(CultureInfo.InvariantCulture));
                    Log(p, "turbo " + b[4]);
                    break;
                case 0x04:
                case 0x05:
                    string motor = b[1] == 4 ? "rumble_large" : "rumble_small";
                    p.Set(motor, b[4] + " " + b[5] + " " + b[6] + " " + b[7]);
                    Log(p, motor + " state " + b[4] + " strength " + b[5] + " loop " + b[6] + "," + b[7]);
                    break;
                case 0x06:
                    p.Set("range", b[4].ToString(CultureInfo.InvariantCulture));
                    Log(p, "range " + b[4]);
                    break;
                case 0x08:
                    p.Set("player", (b[4] - 3).ToString(CultureInfo.InvariantCulture));
                    Log(p, "player " + (b[4] - 3));
                    if (b[5] == 1) return 1000;
                    break;
                case 0x10:
                    Log(p, "reset");
                    return 1000;
                case 0x20:
                    p.SetBytes("psx_pressure", b.Skip(4).Take(4).ToArray());
                    Log(p, "PSX pressure buttons " + p.Get("psx_pressure"));
                    break;
                case 0x25:
                    NativePacket(p, b);
                    break;
                case 0x40:
                    p.Set("forced_id", b[4].ToString(CultureInfo.InvariantCulture));
                    Log(p, "forced ID " + b[4] + (b[5] == 1 ? " saved" : ""));
                    break;
                case 0x80:
                    p.SetBytes("hotkey", p.Bytes("buttons", 3));
                    Log(p, "hot key " + p.Get("hotkey"));
                    break;
            }
            return -2;
        }

        /// <summary>
        /// Native channel: header [len, use, d1, d2], on a non-GPA port one packet with d3, then
        /// five-byte chunks at positions 2, 7, 12, ..., the last marked 0xFF.
        /// </summary>
        static void NativePacket(Port p, byte[] b)
        {
            NativeMessage m = p.Native;
            if (b[2] == 0x00)
            {
                m.Open = true;
                m.Length = b[4];
                m.Use = b[5];
                m.Data = new byte[260];
                m.Data[1] = b[6];
                m.Data[2] = b[7];
                m.ExpectSecond = !p.Gpa;
                m.LastPos = -3;
                if (m.Length <= 2 && !m.ExpectSecond) Deliver(p);
                return;
            }
            if (!m.Open) return;
            if (m.ExpectSecond)
            {
                m.Data[3] = b[3];
                m.ExpectSecond = false;
                if (m.Length <= 2) Deliver(p);
                return;
            }
            int pos = b[2] == 0xFF ? m.LastPos + 5 : b[2];
            m.LastPos = pos;
            for (int i = 0; i < 5 && pos + 1 + i < m.Data.Length; i++) m.Data[pos + 1 + i] = b[3 + i];
            if (b[2] == 0xFF) Deliver(p);
        }

        static void Deliver(Port p)
        {
            NativeMessage m = p.Native;
            m.Open = false;
            byte[] message = m.Data.Skip(1).Take(m.Length).ToArray();
            byte[] answer = Controllers.Answer(p, message);
            p.NativeReply = answer ?? new byte[0];
            p.NativeUse = answer == null ? (byte)0 : (byte)m.Use;
            Log(p, "native " + BitConverter.ToString(message) + " -> " + (answer == null ? "no answer" : BitConverter.ToString(answer)));
        }
    }
}
