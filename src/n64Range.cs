using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZALRANIX
{
    public class n64Range : Form
    {
        public n64Range(ALRENIA a) { }
    }
}
