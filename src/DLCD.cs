using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZALRANIX
{
    public class DLCD : Form
    {
        public byte[] getData(int player) { return null; }
    }
}
