/*
 * Runs a fresh copy of FitTool against a Configuration/SoftwareInfo.dat beside it and checks what
 * the file holds afterwards; also checks that XmlHelper's two writers round-trip a large model
 * while reporting progress.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FitTool;
using Xunit;

namespace Tests
{
    public class FitToolTests
    {
        private static string SettingsBeside(string exePath)
        {
            return Path.Combine(Path.GetDirectoryName(exePath), "Configuration", "SoftwareInfo.dat");
        }

        [Fact]
        public void FitTool_turns_RGB_drawing_on_and_keeps_the_other_settings()
        {
            string exe = Programs.CopyToNewFolder("FitTool.exe");
            // The new folder has no Configuration subfolder yet, so Write is expected to create
            // it.
            XmlHelper.Write(new SoftwareInfoModel { IsUseRGBDraw = 0, SoftWareName = "Camera", G7DStep = 5 }, SettingsBeside(exe));

            // Only IsUseRGBDraw should change, from 0 to 1; the other two fields show the rest of
            // the model is written back as it was.
            Programs.Run(exe, "");

            SoftwareInfoModel settings = XmlHelper.Read<SoftwareInfoModel>(SettingsBeside(exe));
            Assert.Equal(1, settings.IsUseRGBDraw);
            Assert.Equal("Camera", settings.SoftWareName);
            Assert.Equal(5, settings.G7DStep);
        }

        [Fact]
        public void FitTool_leaves_a_file_with_another_value_untouched()
        {
            string exe = Programs.CopyToNewFolder("FitTool.exe");
            // With a value of 2 the file must stay byte for byte as written, not even reformatted.
            string text = "<SoftwareInfoModel><IsUseRGBDraw>2</IsUseRGBDraw></SoftwareInfoModel>";
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsBeside(exe)));
            File.WriteAllText(SettingsBeside(exe), text);

            Programs.Run(exe, "");

            Assert.Equal(text, File.ReadAllText(SettingsBeside(exe)));
        }

        [Fact]
        public void Write_and_WriteOld_of_a_large_model_read_back_equal_with_progress()
        {
            SoftwareInfoModel model = new SoftwareInfoModel { NoDevTips = new string('x', 25000), IsUseRGBDraw = 1 };
            // The random folder does not exist yet, and both writers use the same path, so each
            // read checks the file the current writer just replaced.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "SoftwareInfo.dat");
            IOProgressWriter[] writers = { XmlHelper.Write, XmlHelper.WriteOld };
            foreach (IOProgressWriter write in writers)
            {
                List<double> progress = new List<double>();
                write(model, path, (sender, e) => progress.Add(e.CurrentProgress));

                SoftwareInfoModel read = XmlHelper.Read<SoftwareInfoModel>(path);
                Assert.Equal(model.NoDevTips, read.NoDevTips);
                Assert.Equal(1, read.IsUseRGBDraw);
                Assert.Equal(0, progress.First());
                // Progress is expected to start at exactly 0 and to end at 99 or more but below
                // 100.
                Assert.True(progress.Last() >= 99 && progress.Last() < 100);
            }

            Assert.Null(XmlHelper.Read<SoftwareInfoModel>(path + ".missing"));
        }

        /// <summary>
        /// Matches the signature of Write and WriteOld so both method groups fit in one array.
        /// </summary>
        private delegate void IOProgressWriter(SoftwareInfoModel model, string path, IOProgressHandler progressChanged);
    }
}
