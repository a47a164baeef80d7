/*
 * Entry point: enables visual styles and runs MainForm until that window closes.
 */
using System;
using System.Windows.Forms;

namespace 生徒美術展データ入力アプリVersion2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
