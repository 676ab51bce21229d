// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which this machine
// lacks. Only what SylelorShortcut calls: a shortcut holds its target, working folder,
// description, icon and window style, and Save writes them as "Name=value" lines to the
// shortcut file; CreateShortcut on an existing file reads them back.
using System.Collections.Generic;
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        int WindowStyle { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        class Shortcut : IWshShortcut
        {
            readonly string path;
            readonly Dictionary<string, string> values = new Dictionary<string, string>();

            public Shortcut(string path)
            {
                this.path = path;
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                }
            }

            string Get(string name)
            {
                string value;
                return values.TryGetValue(name, out value) ? value : "";
            }

            public string TargetPath { get { return Get("TargetPath"); } set { values["TargetPath"] = value; } }
            public string WorkingDirectory { get { return Get("WorkingDirectory"); } set { values["WorkingDirectory"] = value; } }
            public string Description { get { return Get("Description"); } set { values["Description"] = value; } }
            public string IconLocation { get { return Get("IconLocation"); } set { values["IconLocation"] = value; } }
            public int WindowStyle
            {
                get { int v; return int.TryParse(Get("WindowStyle"), out v) ? v : 1; }
                set { values["WindowStyle"] = value.ToString(); }
            }

            public void Save()
            {
                List<string> lines = new List<string>();
                foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "=" + kv.Value);
                File.WriteAllLines(path, lines.ToArray());
            }
        }
    }
}
