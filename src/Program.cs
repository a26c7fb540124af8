/*
 * Runs one reader window on a single-threaded apartment until closed.
 */
using System;
using System.Windows.Forms;

namespace dummyReader
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FormMain());
        }
    }
}
