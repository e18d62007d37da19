/*
 * Entry point that turns on visual styles and runs the main form on a single-threaded apartment
 * thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace ThetaPrime
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ThetaPrimeForm());
        }
    }
}
