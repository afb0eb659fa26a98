using System;
using System.Windows.Forms;

namespace Skyland5
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
