using System;
using System.IO;
using System.Reflection;
using System.Windows;

namespace Syvolio.UpdateTool
{
    /// <summary>
    /// The updater's host. The client starts it from its own folder as
    /// Syvolio.UpdateTool.exe &lt;plugin dll&gt; &lt;Base64 UpdateArgs&gt; &lt;client version&gt;;
    /// it runs a WPF application and hands the arguments to the plugin's Impl.Execute.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // The plugin takes the client's folder (where this tool sits) as ".." of the current
            // one, so it works from a folder below it: its own resource folder.
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "UpdateResource")).FullName);
            var app = new Application();
            app.Startup += (sender, e) =>
            {
                Assembly plugin = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, args[0]));
                plugin.GetType("Syvolio.UpdatePlugin.Impl").GetMethod("Execute").Invoke(null, new object[] { args[1], args[2] });
            };
            app.Run();
        }
    }
}
