/*
 * GetVal fills the prompt, caption and default text, then shows the form modally.
 */
using System;
using System.Windows.Forms;

namespace TelraLio
{
    public partial class FrmInputBox : Form
    {
        public FrmInputBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks for one value: the typed text, or "" when cancelled.
        /// </summary>
        public string GetVal(string prompt, string caption, string defaultValue)
        {
            lblPrompt.Text = prompt;
            this.Text = caption;
            txtValue.Text = defaultValue;
            if (ShowDialog() == DialogResult.OK)
            {
                string value = txtValue.Text;
                // The text is read before Dispose, and both paths dispose the form, so each
                // instance serves one GetVal call.
                Dispose();
                return value;
            }
            Dispose();
            return "";
        }
    }
}
