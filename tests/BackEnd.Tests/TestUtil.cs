using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using com.primos.util;
using SQLEndia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    /// <summary>Connects GCom to one local database kind, with the strings that setup.ini ships.</summary>
    static class Db
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(Db).Assembly.Location);

        public static void Use(string kind)
        {
            INIUtil ini = new INIUtil(Path.Combine(Dir, "setup.ini"));
            GVals.MySQLString = ini.ReadString(GVals.INISetup, GVals.MySQL);
            GVals.PostgreSQLString = ini.ReadString(GVals.INISetup, GVals.PostgreSQL);
            GVals.DBType = kind;
            GVals.DBString = ini.ReadString(GVals.INISetup, kind);
            GVals.IsDBValid = true;
        }

        /// <summary>Drops (if there) and creates a table, then runs the inserts.</summary>
        public static void Table(string name, string columns, params string[] inserts)
        {
            try { GCom.ExecuteSQL("DROP TABLE " + name); } catch { }
            GCom.ExecuteSQL("CREATE TABLE " + name + " (" + columns + ")");
            foreach (string values in inserts)
                GCom.ExecuteSQL("INSERT INTO " + name + " VALUES (" + values + ")");
        }

        /// <summary>EMP and DEPT for the join and main-window tests.</summary>
        public static void EmpDept()
        {
            Table("DEPT", "DEPTNO INT, DNAME VARCHAR(20)", "10, 'SALES'", "20, 'IT'");
            Table("EMP", "EMPNO INT, ENAME VARCHAR(20), DEPTNO INT", "1, 'KING', 10", "2, 'FORD', 20", "3, 'NOBODY', 30");
        }
    }

    /// <summary>Reaches a form's private members and drives its modal dialogs.</summary>
    static class Ui
    {
        public static void Cmd(object form, int cmd)
        {
            form.GetType().GetMethod("Gen_Act_Cmd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { cmd });
        }

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Selects the items with these texts in a list box of the form.</summary>
        public static void Select(Form form, string list, params string[] items)
        {
            ListBox lst = Get<ListBox>(form, list);
            lst.ClearSelected();
            foreach (string item in items)
                lst.SetSelected(lst.Items.IndexOf(item), true);
        }

        /// <summary>
        /// Runs start; while it runs, each step in turn waits for a visible form of its type
        /// (MessageBoxForm for a message box) and acts on it. Each step has a timer of its own, so
        /// that a step that opens a nested dialog does not hold up the next one.
        /// </summary>
        public static List<string> Drive(Action start, params (string form, Action<Form> act)[] steps)
        {
            Application.DoEvents();   // gives this thread its message queue, without which a timer never starts
            List<string> shown = new List<string>();
            int next = 0;
            List<Timer> timers = new List<Timer>();
            for (int i = 0; i < steps.Length; i++)
            {
                int index = i;
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    if (next != index) return;
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == steps[index].form);
                    if (form == null) return;
                    timer.Stop();
                    next++;
                    if (form.GetType().Name == "MessageBoxForm")
                        shown.Add(form.Text + ":" + form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    steps[index].act(form);
                };
                timers.Add(timer);
                timer.Start();
            }
            // Closes whatever is left open if a step never finds its form or a form never closes, so a
            // test fails instead of hanging. DialogResult ends a modal form even where Mono refuses
            // its Close because another modal form is the active window.
            bool guarded = false;
            Timer guard = new Timer { Interval = 30000 };
            guard.Tick += delegate
            {
                guard.Interval = 500;
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form == null) return;
                guarded = true;
                form.DialogResult = DialogResult.Cancel;
                form.Close();
            };
            guard.Start();
            try
            {
                start();
            }
            finally
            {
                guard.Stop();
                timers.ForEach(t => t.Stop());
            }
            Assert.False(guarded, "a window stayed open until the guard closed it");
            Assert.Equal(steps.Length, next);
            return shown;
        }

        /// <summary>The step that closes a message box.</summary>
        public static (string, Action<Form>) Message = ("MessageBoxForm", f => f.Close());
    }

    /// <summary>
    /// Plays the window manager's part that xvfb-run lacks: sets the X root window's
    /// _NET_ACTIVE_WINDOW, which Mono reads as Form.ActiveForm, to a form (None for null).
    /// </summary>
    static class X11
    {
        [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11")] static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int count);
        [DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);

        public static void SetActive(Form form)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            IntPtr window = form == null ? IntPtr.Zero : form.Handle;
            // type XA_WINDOW (33), format 32, PropModeReplace (0)
            XChangeProperty(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false), (IntPtr)33, 32, 0, ref window, 1);
            XCloseDisplay(display);
        }
    }
}
