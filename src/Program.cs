/*
 * Turns on visual styles with compatible text rendering off, then runs MainForm's message loop
 * until that form closes.
 */
using System;
using System.Windows.Forms;

namespace HAPster
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
