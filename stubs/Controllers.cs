// STAND-IN for the hardware: the controllers plugged into the adapter's ports, as far as the
// native channel reaches them (ALRENIA.sendData / getData).
namespace StandIn
{
    public static class Controllers
    {
        /// <summary>The controller's answer to a native message, or null when it gives none.</summary>
        public static byte[] Answer(Port p, byte[] message)
        {
            return null;
        }
    }
}
