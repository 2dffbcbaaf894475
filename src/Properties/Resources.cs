using System.Drawing;
using System.Resources;

namespace ZALRANIX.Properties
{
    /// <summary>The program's own resources (Properties/Resources.resx).</summary>
    internal class Resources
    {
        static readonly ResourceManager manager = new ResourceManager("ZALRANIX.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap loading
        {
            get { return (Bitmap)manager.GetObject("loading"); }
        }
    }
}
