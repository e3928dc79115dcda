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
    /// Starts the program's System form as Main does, on a fresh board and a clean Config folder, and gives the
    /// tests access to the parts the program keeps private.
    /// </summary>
    public static class Board
    {
        /// <summary>
        /// The data folder is the test's output folder, named by the registry value the program
        /// reads at start (its key carries the version the program sees, read from a window title).
        /// </summary>
        public static OM3999_DUALSystem Start()
        {
            string data = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            string config = Path.Combine(data, "Config");
            string title;
            using (tmptkDefaultConsole probe = new tmptkDefaultConsole(data + "/", 0))
                title = probe.Text;
            string version = title.Substring(title.LastIndexOf("| ") + 2);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\OBSARIA Semiconductors\OM3999 " + version))
                key.SetValue("DataLocation", data);
            if (Directory.Exists(config))
                foreach (string file in Directory.GetFiles(config, "*-Current.xml"))
                    File.Delete(file);
            Module1.Units = new Module1.Unit[] { new Module1.Unit(), new Module1.Unit() };
            OM3999_DUALSystem system = new OM3999_DUALSystem();
            system.Show();
            Pump();
            return system;
        }

        public static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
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
