using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Reaches the program's private controls and handlers, and pumps the window messages while it waits.
/// </summary>
static class Ui
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public static T Get<T>(object o, string name)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, All);
            if (f != null) return (T)f.GetValue(o);
        }
        throw new MissingFieldException(name);
    }

    public static void Set(object o, string name, object value)
    {
        o.GetType().GetField(name, All).SetValue(o, value);
    }

    public static object Call(object o, string name, params object[] args)
    {
        if (args.Length == 0) args = new object[] { null, EventArgs.Empty };
        return o.GetType().GetMethod(name, All).Invoke(o, args);
    }

    public static bool Wait(Func<bool> done, int ms = 5000)
    {
        Stopwatch w = Stopwatch.StartNew();
        while (!done())
        {
            if (w.ElapsedMilliseconds > ms) return false;
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        return true;
    }

    /// <summary>
    /// Runs a blocking call on another thread while the window messages go on.
    /// </summary>
    public static T Off<T>(Func<T> f)
    {
        System.Threading.Tasks.Task<T> t = System.Threading.Tasks.Task.Run(f);
        Assert.True(Wait(() => t.IsCompleted), "timed out");
        return t.Result;
    }

    /// <summary>
    /// Reads exactly n bytes from a peer's stream.
    /// </summary>
    public static byte[] Read(System.IO.Stream s, int n)
    {
        return Off(() =>
        {
            byte[] buf = new byte[n];
            for (int got = 0; got < n;)
            {
                got += s.Read(buf, got, n - got);
            }
            return buf;
        });
    }

    /// <summary>
    /// Runs answer on the modal dialog that action opens, once it is up.
    /// </summary>
    public static void Modal<T>(Action action, Action<T> answer) where T : Form
    {
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is T t && f.Modal && f.Visible)
                {
                    timer.Stop();
                    answer(t);
                    return;
                }
            }
        };
        timer.Start();
        action();
        timer.Dispose();
    }
}
