using System;
using System.Windows.Forms;

namespace F3101SetiForm
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form1 form = new Form1();
            // Form1 leaves the taskbar (MinimizeInTray) while it loads. Under Mono that change
            // recreates the window and raises Load a second time, so the window starts out of it.
            form.ShowInTaskbar = false;
            Application.Run(form);
        }
    }
}
