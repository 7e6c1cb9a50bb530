// Stands in for the native IDE core: the writer of an edit buffer. The buffer is the file's text;
// the writer copies, skips and inserts text as it moves forward through it, and Close writes
// the result back to the file and tells the file's module, if it has one, that it changed.
using System;
using System.IO;
using System.Text;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public class EditWriter : IOTAFileWriter
    {
        private string fileName;
        private string original;
        private int position;
        private StringBuilder result = new StringBuilder();
        private FileModule module;

        public EditWriter(string fileName, FileModule module = null)
        {
            this.fileName = fileName;
            this.module = module;
            original = File.ReadAllText(fileName);
        }

        /// <summary>An offset past the buffer's end is its end, as the core's writer takes it.</summary>
        public void CopyTo(long offset)
        {
            int end = (int)Math.Min(offset, original.Length);
            result.Append(original, position, end - position);
            position = end;
        }

        public void DeleteTo(long offset)
        {
            position = (int)Math.Min(offset, original.Length);
        }

        public void Insert(string text)
        {
            result.Append(text);
        }

        public void Insert(byte[] bytes, int offset, int count)
        {
            result.Append(Encoding.UTF8.GetString(bytes, offset, count));
        }

        /// <summary>
        /// Writes the file once; closing again does nothing, as the core's writer allows.
        /// </summary>
        public void Close()
        {
            if (result == null)
                return;
            result.Append(original, position, original.Length - position);
            File.WriteAllText(fileName, result.ToString());
            result = null;
            if (module != null)
                module.OnModified();
        }
    }
}
