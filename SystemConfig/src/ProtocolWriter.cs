using System;
using System.IO;
using System.Text;

namespace SystemConfig
{
    /// <summary>
    /// Protocols for SystemConfig.exe in C:\Windows\Temp
    /// </summary>
    public class ProtocolWriter
    {
        private static readonly object Sync = new object();

        /// <summary>
        /// The name of the Protocolfile.
        /// </summary>
        private string fileName = @"C:\Windows\Temp\SystemConfig_" + string.Format("{0:yyyy_MM_dd}", DateTime.Now) + ".log";
        
        /// <summary>
        /// Writes the specified text with date in the logfile.
        /// </summary>
        /// <param name="text">The text for the logfile.</param>
        public void WriteMessage(string text)
        {            
            //You have to define a Directory that contains the log files.
            if (!Directory.Exists(@"C:\Windows\Temp")){
                Directory.CreateDirectory(@"C:\Windows\Temp");
            }
            
            // The date in the file name is fixed when the instance is created. Append creates a
            // missing file, and shared write access lets other writers log at the same time. An
            // error while opening reaches the caller, but errors while writing do not.
            FileStream fs = new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.Write);
            try
            {
                lock (Sync)
                {
                    // Another writer may have appended since this stream was opened.
                    fs.Seek(0, SeekOrigin.End);
                    // Closing the writer also closes the stream. Encoding.Default writes in the
                    // system ANSI code page.
                    using (StreamWriter logWriter = new StreamWriter(fs, Encoding.Default))
                    {
                        logWriter.Write(DateTime.Now + ": ");
                        logWriter.WriteLine(text);
                        logWriter.Flush();                       
                        logWriter.Close();
                    }
                }
            }
            catch
            {
            }
        }
    }
}
