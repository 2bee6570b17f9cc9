using System;
using System.Windows.Forms;

namespace F3101SetiForm
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
