using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Drives the plug-in's modal windows as a user would: everything runs on one UI thread; a watcher
/// answers message boxes (recording their texts) and runs each window's script once when it opens,
/// then closes that window.
/// </summary>
public static class Ui
{
    public static readonly List<string> Messages = new List<string>();
    public static Func<string, DialogResult> Answer = s => DialogResult.Yes;

    static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
    static Ui()
    {
        var t = new Thread(() => { foreach (var a in Queue.GetConsumingEnumerable()) a(); }) { IsBackground = true };
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
    }

    /// <summary>Runs an action on the UI thread and waits for it.</summary>
    public static void Invoke(Action action)
    {
        Exception error = null;
        using (var done = new ManualResetEventSlim())
        {
            Queue.Add(() => { try { action(); } catch (Exception ex) { error = ex; } finally { done.Set(); } });
            if (!done.Wait(TimeSpan.FromMinutes(3))) throw new TimeoutException("the window did not close");
        }
        if (error != null) throw new Exception("UI action failed", error);
    }

    /// <summary>Calls open (which shows a modal window) with a script per window type name.</summary>
    public static void Run(Action open, params (string form, Action<Form> script)[] scripts)
    {
        Messages.Clear();
        var pending = scripts.ToList();
        Exception error = null;
        Invoke(() =>
        {
            Watch(pending, ex => error = error ?? ex);
            open();
            // A script whose window never came must not take a later test's window.
            pending.Clear();
        });
        if (error != null) throw new Exception("window script failed", error);
    }

    static void Watch(List<(string form, Action<Form> script)> pending, Action<Exception> fail)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 150 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    Messages.Add(text);
                    f.DialogResult = Answer(text);
                    return;
                }
                int i = pending.FindIndex(p => p.form == f.GetType().Name && f.Visible);
                if (i < 0) continue;
                var script = pending[i].script;
                pending.RemoveAt(i);
                timer.Stop();
                timer.Dispose();
                Watch(pending, fail);
                try { script(f); } catch (Exception ex) { fail(ex); }
                if (!f.IsDisposed) f.Close();
                return;
            }
        };
        timer.Start();
    }

    /// <summary>Lets the window process its pending messages.</summary>
    public static void Pump()
    {
        for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(20); }
    }

    /// <summary>Finds a control of the window by name.</summary>
    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).Single();
    }
}
