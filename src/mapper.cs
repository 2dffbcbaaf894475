using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZALRANIX
{
    public class mapper : Form
    {
        public mapper(Form1 f, ALRENIA a) { }
        public void Loader() { }
    }
}
