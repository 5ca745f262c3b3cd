// Stand-in for the Windows Script Host Object Model (IWshRuntimeLibrary), a Windows COM type
// library that no package serves and that cannot run off Windows. It holds only the members
// AutoStartShotcut calls. A shortcut is a plain text file of "Name=value" lines, not a real .lnk:
// Save writes the values to the file at its path, and CreateShortcut on a file that exists reads
// them back.
using System.Collections.Generic;
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new Shortcut(PathLink);
        }
    }

    internal class Shortcut : IWshShortcut
    {
        private readonly string path;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public Shortcut(string path)
        {
            this.path = path;
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                        values[line.Substring(0, split)] = line.Substring(split + 1);
                }
        }

        private string Get(string name)
        {
            return values.TryGetValue(name, out var value) ? value : "";
        }

        public string TargetPath { get { return Get("TargetPath"); } set { values["TargetPath"] = value; } }
        public string Arguments { get { return Get("Arguments"); } set { values["Arguments"] = value; } }
        public string WorkingDirectory { get { return Get("WorkingDirectory"); } set { values["WorkingDirectory"] = value; } }
        public int WindowStyle { get { return int.TryParse(Get("WindowStyle"), out var style) ? style : 1; } set { values["WindowStyle"] = value.ToString(); } }
        public string Description { get { return Get("Description"); } set { values["Description"] = value; } }
        public string IconLocation { get { return Get("IconLocation"); } set { values["IconLocation"] = value; } }

        public void Save()
        {
            var lines = new List<string>();
            foreach (var pair in values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(path, lines);
        }
    }
}
