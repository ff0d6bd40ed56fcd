/*
 * Starts an external helper program from the data directory with the "runas" verb, which asks
 * Windows for elevation, and passes "1" or "2" depending on DataConfig.isChina. The started
 * process is kept in one static field. show() drops that process if it has exited, and otherwise
 * tries to bring its window to the front; it starts a new one only when nothing is held. The
 * Exited and Disposed handlers and close() reset the field, so the next show() starts a fresh
 * process.
 */
using System;
using System.Diagnostics;
using Valvobex.utils;
using evvivo.src.conf;

namespace evvivo.src.form.setip
{
    class NetSetting
    {
        private static Process _process;

        public static void show()
        {
            if (_process != null)
            {
                if (_process.HasExited)
                {
                    _process = null;
                }
                else
                {
                    try
                    {
                        // If reading the handle or the call itself throws, the process is
                        // forgotten so the block below starts a new one.
                        Win32.SetForegroundWindow(_process.MainWindowHandle);
                    }
                    catch (Exception)
                    {
                        _process = null;
                    }
                }
            }
            if (_process == null)
            {
                try
                {
                    ProcessStartInfo start = new ProcessStartInfo();
                    start.FileName = DataConfig.dataDir + "MirenixSetLocalIP.exe";
                    start.Arguments = String.Join(" ", DataConfig.isChina ? "1" : "2");//命令参数直接输入
                    start.Verb = "runas";
                    _process = Process.Start(start);
                    // Without this the Exited event is never raised, and the field would keep the
                    // dead process.
                    _process.EnableRaisingEvents = true;

                    _process.Disposed += new EventHandler(_process_Exited);
                    _process.Exited += new EventHandler(_process_Exited);
                }
                catch (Exception)
                {
                    _process = null;
                }
            }
        }

        private static void _process_Exited(object sender, EventArgs e)
        {
            _process = null;
        }

        public static void close()
        {
            if (_process != null)
            {
                try
                {
                    _process.Kill();
                }
                catch{}
                try
                {
                    _process.Close();
                }
                catch{}
                _process = null;
            }
        }
    }
}
