using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZALRANIX
{
    public class RegBox : Form
    {
    }
}
