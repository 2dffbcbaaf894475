using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZALRANIX
{
    public class recoverMenu : Form
    {
        public recoverMenu(List<devices_st> devices, Control parent) { }
    }
}
