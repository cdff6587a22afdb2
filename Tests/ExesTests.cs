using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ExesTests
    {
        [Fact]
        public void DownloadFolderIsMadeAndChangedOrTheFailureIsSaid()
        {
            using (ExesWindow window = new ExesWindow())
            {
                string folder = Path.Combine(window.Folder, "new", "packages");
                Assert.Equal("Directory Changed", window.ChangeFolder(folder));
                Assert.True(Directory.Exists(folder));

                string underAFile = Path.Combine(window.Folder, "file.txt");
                File.WriteAllText(underAFile, "");
                Assert.StartsWith("Failed to create directory on " + Path.Combine(underAFile, "x") + ": ", window.ChangeFolder(Path.Combine(underAFile, "x")));
            }
        }

        [Fact]
        public void DoPdfIsDownloadedUnpackedAndStarted()
        {
            Packages.Serve("hms/utility/dopdf.zip", "dopdf.exe");
            using (ExesWindow window = new ExesWindow())
            {
                window.ChangeFolder(window.Folder);
                window.Click("button20");
                Assert.True(window.LabelSays("dopdf: Process started...."), window.Label + string.Join("\n", window.Errors));
                Assert.True(File.Exists(Path.Combine(window.Folder, "dopdf.zip")));
                Assert.True(Packages.Ran(Path.Combine(window.Folder, "dopdf.exe")));
                Assert.Empty(window.Errors);
            }
        }
    }
}
