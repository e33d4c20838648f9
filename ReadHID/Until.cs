using System;
using System.IO;

namespace ReadHID
{
   public static class Until
    {
        /// <summary>
        /// Returns false instead of throwing, so a logging failure never stops the caller.
        /// </summary>
        public static bool WriteLog(string msg)
        {
            try
            {
                // Logs go under LocalApplicationData\Temp\Log\BravevioCamera.
                string filePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\Log\\BravevioCamera";
                if (Directory.Exists(filePath) == false)
                {
                    Directory.CreateDirectory(filePath);
                }
                // One file per day, for example 2024-05-01.txt; append mode adds to that day's
                // file. The writer is closed even when writing the line throws.
                using (StreamWriter sw = new StreamWriter(filePath + "\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", true))
                {
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + ":" + msg);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
