using System;
using System.IO;
using System.Reflection;

namespace IoT
{
    /// <summary>
    /// Lets assemblies that the runtime cannot find on its own be loaded from the program's own
    /// folder. Called by every storage manager and resource constructor; hooks the event once.
    /// </summary>
    public static class AssemblyResolver
    {
        static readonly object m_lock = new object();
        static bool m_hooked = false;

        public static void HandleUnresolvedAssemblies()
        {
            lock (m_lock)
            {
                if (m_hooked)
                {
                    return;
                }
                AppDomain.CurrentDomain.AssemblyResolve += ResolveFromBaseDirectory;
                m_hooked = true;
            }
        }

        static Assembly ResolveFromBaseDirectory(object sender, ResolveEventArgs args)
        {
            string name = new AssemblyName(args.Name).Name;
            foreach (string extension in new string[] { ".dll", ".exe" })
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + extension);
                if (File.Exists(path))
                {
                    return Assembly.LoadFrom(path);
                }
            }
            return null;
        }
    }
}
