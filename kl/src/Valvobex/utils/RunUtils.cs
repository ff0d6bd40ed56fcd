/*
 * Starts and stops external programs and cmd.exe sessions, and reads related system state such as
 * admin rights, listening TCP ports and the machine-wide autorun list. runAndRet collects
 * everything a cmd.exe session prints into the static _s through two event handlers. Overlapping
 * calls share and reset that same buffer. closeCMD stops a console process by sending Ctrl+C
 * through its console, then kills and closes it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Microsoft.Win32;

namespace Valvobex.utils
{
  class RunUtils
  {
    /// <summary>
    /// Value passed to GenerateConsoleCtrlEvent to raise Ctrl+C.
    /// </summary>
    private const int CTRL_C_EVENT = 0;

    // WinExec API函数
    [DllImport("kernel32.dll")]
    public static extern uint WinExec(string lpCmdLine, uint uCmdShow);

    //signal 2 ctrl+c
    [DllImport("kernel32.dll")]
    static extern bool GenerateConsoleCtrlEvent(int dwCtrlEvent, int dwProcessGroupId);

    [DllImport("kernel32")]
    static extern bool SetConsoleCtrlHandler(IntPtr handlerRoutine, bool add);

    [DllImport("kernel32.dll")]
    static extern bool AttachConsole(int dwProcessId);

    [DllImport("kernel32.dll")]
    static extern bool FreeConsole();


    /// <summary>
    /// 是否管理员权限
    /// </summary>
    /// <returns></returns>
    public static bool isManager()
    {
      WindowsIdentity identity = WindowsIdentity.GetCurrent();
      WindowsPrincipal principal = new WindowsPrincipal(identity);
      // Under UAC, a non-elevated process gets false here even when its user belongs to
      // Administrators.
      return principal.IsInRole(WindowsBuiltInRole.Administrator);
    }

    /// <summary>
    /// 检查TCP端口是否被监听占用
    /// </summary>
    /// <param name="port"></param>
    /// <returns></returns>
    public static bool PortInUse(int port)
    {
      bool inUse = false;
      // Only TCP listeners on any local address are checked; UDP ports and outgoing connections
      // are not.
      IPEndPoint[] ipEndPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
      foreach (IPEndPoint endPoint in ipEndPoints)
      {
        if (endPoint.Port == port)
        {
          inUse = true;
          break;
        }
      }
      return inUse;
    }

    /// <summary>
    /// 파일 실행, 프로그램 실행
    /// </summary>
    /// <param name="file"></param>
    /// <returns></returns>
    public static void run(string file)
    {
      // uCmdShow 0 hides the started program's window, and the call returns without waiting for
      // it.
      WinExec(file, 0);
    }

    public static Process run(string file, string arguments, bool outData = false)
    {
      ProcessStartInfo info = new ProcessStartInfo();
      info.FileName = file;
      if (arguments != null && arguments.Length > 0)
      {
        info.Arguments = arguments;
      }
      info.RedirectStandardOutput = outData;
      // Redirecting standard output requires UseShellExecute to be false, and the caller must then
      // read StandardOutput itself.
      if (outData)
      {
        info.UseShellExecute = false;
      }
      return Process.Start(info);
    }

    /// <summary>
    /// 프로그램 자동 수행 설정
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="isAutoRun"></param>
    /// <returns></returns>
    public static bool SetAutoRun(string fileName, bool isAutoRun)
    {
      bool result = true;
      RegistryKey reg = null;
      try
      {
        // A missing file throws into the catch below, so the method returns false without touching
        // the registry.
        if (!File.Exists(fileName))
          throw new Exception("该文件不存在!");
        // The registry value name is the file name without its directory, so two programs with the
        // same file name share one entry.
        string name = fileName.Substring(fileName.LastIndexOf(@"\") + 1);
        reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
        if (reg == null)
          reg = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
        if (isAutoRun)
          reg.SetValue(name, fileName);
        else
          reg.DeleteValue(name, false);
      }
      catch
      {
        // Any failure, including lacking write access to HKEY_LOCAL_MACHINE, ends here as false.
        result = false;
      }
      finally
      {
        if (reg != null)
          reg.Close();
      }
      return result;
    }

    /// <summary>
    /// 通过批处理启动程序并退出自身
    /// </summary>
    public static void runExeAndExit(string exeFile, string canshu = null)
    {

      // a.bat goes in the current directory, not the app directory, and replaces any existing file
      // of that name.
      string file = Directory.GetCurrentDirectory() + "\\a.bat";
      using (StreamWriter sw = new StreamWriter(file, false, System.Text.Encoding.Default))
      {
        // The empty "" is the window title for start, so the quoted exe path is not taken as the
        // title; "del %0" makes the batch file delete itself after launching.
        sw.Write(string.Format("start \"\" \"{0}\" {1}\r\ndel %0\r\n", exeFile, canshu != null ? canshu : ""));
      }

      WinExec(file, 0);
      // Exits at once without waiting for the batch file, which runs on its own.
      Environment.Exit(0);
    }


    public static void closeCMD(Process p)
    {
      // Order matters: this process attaches to p's console, then ignores Ctrl+C itself, so the
      // event sent to process group 0, every process on that console, does not end this process
      // too.
      AttachConsole(p.Id);
      SetConsoleCtrlHandler(IntPtr.Zero, true);
      GenerateConsoleCtrlEvent(CTRL_C_EVENT, 0);
      System.Threading.Thread.Sleep(10);
      // This process detaches before it restores normal Ctrl+C handling for itself.
      FreeConsole();
      SetConsoleCtrlHandler(IntPtr.Zero, false);
      // Kill and Close run whatever happened above; their exceptions, for example for a process
      // that has already exited, are ignored.
      try
      {
        p.Kill();
      }
      catch (Exception ex)
      {
      }

      try
      {
        p.Close();
      }
      catch (Exception e)
      {
      }
    }
    private static string _s = "";
    public static string runAndRet(string cmd, string arguments)
    {
      Process pr = new Process
      {
        StartInfo = {
                    FileName = "cmd.exe",
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                }
      };
      pr.OutputDataReceived += P_OutputDataReceived;

      pr.ErrorDataReceived += P_ErrorDataReceived;

      pr.Start();
      // Cleared after Start but before the asynchronous reads begin, since the handlers can only
      // fire once BeginOutputReadLine and BeginErrorReadLine are called.
      _s = "";
      pr.BeginOutputReadLine();
      pr.BeginErrorReadLine();

      // cmd and arguments are joined by one space and typed into the shell, then "exit" follows so
      // cmd.exe ends after running them.
      pr.StandardInput.WriteLine(cmd+" "+arguments+"\r\n");
      pr.StandardInput.AutoFlush = true;

      pr.StandardInput.WriteLine("exit\r\n");
      pr.StandardInput.AutoFlush = true;
      // The parameterless WaitForExit also waits for the redirected asynchronous streams to
      // finish, so _s is complete here. It holds everything cmd.exe printed, stdout and stderr
      // interleaved, with line breaks removed.
      pr.WaitForExit();
      return _s;
    }

    // Output and error lines arrive on two threads.
    private static object _lock = new object();

    private static void P_ErrorDataReceived(object sender, DataReceivedEventArgs e)
    {
      // e.Data is null when the stream closes, and concatenating null adds nothing.
      lock (_lock) _s +=  e.Data;
    }

    private static void P_OutputDataReceived(object sender, DataReceivedEventArgs e)
    {
      lock (_lock) _s += e.Data;
    }



    /// <summary>
    /// 启动CMD控制台并执行方法
    /// </summary>
    /// <param name="cmd"></param>
    public static Process runCMD(string cmd)
    {
      Process pr = new Process
      {
        StartInfo = {
                    FileName = "cmd.exe",
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                }
      };


      pr.Start();
      // The process is returned with standard input still open, so the caller can write more
      // commands or stop it with closeCMD; its output is redirected and only visible to a caller
      // reading it.
      pr.StandardInput.WriteLine(cmd + "\r\n");
      pr.StandardInput.AutoFlush = true;

      return pr;
    }




  }
}
