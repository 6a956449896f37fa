/*
 * Starts the Windows Forms app on Form2; Presenter2 registers its callbacks on the form before
 * Application.Run shows it and runs the message loop.
 */
using System;
using System.Windows.Forms;

namespace CorrectZeroPGAU
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var view = new Form2();
            var presenter = new Presenter2(view);

            Application.Run(view);
        }
    }
}
