/*
 * Writes a regex test result to the console, shows the first command-line argument if there is
 * one, then starts the message loop with Form7.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TestForm
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // "ac" has only 2 characters but the pattern requires 3 to 20, so this prints False.
            Console.WriteLine(Regex.IsMatch("ac", @"^[a-zA-z_]{3,20}$"));
            if (args!=null&&args.Length>0)
            {
                MessageBox.Show(args[0]);
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form7());
        }
    }
}
