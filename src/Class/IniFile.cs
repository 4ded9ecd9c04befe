/*
 * Finds a key's value in a settings file by scanning its lines, remembering the last [section]
 * header and returning the trimmed text after the first '=' of the first matching key; section and
 * key names are compared ignoring case.
 */
using System;
using System.IO;

namespace POS.Class
{
    /// <summary>
    /// Reads a settings file of [section] and key=value lines.
    /// </summary>
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        public string IniReadValue(string Section, string Key)
        {
            string section = "";
            // The file is read again on every call, and Trim drops the '\r' of Windows line ends.
            foreach (string raw in File.ReadAllText(path).Split('\n'))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = line.Substring(1, line.Length - 2);
                else if (line.Contains("=") && section.Equals(Section, StringComparison.OrdinalIgnoreCase)
                    && line.Substring(0, line.IndexOf('=')).Trim().Equals(Key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            // A key that is missing, or found only under another section, gives "".
            return "";
        }
    }
}
