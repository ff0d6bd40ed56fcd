/*
 * Holds the program-wide static settings and three JsonSaver stores for serial, TCP and byte data.
 * The stores are created from paths relative to the working directory when the class is first
 * used, which is before init runs. init takes the program path, builds dataDir beside it and
 * starts a thread that unpacks embedded helper files there. It then reads the autostart flag and
 * starts an endless loop, on a background thread, that lets every store write pending changes.
 * setAutoRun depends on init having stored the program path first.
 */
using Valvobex.utils;
using System.IO;
using evvivo.src.conf.save;
using Valvobex.utils.json;
using evvivo.Properties;
using System.Threading;

namespace evvivo.src.conf
{
    class DataConfig
    {
        public static bool autoRun = false;
     

        public static bool isChina = true;
        public static int formNum = 0;

        /// <summary>
        /// Only serialFile and tcpFile get defaults when their file can't be read; bytesFile then
        /// starts as an empty Json.
        /// </summary>
        public static JsonSaver serialFile = new JsonSaver("./data/serial.ini", onDefaultSerial);
        public static JsonSaver tcpFile = new JsonSaver("./data/tcp.ini", onDefaultTcp);
        public static JsonSaver bytesFile = new JsonSaver("./data/bytes.ini",null);

        public static string dataDir = "";
        static string _path = "";

        public static void init(string path)
        {

            _path = path;
            // GetParent on the program file gives its folder, so "C:\tools\kl.exe" becomes
            // "C:\tools\data\".
            dataDir = Directory.GetParent(path).FullName+"\\data\\";
            if (!Directory.Exists(dataDir))
            {
                Directory.CreateDirectory(dataDir);
            }

            // Runs on its own thread so startup does not wait for the writes. Each file is written
            // only when it is missing, so existing copies are never replaced.
            new Thread(writeDll).Start();

            autoRun = serialFile.getBoolean("auto");

            new Thread(check) { IsBackground = true }.Start();
        }
        static void writeDll()
        {
            if (!File.Exists(dataDir + "SunnyUI.dll"))
            {
                FileUtils.writeFile(dataDir + "SunnyUI.dll", Resources.SunnyUI);
            }
            if (!File.Exists(dataDir + "SunnyUI.Common.dll"))
            {
                FileUtils.writeFile(dataDir + "SunnyUI.Common.dll", Resources.SunnyUI_Common);
            }
            if (!File.Exists(dataDir + "MirenixSetLocalIP.exe"))
            {
                FileUtils.writeFile(dataDir + "MirenixSetLocalIP.exe", Resources.MirenixSetLocalIP);
            }
        }
        /// <summary>
        /// Flips the flag and applies it to Windows startup through RunUtils. It then records the
        /// flag in the serial store, which marks it as changed so the check loop writes it about
        /// half a second later.
        /// </summary>
        public static void setAutoRun()
        {
            autoRun = !autoRun;
            RunUtils.SetAutoRun(_path,autoRun);
            serialFile.setBoolean("auto", autoRun);
        }

   
        static void onDefaultTcp(Json json)
        {
            json.put("addtime", true);
            json.put("cyclevalue", 300);
            json.put("bjiaoy", true);
        }
        /// <summary>
        /// The serial defaults are 9600 baud, 8 data bits, 1 stop bit and parity 0.
        /// </summary>
        static void onDefaultSerial(Json json)
        {
            json.put("auto", false);


            json.put("dtr", true);
            json.put("addtime", true);
            json.put("cyclevalue", 300);
            json.put("bjiaoy", true);

            json.put("s_baud", 9600);
            json.put("s_data", 8);
            json.put("s_stop", 1);
            json.put("s_parity", 0);
        }
        /// <summary>
        /// Every 500 ms all three stores get the same timestamp, and each decides for itself
        /// whether to write. Each call has its own catch, so one failing store does not stop the
        /// others or end the loop.
        /// </summary>
        static void check()
        {
            while (true)
            {
                long time = DateUtils.getNowTicks();
                try
                {
                    serialFile.check(time);
                }
                catch { }
                try
                {
                    bytesFile.check(time);
                }
                catch { }
                try
                {
                    tcpFile.check(time);
                }
                catch { }
                Thread.Sleep(500);
            }
        }
    }
}
