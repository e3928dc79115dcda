/*
 * Creates the OM3999_DUALSystem window, hands it the command-line arguments, and runs the message
 * loop on it until it closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

[assembly: AssemblyProduct("OM3999")]
[assembly: AssemblyVersion("1.2.3.0")]
[assembly: AssemblyFileVersion("1.2.3.0")]

namespace quabeVan
{
    public partial class OM3999_DUALSystem
    {
        [STAThread]
        static void Main(string[] args)
        {
            OM3999_DUALSystem system = new OM3999_DUALSystem();
            // The arguments are processed before Application.Run, so they take effect before the
            // window first shows.
            system.Process_Arguments(args);
            Application.Run(system);
        }
    }
}
