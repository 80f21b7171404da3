/*
 * Runs the main window's message loop on an STA thread until the window closes.
 */
using System;
using System.Windows.Forms;

namespace Kopain
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
