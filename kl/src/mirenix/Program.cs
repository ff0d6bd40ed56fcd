/*
 * Starts the application with a resolver that loads the SunnyUI assemblies from embedded
 * resources, then runs the main serial window until it closes.
 */
using Valvobex.events;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace mirenix
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The resolver is attached before run is called, so it can already serve the SunnyUI
            // types that the form needs once run is compiled.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            run();
        }

        private static void run() 
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MirenixTools());
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string str = new AssemblyName(args.Name).Name;
            if (str == "SunnyUI")
            {
                return Assembly.Load(global::evvivo.Properties.Resources.SunnyUI);
            }
            if (str == "SunnyUI.Common" || str == "SunnyUI_Common")
            {
                return Assembly.Load(global::evvivo.Properties.Resources.SunnyUI_Common);
            }

            // Returning null leaves every other failed lookup unresolved.
            return null;
        }
    }
}
