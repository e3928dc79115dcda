using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using quabeVan;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OM3999.Tests
{
    /// <summary>
    /// Starts the program's System form as Main does and gives the tests access to the parts the
    /// program keeps private.
    /// </summary>
    public static class Board
    {
        /// <summary>
        /// Starts the System form on a fresh board and with no saved current settings.
        /// </summary>
        public static OM3999_DUALSystem Start()
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            if (Directory.Exists(config))
                foreach (string file in Directory.GetFiles(config, "*-Current.xml"))
                    File.Delete(file);
            NativeDriver.Units = new NativeDriver.Unit[] { new NativeDriver.Unit(), new NativeDriver.Unit() };
            OM3999_DUALSystem system = NewSystem();
            system.Show();
            Pump();
            return system;
        }

        /// <summary>
        /// Builds the System form with the test's output folder as data folder: the registry value
        /// the program reads at start names it for the length of the construction. Its key
        /// carries the version the program sees, read from a window title.
        /// </summary>
        public static OM3999_DUALSystem NewSystem()
        {
            string data = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            string title;
            using (tmptkDefaultConsole probe = new tmptkDefaultConsole(data + "/", 0))
                title = probe.Text;
            string subKey = @"SOFTWARE\OBSARIA Semiconductors\OM3999 " + title.Substring(title.LastIndexOf("| ") + 2);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(subKey))
                key.SetValue("DataLocation", data);
            try
            {
                return new OM3999_DUALSystem();
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKey(subKey);
            }
        }

        public static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Runs the action, closing every error box it shows; gives how many there were.
        /// </summary>
        public static int ErrorBoxes(Action action)
        {
            int count = 0;
            Timer closeErrorBox = new Timer { Interval = 200 };
            closeErrorBox.Tick += (s, e) =>
            {
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                    if (form.Text.EndsWith("| Error"))
                    {
                        form.Close();
                        count++;
                    }
            };
            closeErrorBox.Start();
            try
            {
                action();
            }
            finally
            {
                closeErrorBox.Dispose();
            }
            return count;
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (method.Name == name && method.GetParameters().Length == args.Length)
                        return method.Invoke(owner, args);
            }
            throw new MissingMethodException(name);
        }

        public static valvanorVolcanoUI Volcano(OM3999_DUALSystem system, int unit)
        {
            return (valvanorVolcanoUI)Field<tmsysDefaultSystemPath[]>(system, "m_paths")[unit].DevicesUIs[0];
        }
    }
}
