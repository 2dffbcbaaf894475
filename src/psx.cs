using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZALRANIX
{
    public class psx : Form
    {
        public void setDevice(ALRENIA a) { }
    }
}
