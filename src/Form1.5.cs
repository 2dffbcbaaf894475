using System;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.DirectX.DirectInput;

namespace ZALRANIX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Signature for marshalling status text updates onto the window's own thread.
        /// </summary>
        delegate void SetTextCallback(String text);
    }
}
