using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZALRANIX
{
    public class talk : Form
    {
        public void setDevice(ALRENIA a) { }
    }
}
