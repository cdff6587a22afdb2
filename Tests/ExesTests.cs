using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ExesTests
    {
        [Fact]
        public void MainOpensTheWindowWithAButtonForEveryPackage()
        {
            using (ExesWindow window = new ExesWindow())
            {
                string[] buttons = window.Call(f => f.Controls.OfType<Button>().Where(b => b.Visible).Select(b => b.Name + "=" + b.Text).ToArray());
                Assert.Equal(new[]
                {
                    "button12=Change", "button1=Front Office", "button19=TDirBill1DB_MixDsp", "button18=Combined_Touch_POS",
                    "button9=MIS Combined_Touch_POS", "button10=POS Counter", "button5=MIS Counter POS", "button11=NewBackup",
                    "button16=Execute_Patch", "button20=doPDF", "data_push=Online Data Push", "data_delete=Online Data Delete",
                    "share_drive=Share Drive", "button14=Online Data Setup", "button3=MySQLDataBridge", "button4=POSDecryptionTool",
                }.OrderBy(b => b), buttons.OrderBy(b => b));
                Assert.False(window.Call(f => f.Controls["label1"].Visible || f.Controls["progressBar1"].Visible));
            }
        }

        [Fact]
        public void DownloadFolderIsMadeAndChangedOrTheFailureIsSaid()
        {
            using (ExesWindow window = new ExesWindow())
            {
                string folder = Path.Combine(window.Folder, "new", "packages");
                Assert.Equal("Directory Changed", window.ChangeFolder(folder));
                Assert.True(Directory.Exists(folder));

                string underAFile = Path.Combine(window.Folder, "file.txt", "x");
                File.WriteAllText(Path.Combine(window.Folder, "file.txt"), "");
                Assert.StartsWith("Failed to create directory on " + underAFile + ": ", window.ChangeFolder(underAFile));
            }
        }

        // The packages that make a desktop shortcut: downloaded and unpacked over the files of an
        // earlier install, up to the shortcut, which Mono can't make (no COM): the handler stops
        // there, and its exception is lost.
        [Theory]
        [InlineData("button1", "hms/exes/Front Office.zip", "Front Office.exe")]
        [InlineData("button19", "hms/exes/TDirBill1DB_MixDsp.zip", "TDirBill1DB_MixDsp.exe")]
        [InlineData("button18", "hms/exes/Combined_Touch_POS.zip", "Combined_Touch_POS.exe")]
        [InlineData("button9", "hms/exes/MIS Combined_Touch_POS.zip", "MIS Combined_Touch_POS.exe")]
        [InlineData("button10", "hms/exes/POS Counter.zip", "POS Counter.exe")]
        [InlineData("button5", "hms/exes/MIS Counter POS.zip", "MIS Counter POS.exe")]
        [InlineData("button11", "hms/utility/NewBackup.zip", "NewBackup.exe")]
        [InlineData("button16", "hms/utility/Execute_Patch.zip", "Execute_Patch.exe")]
        public void PackageIsDownloadedAndUnpackedUpToItsShortcut(string button, string url, string exe)
        {
            Packages.Serve(url, exe, "Settings.dll");
            using (ExesWindow window = new ExesWindow())
            {
                window.ChangeFolder(window.Folder);
                File.WriteAllText(Path.Combine(window.Folder, "Settings.dll"), "old");
                window.Click(button);
                Assert.True(ExesWindow.Wait(() => File.Exists(Path.Combine(window.Folder, exe)) && !window.Call(f => f.Controls["label1"].Visible)));
                Assert.True(File.Exists(Path.Combine(window.Folder, Path.GetFileName(url))));
                Assert.Equal("Download Completed Waiting for Unzipping", window.Label);
                Assert.Equal(File.ReadAllBytes(Packages.Trace), File.ReadAllBytes(Path.Combine(window.Folder, "Settings.dll")));
            }
        }

        [Theory]
        [InlineData("button20", "hms/utility/dopdf.zip", "dopdf.exe", "dopdf: Process started....")]
        [InlineData("data_push", "hms/utility/ONLINE_DATA.zip", "ONLINEDATATRAN.exe", "ONLINEDATATRAN: Process started....")]
        [InlineData("data_delete", "hms/utility/Online Data Delete.zip", "Online Data Delete.exe", "Online Data Delete: Process started....")]
        [InlineData("button4", "hms/utility/POSDecryptionTool.zip", "POSDecryptionTool.exe", "POSDecryptionTool: Process started....")]
        public void PackageIsDownloadedUnpackedAndStarted(string button, string url, string exe, string started)
        {
            Packages.Serve(url, exe, "Settings.dll");
            using (ExesWindow window = new ExesWindow())
            {
                window.ChangeFolder(window.Folder);
                File.WriteAllText(Path.Combine(window.Folder, "Settings.dll"), "old");
                window.Click(button);
                Assert.True(window.LabelSays(started), window.Label);
                Assert.Contains(window.Said, said => said.StartsWith("Downloading http://downloads.example/" + url.Replace(" ", "%20")));
                Assert.False(window.Call(f => f.Controls["progressBar1"].Visible));
                Assert.True(File.Exists(Path.Combine(window.Folder, Path.GetFileName(url))));
                Assert.True(Packages.Ran(Path.Combine(window.Folder, exe)));
            }
        }

        [Fact]
        public void MySqlDataBridgeIsDownloadedUnpackedAndStartedInTheProgramsFolder()
        {
            Packages.Serve("hms/utility/MySQLDataBridge.zip", "MySQLDataBridge.exe");
            string exe = Path.Combine(Application.StartupPath, "MySQLDataBridge.exe");
            try
            {
                using (ExesWindow window = new ExesWindow())
                {
                    window.Click("button3");
                    Assert.True(window.LabelSays("MySQLDataBridge: Process started...."), window.Label);
                    Assert.True(Packages.Ran(exe));
                }
            }
            finally
            {
                foreach (string file in Directory.GetFiles(Application.StartupPath, "MySQLDataBridge.*"))
                {
                    File.Delete(file);
                }
            }
        }

        [Fact]
        public void OnlineDataSetupWaitsForItsInstallerBeforeItSaysTheUpdateIsCompleted()
        {
            File.Copy(Packages.Trace, Path.Combine(Packages.Served, "hms", "utility", "OnlineDataSetup.msi"), true);
            using (ExesWindow window = new ExesWindow())
            {
                window.ChangeFolder(window.Folder);
                window.Click("button14");
                Assert.True(window.LabelSays("EvriTix Tool: Update Completed"), window.Label);
                Assert.True(File.Exists(Path.Combine(window.Folder, "OnlineDataSetup.msi.ran")));
            }
        }

        [Fact]
        public void ShareDriveIsDownloadedAndItsScriptRunThroughPowershell()
        {
            string script = Path.Combine(Packages.NewFolder(), "UpdateSharedDrive.ps1");
            File.WriteAllText(script, "param($driveLetter, $shareName)\nSet-Content -Path ($PSScriptRoot + '/ran.txt') -Value $shareName\n\"Shared as $shareName\"\n");
            Packages.Serve("hms/utility/UpdateSharedDrive.zip", script);
            using (ExesWindow window = new ExesWindow())
            {
                window.ChangeFolder(window.Folder);
                window.Click("share_drive");
                Assert.True(window.LabelSays("Shared"), window.Label);
                Assert.Equal("DataShared", File.ReadAllText(Path.Combine(window.Folder, "ran.txt")).Trim());

                // With the zip and its script already there, the script runs at once and its
                // output is shown.
                window.Click("share_drive");
                Assert.True(window.LabelSays("Shared as DataShared\n"), window.Label);
            }
        }

        [Fact]
        public void NewBackupAndExecutePatchStartFromTheZipInTheFolderWithoutADownload()
        {
            using (ExesWindow window = new ExesWindow())
            {
                window.ChangeFolder(window.Folder);
                Packages.Zip(Path.Combine(window.Folder, "NewBackup.zip"), "NewBackup.exe");
                File.Copy(Packages.Trace, Path.Combine(window.Folder, "NewBackup.exe"));
                window.Click("button11");
                Assert.True(window.LabelSays("NewBackup:Started...."), window.Label);
                Assert.True(Packages.Ran(Path.Combine(window.Folder, "NewBackup.exe")));

                Packages.Zip(Path.Combine(window.Folder, "Execute_Patch.zip"), "Execute_Patch.exe");
                window.Click("button16");
                Assert.True(window.LabelSays("Execute_Patch:started...."), window.Label);
                Assert.True(Packages.Ran(Path.Combine(window.Folder, "Execute_Patch.exe")));
            }
        }

        [Fact]
        public void APackageTheServerLacksOrThatIsNotSavedIsSaid()
        {
            File.Delete(Path.Combine(Packages.Served, "hms", "exes", "POS Counter.zip"));
            using (ExesWindow window = new ExesWindow())
            {
                window.ChangeFolder(window.Folder);
                window.Click("button10");
                Assert.True(window.LabelSays("Error checking website status: The remote server returned an error: (404) Not Found."), window.Label);

                // The download can't be saved where a folder has the zip's name.
                Packages.Serve("hms/utility/dopdf.zip", "dopdf.exe");
                Directory.CreateDirectory(Path.Combine(window.Folder, "dopdf.zip"));
                window.Click("button20");
                Assert.True(ExesWindow.Wait(() => window.Label.StartsWith("Download failed: ")), window.Label);
            }
        }

        [Fact]
        public void ClosingTheWindowClosesTheOtherFormsAndExits()
        {
            using (ExesWindow window = new ExesWindow())
            {
                Form other = window.Call(f =>
                {
                    Form shown = new Form();
                    shown.Show();
                    return shown;
                });
                window.Call(f =>
                {
                    f.Close();
                    return 0;
                });
                Assert.True(window.Exited.Wait(TimeSpan.FromSeconds(30)));
                Assert.True(other.IsDisposed);
            }
        }
    }
}
