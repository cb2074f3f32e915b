using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
            // Closes whatever is left open if a step never finds its form, so a test fails instead of hanging.
            Timer guard = new Timer { Interval = 30000 };
            guard.Tick += delegate
            {
                guard.Interval = 500;
                Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible)?.Close();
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
            Assert.Equal(steps.Length, next);
            return shown;
        }

        /// <summary>The step that closes a message box.</summary>
        public static (string, Action<Form>) Message = ("MessageBoxForm", f => f.Close());
    }
}
