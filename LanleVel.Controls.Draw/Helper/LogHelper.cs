/*
 * Appends timestamped messages to a per-day text file under the user's Personal folder, and
 * reports success as a bool instead of throwing.
 */
using System;
using System.IO;

namespace LanleVel.Controls.Draw.Helper
{
    public class LogHelper
    {
        public static bool WriteLog(string msg)
        {
            try
            {
                // Month and day are not zero-padded, so single-digit values give names like
                // 2024-3-5; backslash separators tie the path to Windows.
                string dir_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Bravevio_Log\\" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString();

                // 检查目标目录是否存在，如不存在则自动新建该目录
                if (!Directory.Exists(dir_path))
                {
                    Directory.CreateDirectory(dir_path);
                }

                // Append mode keeps earlier messages from the same day.
                // The writer is closed even when writing the line throws.
                using (StreamWriter sw = new StreamWriter(dir_path + "\\Bravevio_log.txt", true))
                {
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + ":" + msg);
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure, such as an unwritable folder, is swallowed and shows only as false.
                return false;
            }
        }
    }
}
