/*
 * Entry point: enables visual styles and GDI text rendering, then runs the main window's message
 * loop on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace DEVS_Main_Window
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
