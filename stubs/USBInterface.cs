// STAND-IN for the HID library USBInterface (served by no package registry). Only the members
// ALRENIA calls. Each USBDevice is a handle on one port of the stand-in adapter (Adapter.cs).
// As in the library the program was written against, SendFeatureReport, GetFeatureReport and
// Write answer TRUE ON FAILURE and false on success.
using System;
using System.Collections.Generic;
using System.Threading;
using StandIn;

namespace USBInterface
{
    public class ReportEventArgs : EventArgs
    {
        public byte[] Data { get; private set; }
        public ReportEventArgs(byte[] data) { Data = data; }
    }

    public class USBDevice : IDisposable
    {
        static readonly List<Port> open = new List<Port>();
        readonly Port port;
        readonly int connection;
        readonly int productId;
        Thread reader;
        volatile bool reading;
        bool disposed, listed;

        public int ReadIntervalInMillisecs { get; set; }
        public event EventHandler<ReportEventArgs> InputReportArrivedEvent;
        public event EventHandler DeviceDisconnecedEvent;

        /// <summary>
        /// Opens the port answering under product ID pid; throws when none does, as a missing
        /// device does. Of two ports with one ID, the one no reading handle holds yet is taken.
        /// </summary>
        public USBDevice(ushort vid, ushort pid, string serial, bool hidFlag, int reportLength)
        {
            lock (open) port = Adapter.Find(pid, open);
            if (port == null) throw new InvalidOperationException("no HID device 0x" + vid.ToString("X4") + ":0x" + pid.ToString("X4"));
            connection = port.Connection;
            productId = pid;
        }

        bool Gone { get { return disposed || port.Connection != connection || !port.Online; } }

        void OnDropped(Port p)
        {
            if (p != port || disposed) return;
            Adapter.Dropped -= OnDropped;
            DeviceDisconnecedEvent?.Invoke(this, EventArgs.Empty);
        }

        public bool SendFeatureReport(byte[] buffer, int length, bool wait)
        {
            if (Gone) return true;
            return Adapter.Feature(port, buffer);
        }

        /// <summary>Fills buffer from byte 0 with the device's reply to report buffer[0].</summary>
        public bool GetFeatureReport(byte[] buffer, int length)
        {
            if (Gone) return true;
            byte[] reply = Adapter.FeatureReply(port, buffer[0]);
            if (reply == null) return true;
            Array.Clear(buffer, 0, buffer.Length);
            Array.Copy(reply, buffer, Math.Min(reply.Length, buffer.Length));
            return false;
        }

        /// <summary>A 65-byte output report; only the GPA bootloader takes them.</summary>
        public bool Write(byte[] data)
        {
            if (Gone || !port.UpdateHeld) return true;
            lock (Adapter.Sync) Flash.GpaPacket(port, data);
            return false;
        }

        public string GetProductString()
        {
            return Gone ? null : "Zalrovia-Box 0x" + productId.ToString("X4");
        }

        /// <summary>Input reports arrive on a reader thread at a device-like pace, about every 10 ms.</summary>
        public void StartAsyncRead()
        {
            reading = true;
            lock (open) { open.Add(port); listed = true; }
            Adapter.Dropped += OnDropped;
            reader = new Thread(() =>
            {
                while (reading && !Gone)
                {
                    Thread.Sleep(10);
                    try { InputReportArrivedEvent?.Invoke(this, new ReportEventArgs(Adapter.InputReport(port))); }
                    catch (Exception e) { Console.WriteLine("HID reader: " + e.Message); }
                }
            }) { IsBackground = true, Name = "HID reader" };
            reader.Start();
        }

        public void StopAsyncRead()
        {
            reading = false;
        }

        public void Dispose()
        {
            reading = false;
            disposed = true;
            Adapter.Dropped -= OnDropped;
            lock (open) if (listed) { open.Remove(port); listed = false; }
        }
    }
}
