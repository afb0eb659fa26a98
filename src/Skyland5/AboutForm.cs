/*
 * Shows the about dialog, trimming its height to 40 pixels below the OK button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Skyland5
{
    partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            Size = new System.Drawing.Size(this.Width, butOk.Bottom + 40);
        }
    }
}
