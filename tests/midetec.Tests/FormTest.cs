/*
 * Gives every test a fresh start. Before each test the registry key is deleted and recreated with
 * an empty sn, and FormMain's static settings are reset. After each test the main form and its
 * opt, stat and seri forms are disposed. Tests start the real FormMain, pump its message loop for
 * a fixed time, and read, write or call private members by name.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace midetec.Tests
{
    /// <summary>
    /// Starts FormMain as Main does, on the registry key that the setup stand-in leaves.
    /// </summary>
    public class FormTest
    {
        /// <summary>
        /// Covers instance and static members of any visibility, so one lookup serves private
        /// fields and static ones alike.
        /// </summary>
        protected const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        protected FormMain main;
        protected RegistryKey key;

        [SetUp]
        public void Install()
        {
            // DeleteSubKeyTree throws ArgumentException when the key is absent, as on a first run.
            // Any other error still fails the test.
            try { Registry.CurrentUser.DeleteSubKeyTree(@"Software\io"); }
            catch (ArgumentException) { }
            key = Registry.CurrentUser.CreateSubKey(@"Software\io\on05");
            key.SetValue("sn", "");
            // A new process starts with the settings' defaults.
            FormMain.expired = false;
            FormMain.bAutoSpeed = true;
            FormMain.bLockSpeed = true;
            FormMain.bCpuUpload = true;
            FormMain.lineSpeed = 1000;
            FormMain.upSpeed = 1000;
            FormMain.refreshSpeed = 2;
        }

        [TearDown]
        public void Quit()
        {
            // main stays null in tests that never call Start, so TearDown skips them. Clearing it
            // after disposal stops a second dispose.
            if (main != null)
            {
                main.opt.Dispose();
                main.stat.Dispose();
                main.seri.Dispose();
                main.Dispose();
                main = null;
            }
        }

        protected FormMain Start()
        {
            main = new FormMain();
            main.Show();
            // Show returns before timers and queued messages have run. The pump gives the form 200
            // ms to finish starting.
            Pump(200);
            return main;
        }

        protected void Restart()
        {
            Quit();
            Start();
        }

        /// <summary>
        /// What the window system sends when the window gets the focus.
        /// </summary>
        protected void Activate(Form form)
        {
            Call(form, "OnActivated", EventArgs.Empty);
            Pump(200);
        }

        protected MenuItem Item(string text)
        {
            // Searches the top-level items and one level of submenus by exact text, prefix
            // included. A miss throws ArgumentException carrying the text.
            foreach (MenuItem item in ((ContextMenu)Get(main, "contextMenu1")).MenuItems)
            {
                if (item.Text == text) { return item; }
                foreach (MenuItem sub in item.MenuItems)
                {
                    if (sub.Text == text) { return sub; }
                }
            }
            throw new ArgumentException(text);
        }

        protected static object Get(object o, string name)
        {
            // A Type argument means a static member with a null target; any other object is
            // searched on its runtime type. GetField returns null for an unknown name, so the call
            // then fails with NullReferenceException.
            Type t = o as Type ?? o.GetType();
            return t.GetField(name, Any).GetValue(o is Type ? null : o);
        }

        protected static void Set(object o, string name, object value)
        {
            Type t = o as Type ?? o.GetType();
            t.GetField(name, Any).SetValue(o is Type ? null : o, value);
        }

        protected static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            // GetMethod without argument types throws AmbiguousMatchException if the name is
            // overloaded.
            return t.GetMethod(name, Any).Invoke(o is Type ? null : o, args);
        }

        protected static void Pump(int ms)
        {
            // Runs DoEvents in 10 ms steps until the time is up, so Windows Forms timers and
            // paints run on this thread. A 200 ms pump takes about 20 rounds.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        protected static string Setting(string name)
        {
            // Opens the key again on each call, so it reads the value as written now. A missing
            // value gives null, not an empty string.
            object value = Registry.CurrentUser.OpenSubKey(@"Software\io\on05").GetValue(name);
            return value == null ? null : value.ToString();
        }
    }
}
