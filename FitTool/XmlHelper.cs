/*
 * Saves and loads objects as XML files through XmlSerializer. Write and WriteOld serialize the
 * whole object into memory, replace any existing file, then copy the bytes out while reporting
 * progress to an optional callback with a null sender. Read turns a file back into a T, or returns
 * T's default when the file is absent.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace FitTool
{
    public class XmlHelper
    {
        public static string SoftwarePath = System.IO.Path.GetTempPath() + "\\GardeFen\\BravevioCamera\\SoftwareInfo.dat";     

        private const double MAX_PROGRESS = 100;

        private const long NOTIFY_COUNT = 10000;

        public static void Write<T>(T models, string path, IOProgressHandler progressChanged = null)
        {
            // Write creates a missing target directory; WriteOld does not.
            string dir = Path.GetDirectoryName(path);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                // Serializing before the delete means a serializer exception leaves any existing
                // file unchanged.
                serializer.Serialize(ms, models);
                byte[] datas = ms.ToArray();

                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                using (FileStream fs = new FileStream(path, FileMode.CreateNew))
                {
                    // Bytes go out in NOTIFY_COUNT equal chunks plus a tail. For 25,003 bytes,
                    // value is 2 and remainder 5,003: the loop writes bytes 0 to 19,999 two at a
                    // time, then the tail starts at offset 20,000. Below 10,000 bytes value is 0
                    // and the tail carries everything.
                    long count = datas.Length;
                    int value = (int)(count / NOTIFY_COUNT);
                    int remainder = (int)(count % NOTIFY_COUNT);
                    for (int index = 0; index < NOTIFY_COUNT; index++)
                    {
                        fs.Write(datas, index * value, value);
                        if (progressChanged != null)
                        {
                            // Integer division makes reports step through 0 to 99, each sent 100
                            // times, so 100 itself is never reported.
                            progressChanged(null, new ProgressEventArgs(100 * index / NOTIFY_COUNT));
                        }
                    }

                    if (remainder != 0)
                    {
                        fs.Write(datas, (int)(NOTIFY_COUNT * value), remainder);
                    }
                }

            }
        }

        public static void WriteOld<T>(T models, string path, IOProgressHandler progressChanged = null)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.Serialize(ms, models);
                byte[] datas = ms.ToArray();

                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                using (FileStream fs = new FileStream(path, FileMode.CreateNew))
                {
                    double progress = 0;
                    long length = datas.Length;
                    for (int i = 0; i < length; i++)
                    {
                        fs.WriteByte(datas[i]);
                        // i indexes the byte just written, so the last report stays below 100; an
                        // empty buffer sends none.
                        progress = ((i / (double)length) * MAX_PROGRESS);
                        if (progressChanged != null)
                        {
                            progressChanged(null, new ProgressEventArgs(progress));
                        }
                    }
                }

            }
        }

        public static T Read<T>(string path, IOProgressHandler progressChanged = null) where T : new()
        {
            if (!File.Exists(path))
            {
                // For a class type this is null, which Main checks before use.
                return default(T);
            }
            try
            {
                T models = new T();
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (FileStream fs = new FileStream(path, FileMode.Open))
                {
                    // The instance created above is replaced by the deserialized one; malformed
                    // XML raises an exception that leaves the method.
                    models = (T)serializer.Deserialize(fs);
                }

                return models;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }

    /// <summary>
    /// Carries a percentage on a 0 to 100 scale from both writers.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(double current)
        {
            CurrentProgress = current;
        }

        public double CurrentProgress { get; set; }
    }

    public delegate void IOProgressHandler(object sender, ProgressEventArgs args);
}
