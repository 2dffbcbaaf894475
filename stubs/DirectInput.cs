// STAND-IN for Microsoft.DirectX.DirectInput (a Windows-only runtime). Only the members the
// program calls. It lists the stand-in adapter's ports (Adapter.cs) that are in normal mode as
// game controllers and plays force-feedback effects on them by printing them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using StandIn;

namespace Microsoft.DirectX.DirectInput
{
    public enum DeviceClass { GameController = 4 }
    public enum EnumDevicesFlags { AttachedOnly = 1 }
    public enum DeviceDataFormat { Joystick }
    [Flags] public enum CooperativeLevelFlags { Exclusive = 1, Background = 8 }
    [Flags] public enum EffectFlags { ObjectOffsets = 2, Spherical = 0x40 }
    [Flags] public enum EffectParameterFlags { Duration = 1, TypeSpecificParameters = 0x200, Start = 0x20000000 }
    public enum ParameterHow { ById = 2 }
    [Flags] public enum DeviceObjectIdFlags { Axis = 3 }
    [Flags] public enum ObjectInstanceFlags { FFActuator = 0x1000000 }
    public enum EffectType { All = 0, ConstantForce = 1, Periodic = 3 }

    public struct InputRange
    {
        public int Min, Max;
        public InputRange(int min, int max) { Min = min; Max = max; }
    }

    public struct ConstantForce { public int Magnitude; }
    public struct Periodic { public int Magnitude, Offset, Phase, Period; }
    public struct Condition { public int Offset, PositiveCoefficient, NegativeCoefficient; }

    public class Effect
    {
        public EffectFlags Flags;
        public int Duration, SamplePeriod, Gain, TriggerButton, TriggerRepeatInterval, StartDelay;
        public EffectType EffectType;
        public ConstantForce Constant;
        public Periodic Periodic;
        public Condition[] ConditionStruct;
        int[] axes, direction;
        public void SetAxes(int[] a) { axes = a; }
        public void SetDirection(int[] d) { direction = d; }
    }

    public static class DInputHelper
    {
        /// <summary>The effect type code is the low byte of an effect's type.</summary>
        public static int GetTypeCode(int effectType) { return effectType & 0xFF; }
    }

    public class DeviceInstance
    {
        public Guid InstanceGuid;
    }

    public class DeviceList : IEnumerable
    {
        readonly List<DeviceInstance> items;
        public DeviceList(List<DeviceInstance> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public static class Manager
    {
        internal static Guid GuidOf(Port p) { return new Guid(p.Socket, 0x16D0, 0, new byte[8]); }

        /// <summary>The adapter's ports that are answering in normal mode (not as a bootloader).</summary>
        public static DeviceList GetDevices(DeviceClass cls, EnumDevicesFlags flags)
        {
            Adapter.EnsureLoaded();
            lock (Adapter.Sync)
                return new DeviceList(Adapter.Ports.Where(p => p.ProductId >= 0 && !p.UpdateHeld)
                    .Select(p => new DeviceInstance { InstanceGuid = GuidOf(p) }).ToList());
        }
    }

    public class DeviceObjectInstance
    {
        public int ObjectId, Flags, Offset;
    }

    public class EffectInformation
    {
        public int EffectType;
        public Guid EffectGuid;
        public string Name;
    }

    public class DeviceProperties
    {
        readonly Port port;
        internal DeviceProperties(Port p) { port = p; }
        public string TypeName
        {
            get
            {
                string vid = port.Get("vid") == "" ? "16D0" : port.Get("vid");
                return "VID_" + vid + "&PID_" + port.ProductId.ToString("X4");
            }
        }
        public int JoystickId { get { return Adapter.Ports.IndexOf(port); } }
        public string ProductName { get { return port.Get("name") == "" ? "Zalrovia-Box Port " + port.Socket : port.Get("name"); } }
        public bool AxisModeAbsolute { get; set; }
        public bool AutoCenter { get; set; }
        /// <summary>
        /// The arguments are ignored in this stub, so no axis range is set, unlike DirectInput,
        /// which applies the range to that axis.
        /// </summary>
        public void SetRange(ParameterHow how, int objectId, InputRange range) { }
    }

    public class Device : IDisposable
    {
        internal readonly Port Port;
        public DeviceProperties Properties { get; private set; }

        public Device(Guid instance)
        {
            Port = Adapter.Ports.First(p => Manager.GuidOf(p) == instance);
            Properties = new DeviceProperties(Port);
        }

        /// <summary>
        /// These four bodies are empty in this stub, unlike DirectInput, where they set the data
        /// format and cooperative level, gain access to the device and release it.
        /// </summary>
        public void SetDataFormat(DeviceDataFormat format) { }
        public void SetCooperativeLevel(System.Windows.Forms.Control parent, CooperativeLevelFlags flags) { }
        public void Acquire() { }
        public void Dispose() { }

        /// <summary>X and Y, both force-feedback actuators, or plain axes on a port with ffb = 0.</summary>
        public IEnumerable<DeviceObjectInstance> Objects
        {
            get
            {
                int ff = Port.Int("ffb", 1) == 0 ? 0 : (int)ObjectInstanceFlags.FFActuator;
                return new[] {
                    new DeviceObjectInstance { ObjectId = 0x102, Flags = ff, Offset = 0 },
                    new DeviceObjectInstance { ObjectId = 0x202, Flags = ff, Offset = 4 } };
            }
        }

        /// <summary>None on a port with ffb = 0.</summary>
        public IEnumerable<EffectInformation> GetEffects(EffectType type)
        {
            // The type argument is ignored here, so the same three effects come back whatever type
            // is asked for, unlike DirectInput, which lists only effects of that type.
            if (Port.Int("ffb", 1) == 0) return new EffectInformation[0];
            return new[] {
                new EffectInformation { EffectType = 0x201, EffectGuid = new Guid("13541C20-8E33-11D0-9AD0-00A0C9A06E35"), Name = "Constant Force" },
                new EffectInformation { EffectType = 0x203, EffectGuid = new Guid("13541C23-8E33-11D0-9AD0-00A0C9A06E35"), Name = "Sine" },
                new EffectInformation { EffectType = 0x203, EffectGuid = new Guid("13541C22-8E33-11D0-9AD0-00A0C9A06E35"), Name = "Square" } };
        }
    }

    public class EffectObject : IDisposable
    {
        readonly Device device;
        readonly string name;
        Effect effect;

        public EffectObject(Guid effectGuid, Effect effect, Device device)
        {
            this.device = device;
            this.effect = effect;
            name = device.GetEffects(EffectType.All).First(e => e.EffectGuid == effectGuid).Name;
        }

        public void Dispose() { }

        public void SetParameters(Effect e, EffectParameterFlags flags)
        {
            effect = e;
            if ((flags & EffectParameterFlags.Start) != 0) Start(1);
        }

        /// <summary>Plays the effect on the port: the stand-in prints it.</summary>
        public void Start(int iterations)
        {
            // The iterations argument is ignored and nothing reaches a device: the effect is only
            // logged, unlike DirectInput, which plays it on the device that many times.
            int magnitude = effect.EffectType == EffectType.ConstantForce ? effect.Constant.Magnitude : effect.Periodic.Magnitude;
            Adapter.Log(device.Port, "DirectInput " + name + " magnitude " + magnitude.ToString(CultureInfo.InvariantCulture) + " for " + effect.Duration + " us");
        }
    }
}
