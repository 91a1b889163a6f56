/*
 * Writes the given log lines to the search-download log path, replacing any earlier content, then
 * opens that file with the system's default handler.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using GalreLia.Utilities;

namespace GalreLia.ModelLayer.Commands
{
    public class SaveAndOpenSearchDownloadsLogCmd
    {

        public SaveAndOpenSearchDownloadsLogCmd()
        {
        }

        public void execute(List<string> log)
        {
            string path = FileUtils.GetFullSearchDownloadLogPath();
            TextWriter file = new StreamWriter(path, false);
            foreach(string str in log)
            {
                file.WriteLine(str);
            }
            // Closing first flushes the text, so the opened file shows every line.
            file.Close();
            Process.Start(path);
        }
    }
}
