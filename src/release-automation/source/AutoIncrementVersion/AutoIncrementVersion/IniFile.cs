/*
 * Reads and writes key=value entries grouped under bracketed section headers in one text file,
 * rereading the whole file on every call. A write rewrites all lines, adding a missing section at
 * the end and a missing key at the end of its section.
 */
using System.Collections.Generic;
using System.IO;

namespace AutoIncrementVersion
{
    class IniFile
    {
        string path;

        public IniFile(string iniPath)
        {
            path = iniPath;
        }

        public string IniReadValue(string section, string key)
        {
            string current = null;
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                // A trimmed line starting with "[" switches the current section, so keys before
                // any header never match.
                if (line.Trim().StartsWith("["))
                    current = line.Trim();
                else if (current == "[" + section + "]" && line.Split('=')[0].Trim() == key)
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            // Returns an empty string when the file, section or key is absent.
            return "";
        }

        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = new List<string>(File.Exists(path) ? File.ReadAllLines(path) : new string[0]);
            int at = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            if (at < 0)
            {
                at = lines.Count;
                lines.Add("[" + section + "]");
            }
            // The section ends at the next header or at the file's end; with headers at 0 and 3, a
            // new key goes in at index 3.
            int end = lines.FindIndex(at + 1, l => l.Trim().StartsWith("["));
            if (end < 0)
                end = lines.Count;
            int i = lines.FindIndex(at, end - at, l => l.Split('=')[0].Trim() == key);
            if (i < 0)
                lines.Insert(end, key + "=" + value);
            else
                lines[i] = key + "=" + value;
            File.WriteAllLines(path, lines);
        }
    }
}
