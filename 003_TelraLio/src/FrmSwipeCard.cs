using System;
using System.Windows.Forms;

namespace TelraLio
{
    /// <summary>
    /// Waits for a magnetic-stripe swipe: the reader types the track into the box and ends it with Enter.
    /// </summary>
    public partial class FrmSwipeCard : Form
    {
        private string m_Track = "";

        public FrmSwipeCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The swiped track, or "" when the dialog is closed for manual entry.
        /// </summary>
        public string GetCardTrack(IWin32Window owner)
        {
            m_Track = "";
            ShowDialog(owner);
            return m_Track;
        }

        private void txtTrack_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)//enter
            {
                e.Handled = true;
                m_Track = txtTrack.Text.Trim();
                if (m_Track.Length > 0)
                {
                    Close();
                }
            }
        }

        private void cmdManual_Click(object sender, EventArgs e)
        {
            m_Track = "";
            Close();
        }
    }
}
