/*
 * Appends each line, ending in CRLF, as UTF-8 to log.txt in the current working directory.
 */
using System.IO;
using System.Text;

namespace BusinessLogic.Utilities
{
    public static class Logger
    {
        static string path = @".\log.txt";

        public static void WriteLine(string text)
        {
            string fullText = text + "\r\n";
            File.AppendAllText(path, fullText, Encoding.UTF8);
        }
    }
}
