/*
 * Starts the IP-setting window after setting the shared language flag from the command line.
 */
using System;
using System.Windows.Forms;
using evvivo.src.form.setip;
using mirenix.kl.config;

namespace evvivo
{
    static class Program
    {
        /// <summary>
        /// 设置IP程序的入口，参数 "1" 中文，"2" 英文
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Chinese is chosen unless the first argument is exactly "2", so no arguments, or "1",
            // also give Chinese.
            NetCardConfig.isChina = args.Length == 0 || args[0] != "2";
            Application.EnableVisualStyles();
            Application.Run(new SetLocalIP());
        }
    }
}
