/*
 * Raises the third number of a version kept in version.ini in the working directory, writes a C
 * header defining __VERSION__ as "major.minor.revision", then stores the numbers back so the next
 * run continues from them.
 */
using System;
using System.IO;


namespace AutoIncrementVersion
{
    class Program
    {
        /// <summary>
        /// This is the current working directory rather than the executable's folder, so both files
        /// resolve from where the tool is launched.
        /// </summary>
        public static string AppPath = Directory.GetCurrentDirectory();
        static IniFile configIni = new IniFile(Path.Combine(AppPath, "version.ini"));

        static void Main(string[] args)
        {
            int major, minor, revision;

            String mStr = configIni.IniReadValue("VERSION", "STR[1]");
            String nStr = configIni.IniReadValue("VERSION", "STR[2]");
            String rStr = configIni.IniReadValue("VERSION", "STR[3]");

            // Text that isn't a whole number parses as 0, so three such values give version 0.0.1.
            int.TryParse(mStr, out major);
            int.TryParse(nStr, out minor);
            int.TryParse(rStr, out revision);

            // Only the revision moves; for example, 1.2.9 becomes 1.2.10.
            revision++;

            string versionHdrContent = string.Format("#ifndef DEFINE_VERSION_H\r\n"
                                                    + "#define DEFINE_VERSION_H\r\n"
                                                    + "#ifndef __VERSION__\r\n"
                                                    + "  #define __VERSION__ \"{0}.{1}.{2}\"\r\n"
                                                    + "#endif\r\n"
                                                    + "#endif\r\n",
                                                    major, minor, revision);

            File.WriteAllText(Path.Combine(AppPath, "version.h"), versionHdrContent);

            configIni.IniWriteValue("VERSION", "STR[1]", major.ToString());
            configIni.IniWriteValue("VERSION", "STR[2]", minor.ToString());
            configIni.IniWriteValue("VERSION", "STR[3]", revision.ToString());

            Environment.Exit(0);
        }
    }
}
