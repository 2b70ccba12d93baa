using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelraLio
{
    /// <summary>
    /// A small wait indicator shown at a screen point while a clearing call runs.
    /// </summary>
    public partial class FrmProgress : Form
    {
        public FrmProgress(int x, int y)
        {
            InitializeComponent();
            this.Location = new Point(x, y);
        }
    }
}
