using System;
using System.IO;
using System.Linq;
using System.Text;

namespace FileIO
{
    /// <summary>
    /// Writes a CSV file line by line (UTF-8). A field holding a comma, a quote or a line break is
    /// quoted, its quotes doubled.
    /// </summary>
    public class CSVFileWriter : IDisposable
    {
        private StreamWriter writer;

        /// <summary>
        /// Creates or overwrites the file. Returns false when it cannot be opened.
        /// </summary>
        public bool Open(string path)
        {
            Close();
            try
            {
                writer = new StreamWriter(path, false, Encoding.UTF8);
            }
            catch (Exception)
            {
                writer = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one line. Returns false when the file is not open or the write fails.
        /// </summary>
        public bool WriteLine(string[] fields)
        {
            if (writer == null)
            {
                return false;
            }
            try
            {
                writer.WriteLine(string.Join(",", fields.Select(Escape)));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public void Close()
        {
            writer?.Dispose();
            writer = null;
        }

        public void Dispose()
        {
            Close();
        }

        private static string Escape(string field)
        {
            field ??= string.Empty;
            if (field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return field;
            }
            return "\"" + field.Replace("\"", "\"\"") + "\"";
        }
    }
}
