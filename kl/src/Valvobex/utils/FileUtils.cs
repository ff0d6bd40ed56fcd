/*
 * Helpers for file names, directories and whole-file reads and writes. readFile builds on
 * readBinaryFile and decodes the bytes as UTF-8. Both writeFile overloads create a missing parent
 * directory first and replace any existing file. Errors are mostly reported only on the console:
 * reads return null, while writes and deletes just return, so callers cannot see that a write
 * failed.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Valvobex.utils
{
  class FileUtils
  {
    /// <summary>
    /// Rejects null and the nine characters checked below; an empty string or a name made only of
    /// spaces passes.
    /// </summary>
    public static bool isValidFileName(string name)
    {
      if (name == null) return false;
      if (name.IndexOf('\\') >= 0) return false;
      if (name.IndexOf('/') >= 0) return false;
      if (name.IndexOf(':') >= 0) return false;
      if (name.IndexOf('"') >= 0) return false;
      if (name.IndexOf('?') >= 0) return false;
      if (name.IndexOf('*') >= 0) return false;
      if (name.IndexOf('<') >= 0) return false;
      if (name.IndexOf('>') >= 0) return false;
      if (name.IndexOf('|') >= 0) return false;
      return true;
    }
    public static string getAppDir()
    {
      // Ends with a backslash so callers can append a file name directly.
      return Directory.GetParent(Application.ExecutablePath).FullName + "\\";
    }

    public static string getExtend(string filePath)
    {
      // Returns the text after the last dot: "a.tar.gz" gives "gz", and with no dot LastIndexOf is
      // -1, so the whole path is returned.
      return filePath.Substring(filePath.LastIndexOf('.') + 1);
    }
    public static ArrayList getFiles(string dir)
    {
      var files = new ArrayList();
      DirectoryInfo folder = new DirectoryInfo(dir);
      // Only files directly in dir are listed, not subdirectories; a missing directory throws.
      foreach (FileInfo file in folder.GetFiles())
      {
        files.Add(file.FullName);
      }
      return files;
    }


    public static void openDir(string dir)
    {
      if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
      // Quoting the path keeps a directory with spaces as a single argument.
      Process.Start("explorer.exe", "\"" + dir + "\"");
    }

    public static byte[] readBinaryFile(string path)
    {
      try
      {
        // null means a missing file or an IOException; other exceptions are not caught here.
        if (!File.Exists(path)) return null;
        using (FileStream fileStream = new FileStream(path, FileMode.Open))
        {
          fileStream.Seek(0, SeekOrigin.Begin);
          byte[] buffer = new byte[fileStream.Length];
          fileStream.Read(buffer, 0, buffer.Length);
          fileStream.Close();
          return buffer;
        }
      }
      catch (IOException ex)
      {
        Console.WriteLine(ex.ToString());
      }
      return null;
    }




    public static string readFile(string path)
    {
      if (!File.Exists(path))
      {
        return null;
      }
      byte[] data = readBinaryFile(path);
      // null from readFile means the file does not exist, while "" means it existed but could not
      // be read.
      if (data != null) return Encoding.UTF8.GetString(data);
      else return "";
    }

    public static void writeFile(string path, string text)
    {
      try
      {
        //检查目录
        if (path.LastIndexOf("\\") > 0)
        {
          var dir = path.Substring(0, path.LastIndexOf("\\"));
          if (!Directory.Exists(dir))
          {
            Directory.CreateDirectory(dir);
          }
        }
        // FileMode.Create truncates an existing file, so the old contents are replaced entirely.
        using (FileStream fs = new FileStream(path, FileMode.Create))
        {
          byte[] data = Encoding.UTF8.GetBytes(text);
          fs.Write(data, 0, data.Length);
          fs.Flush();
          fs.Close();
        }

      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
      }
    }

    public static void writeFile(string path, byte[] data)
    {

      try
      {

        //检查目录
        if (path.LastIndexOf("\\") > 0)
        {
          var dir = path.Substring(0, path.LastIndexOf("\\"));
          if (!Directory.Exists(dir))
          {
            Directory.CreateDirectory(dir);
          }
        }

        using (FileStream fs = new FileStream(path, FileMode.Create))
        {
          fs.Write(data, 0, data.Length);
          fs.Flush();
          fs.Close();
        }

      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
      }
    }

    public static void delFile(string file)
    {
      try
      {
        // All errors are swallowed; File.Delete does nothing for a file that does not exist.
        File.Delete(file);
      }
      catch { }


    }
  }
}
