using System;
using System.IO;
using System.Text;

namespace Tools.Lua
{
    /// <summary>
    /// Lua Scripts files converter
    /// </summary>
    public static class FileConverter
    {
        /// <summary>
        /// Rewrite a Lua script file with ASCII encoding when its detected encoding is not ASCII
        /// </summary>
        /// <param name="path">File path to the script to convert</param>
        public static void ConvertFile(string path)
        {
            FileInfo file = new FileInfo(path);
            string tempPath;

            // Create a temporary file with ASCII encoding
            using (FileStream actualFileStream = new FileStream(path, FileMode.Open))
            using (StreamReader scriptFileReader = new StreamReader(actualFileStream, true)) // Detect encoding automatically
            {
                if (scriptFileReader.CurrentEncoding != Encoding.ASCII) // Check if encoding isn't ASCII
                {
                    // The temporary file sits next to the original, so the move below stays on the
                    // same volume.
                    tempPath = string.Format("{0} - {1}.tmp", path, Guid.NewGuid().ToString());

                    using (FileStream tempFileStream = new FileStream(tempPath, FileMode.Create))
                    using (StreamWriter scriptFileWriter = new StreamWriter(tempFileStream, Encoding.ASCII))
                    {
                        while (!scriptFileReader.EndOfStream)
                        {
                            // Line-by-line copying rewrites every line ending as
                            // Environment.NewLine and adds one after the last line. Characters
                            // outside ASCII are replaced by '?'.
                            scriptFileWriter.WriteLine(scriptFileReader.ReadLine());
                        }
                    }
                }
                else
                {
                    // Returning here skips the delete and move. It is also why tempPath is always
                    // assigned when it is read below.
                    return;
                }
            }

            // FileInfo.MoveTo throws if the destination exists, so the original is deleted first.
            // If the move fails, only the temporary file remains.
            file.Delete();
            FileInfo tempFile = new FileInfo(tempPath);

            tempFile.MoveTo(path);
        }
    }
}
