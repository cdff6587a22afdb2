/*
 * Downloads a zipped program from an update server, unpacks it into a chosen folder and starts it,
 * reporting progress and results in label1. A button handler checks the network and probes the
 * archive URL with a request before starting an asynchronous WebClient download. The client's
 * progress event feeds the progress bar, and its completion event runs one of the CompletedN
 * handlers. Each CompletedN handler rebuilds its zip and exe paths from the shared fileLocation
 * field and extracts the archive; most of them also stop the running program, replace the old exe,
 * add a desktop shortcut and launch the exe. fileLocation starts as the application folder and can
 * be changed from textBox2, and closing this form closes every other open form and exits the
 * application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO.Compression;
using System.IO;
using System.Net;
using System.Diagnostics;


namespace WindowsFormsApp4
{
    public partial class Exes : Form
    {
        /// <summary>
        /// Folder that downloads are written to and extracted into. The CompletedN handlers read it
        /// again when a download finishes, so the folder in effect at completion must be the one
        /// the zip was saved to. It starts as the folder the app was launched from and is replaced
        /// by button12_Click.
        /// </summary>
        private string fileLocation = Application.StartupPath;
        /// <summary>
        /// Encoded URL of the current download. button1_Click sets it before the download starts,
        /// and only ProgressChanged reads it, for its label text. Because it is one shared field,
        /// progress reports always show the URL that was set last.
        /// </summary>
        private string downloadurl;

        /// <summary>
        /// WebClient raises this on the UI thread, the context captured when DownloadFileAsync was
        /// called, so it can set controls directly. It shows the bar and label on each report,
        /// since both are hidden again after a successful extraction.
        /// </summary>
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar1.Visible = true;
            // ProgressPercentage runs from 0 to 100. The bar's Minimum..Maximum must cover that
            // range, or setting Value throws ArgumentOutOfRangeException.
            progressBar1.Value = e.ProgressPercentage;
            // Example: at 42 percent the label reads "Downloading " + the encoded URL + " 42%". It
            // keeps whatever font was last set on label1, because this handler never changes it.
            label1.Text = "Downloading " + downloadurl + " " + e.ProgressPercentage + "%";
            label1.Visible = true;
        }
        /// <summary>
        /// Completion handler for the Front Office download, also raised on the UI thread. zipPath
        /// is the exe the archive is expected to hold at its root, and zipPathe is the downloaded
        /// archive. On success it stops running copies, deletes the old exe, extracts, makes a
        /// desktop shortcut and launches the exe. On failure it shows the reason in label1. The
        /// other CompletedN handlers follow this sequence with their own names and differ only
        /// where noted on each.
        /// </summary>
        private void Completed1(object sender, AsyncCompletedEventArgs e)
        {
           
            // Example: with fileLocation "C:\Apps" this becomes "C:\Apps\Front Office.exe". A
            // folder that already ends in a backslash gives a doubled separator, which Windows
            // path parsing accepts.
            string zipPath = fileLocation + "\\" + "Front Office.exe";
            string zipPathe = fileLocation + "\\" + "Front Office.zip";
            string extractPath = fileLocation + "\\";
            Form f11 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f11.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            // Two steps: the first copies the font with Bold, and the second rebuilds it at 12
            // point from the family while keeping that bold style. The same pair follows every
            // status message in this file.
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            // Both conditions are needed. A failed download sets e.Error. A zip that is not at the
            // path rebuilt from the current fileLocation fails File.Exists, for example after
            // button12_Click changed the folder mid-download. Either case goes to the else branch
            // instead of extracting.
            if (e.Error == null && File.Exists(zipPathe))
            {

                // Called again after the download, so any copy started while the file was arriving
                // is stopped before its exe is deleted. If a process still holds the exe,
                // File.Delete throws, and nothing in this handler catches it.
                KillAllProcesses("Front Office");

                if (File.Exists(zipPath))
                {
                    // Removing the old exe first means that, after extraction, the exe at zipPath
                    // can only have come from this archive. If the archive lacks it, Process.Start
                    // below fails instead of launching the previous build.
                    File.Delete(zipPath);
                }

                // extractPath is the folder itself with a trailing separator, so entries at the
                // archive root land directly beside the zip.
                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                // Hides the bar and label after extraction. The label is shown again a few lines
                // down with the started message.
                progressBar1.Visible = false;
                label1.Visible = false;


                // Specify the shortcut name
                string shortcutName = "Front Office - Shortcut";

                // Points a desktop .lnk at the new exe. A shortcut with the same name is saved
                // over, so repeated updates keep a single shortcut.
                CreateDesktopShortcut(zipPath, shortcutName);

                
                // If the exe is not where the archive was expected to put it, Process.Start throws
                // Win32Exception and the handler stops here without a new status message.
                System.Diagnostics.Process.Start(zipPath);

                Form f11Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f11Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the process has started
                label1.Text = "Front Office: Process started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

              
            }
            else
            {
                // e.Error being null here means the download reported success but no zip exists at
                // the rebuilt path; otherwise the exception's message is shown. The archive is
                // left on disk, unlike in Completed12, Completed25 and Completed13.
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }
        /// <summary>
        /// Same sequence as Completed1 for the TDirBill1DB_MixDsp exe and zip, with its own process
        /// name, shortcut name and started message.
        /// </summary>
        private void Completed9(object sender, AsyncCompletedEventArgs e)
        {
           
            string zipPath = fileLocation + "\\" + "TDirBill1DB_MixDsp.exe";
            string zipPathe = fileLocation + "\\" + "TDirBill1DB_MixDsp.zip";
            string extractPath = fileLocation + "\\";
            Form f12 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f12.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            if (e.Error == null && File.Exists(zipPathe))
            {

                KillAllProcesses("TDirBill1DB_MixDsp");

                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                progressBar1.Visible = false;
                label1.Visible = false;


                // Specify the shortcut name
                string shortcutName = "TDirBill1DB_MixDsp - Shortcut";

                CreateDesktopShortcut(zipPath, shortcutName);

                
                System.Diagnostics.Process.Start(zipPath);

                Form f12Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f12Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the process has started
                label1.Text = "TDirBill1DB_MixDsp: Process started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

              
            }
            else
            {
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }
        /// <summary>
        /// Same sequence as Completed1 for Combined_Touch_POS.
        /// </summary>
        private void Completed10(object sender, AsyncCompletedEventArgs e)
        {
           
            string zipPath = fileLocation + "\\" + "Combined_Touch_POS.exe";
            string zipPathe = fileLocation + "\\" + "Combined_Touch_POS.zip";
            string extractPath = fileLocation + "\\";
            Form f1 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f1.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            if (e.Error == null && File.Exists(zipPathe))
            {

                KillAllProcesses("Combined_Touch_POS");

                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                progressBar1.Visible = false;
                label1.Visible = false;


                // Specify the shortcut name
                string shortcutName = "Combined_Touch_POS - Shortcut";

                CreateDesktopShortcut(zipPath, shortcutName);

                
                System.Diagnostics.Process.Start(zipPath);

                Form f1Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f1Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the process has started
                label1.Text = "Combined_Touch_POS: Process started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

              
            }
            else
            {
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }
        /// <summary>
        /// Same sequence as Completed1 for MIS Combined_Touch_POS. The space in the name carries
        /// unchanged through the exe, zip, process and shortcut names.
        /// </summary>
        private void Completed11(object sender, AsyncCompletedEventArgs e)
        {

            string zipPath = fileLocation + "\\" + "MIS Combined_Touch_POS.exe";
            string zipPathe = fileLocation + "\\" + "MIS Combined_Touch_POS.zip";
            string extractPath = fileLocation + "\\";
            Form f2 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f2.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            if (e.Error == null && File.Exists(zipPathe))
            {
                KillAllProcesses("MIS Combined_Touch_POS");

                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                progressBar1.Visible = false;
                label1.Visible = false;


                // Specify the shortcut name
                string shortcutName = "MIS Combined_Touch_POS - Shortcut";

                CreateDesktopShortcut(zipPath, shortcutName);

                System.Diagnostics.Process.Start(zipPath);

                Form f2Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f2Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the process has started
                label1.Text = "MIS Combined_Touch_POS: Process started.....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

              
            }
            else
            {
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }
        /// <summary>
        /// Same sequence as Completed1 for NewBackup, except its else branch also removes the
        /// archive.
        /// </summary>
        private void Completed12(object sender, AsyncCompletedEventArgs e)
        {

            string zipPath = fileLocation + "\\" + "NewBackup.exe";
            string zipPathe = fileLocation + "\\" + "NewBackup.zip";
            string extractPath = fileLocation + "\\";
            Form f3 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f3.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            if (e.Error == null && File.Exists(zipPathe))
            {
                KillAllProcesses("NewBackup");

                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                progressBar1.Visible = false;
                label1.Visible = false;


                // Specify the shortcut name
                string shortcutName = "NewBackup - Shortcut";

                CreateDesktopShortcut(zipPath, shortcutName);

                System.Diagnostics.Process.Start(zipPath);

                Form f3Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f3Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the process has started
                label1.Text = "NewBackup: Process started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

               
            }
            else
            {
                // A failed download can leave part of the zip, which the next click would unpack.
                if (File.Exists(zipPathe))
                {
                    File.Delete(zipPathe);
                }
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }
        /// <summary>
        /// Handles a script package instead of a program. It extracts UpdateSharedDrive.zip and
        /// passes the folder to UpdateSharedDrive. No process is stopped, no shortcut is made and
        /// nothing is launched from here. zipPath is the .ps1 left by a previous run, and it is
        /// deleted so the freshly extracted copy is the one on disk.
        /// </summary>
        private void Completed25(object sender, AsyncCompletedEventArgs e)
        {

            string zipPath = fileLocation + "\\" + "UpdateSharedDrive.ps1";
            string zipPathe = fileLocation + "\\" + "UpdateSharedDrive.zip";
            string extractPath = fileLocation + "\\";
            Form f4 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f4.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            if (e.Error == null && File.Exists(zipPathe))
            {
                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                // Runs after extraction because it receives the folder the new script was just
                // written to. The label shows "Shared" once this call returns without throwing.
                UpdateSharedDrive(fileLocation);
                progressBar1.Visible = false;
                label1.Visible = false;

                Form f4Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f4Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the drive has been shared
                label1.Text = "Shared";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }
            else
            {
                // A failed download can leave part of the zip, which the next click would unpack.
                if (File.Exists(zipPathe))
                {
                    File.Delete(zipPathe);
                }
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }
        /// <summary>
        /// Same sequence as Completed1 for Execute_Patch, plus the NewBackup-style removal of the
        /// archive on failure.
        /// </summary>
        private void Completed13(object sender, AsyncCompletedEventArgs e)
        {

            string zipPath = fileLocation + "\\" + "Execute_Patch.exe";
            string zipPathe = fileLocation + "\\" + "Execute_Patch.zip";
            string extractPath = fileLocation + "\\";
            Form f5 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f5.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            if (e.Error == null && File.Exists(zipPathe))
            {
                KillAllProcesses("Execute_Patch");

                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                progressBar1.Visible = false;
                label1.Visible = false;


                // Specify the shortcut name
                string shortcutName = "Execute_Patch - Shortcut";

                CreateDesktopShortcut(zipPath, shortcutName);

                System.Diagnostics.Process.Start(zipPath);

                Form f5Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f5Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the process has started
                label1.Text = "Execute_Patch: Process started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

              
            }
            else
            {
                // A failed download can leave part of the zip, which the next click would unpack.
                if (File.Exists(zipPathe))
                {
                    File.Delete(zipPathe);
                }
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }
        /// <summary>
        /// Same sequence as Completed1, except that the archive name ONLINE_DATA.zip differs from
        /// the exe it must contain, ONLINEDATATRAN.exe; renaming either side breaks the launch. No
        /// desktop shortcut is created.
        /// </summary>
        private void Completed20(object sender, AsyncCompletedEventArgs e)
        {

            string zipPath = fileLocation + "\\" + "ONLINEDATATRAN.exe";
            string zipPathe = fileLocation + "\\" + "ONLINE_DATA.zip";
            string extractPath = fileLocation + "\\";
            Form f7 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f7.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            if (e.Error == null && File.Exists(zipPathe))
            {
                KillAllProcesses("ONLINEDATATRAN");
                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                progressBar1.Visible = false;
                label1.Visible = false;

                // The exe must sit at the folder root after extraction. If the archive holds it
                // under a subfolder, this start throws.
                System.Diagnostics.Process.Start(zipPath);

                Form f7Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f7Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the process has started
                label1.Text = "ONLINEDATATRAN: Process started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

              
            }
            else
            {
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }
        /// <summary>
        /// Same sequence as Completed1 for Online Data Delete, without a desktop shortcut.
        /// </summary>
        private void Completed21(object sender, AsyncCompletedEventArgs e)
        {

            string zipPath = fileLocation + "\\" + "Online Data Delete.exe";
            string zipPathe = fileLocation + "\\" + "Online Data Delete.zip";
            string extractPath = fileLocation + "\\";
            Form f10 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f10.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            if (e.Error == null && File.Exists(zipPathe))
            {
                KillAllProcesses("Online Data Delete");
                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                progressBar1.Visible = false;
                label1.Visible = false;

                System.Diagnostics.Process.Start(zipPath);

                Form f10Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f10Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the process has started
                label1.Text = "Online Data Delete: Process started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

               
            }
            else
            {
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }
        /// <summary>
        /// Same sequence as Completed1 for dopdf, but it neither stops a running dopdf nor creates
        /// a shortcut. It only replaces the exe and launches it.
        /// </summary>
        private void Completed14(object sender, AsyncCompletedEventArgs e)
        {

            string zipPath = fileLocation + "\\" + "dopdf.exe";
            string zipPathe = fileLocation + "\\" + "dopdf.zip";
            string extractPath = fileLocation + "\\";
            Form f6 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f6.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            if (e.Error == null && File.Exists(zipPathe))
            {

                // No process is stopped before this step, so deleting dopdf.exe throws if a copy
                // is still running.
                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                progressBar1.Visible = false;
                label1.Visible = false;

                System.Diagnostics.Process.Start(zipPath);

                Form f6Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f6Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the process has started
                label1.Text = "dopdf: Process started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

               
            }
            else
            {
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }
        /// <summary>
        /// Same sequence as Completed1 for POS Counter.
        /// </summary>
        private void Completed15(object sender, AsyncCompletedEventArgs e)
        {

            string zipPath = fileLocation + "\\" + "POS Counter.exe";
            string zipPathe = fileLocation + "\\" + "POS Counter.zip";
            string extractPath = fileLocation + "\\";
            Form f8 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f8.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            if (e.Error == null && File.Exists(zipPathe))
            {

                KillAllProcesses("POS Counter");
                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                progressBar1.Visible = false;
                label1.Visible = false;




                // Specify the shortcut name
                string shortcutName = "POS Counter - Shortcut";

                CreateDesktopShortcut(zipPath, shortcutName);

                System.Diagnostics.Process.Start(zipPath);

                Form f8Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f8Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the process has started
                label1.Text = "POS Counter: Process started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

               
            }
            else
            {
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }
        /// <summary>
        /// Same sequence as Completed1 for MIS Counter POS. Its started message reads "MIS Counter
        /// POS Counter" exactly as written.
        /// </summary>
        private void Completed16(object sender, AsyncCompletedEventArgs e)
        {
           
            string zipPath = fileLocation + "\\" + "MIS Counter POS.exe";
            string zipPathe = fileLocation + "\\" + "MIS Counter POS.zip";
            string extractPath = fileLocation + "\\";
            Form f9 = new Form { Size = new Size(0, 0) };

            // Start an asynchronous task to add a delay of 0.5 seconds
            Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
            {
                // Close the form after 0.5 seconds
                f9.Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Display a message indicating the extraction process
            label1.Text = "Download Completed Waiting for Unzipping";
            label1.Visible = true;
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            if (e.Error == null && File.Exists(zipPathe))
            {
                KillAllProcesses("MIS Counter POS");

                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ExtractToDirectoryOverwrite(zipPathe, extractPath);
                progressBar1.Visible = false;
                label1.Visible = false;


                // Specify the shortcut name
                string shortcutName = "MIS Counter POS - Shortcut";

                CreateDesktopShortcut(zipPath, shortcutName);

                System.Diagnostics.Process.Start(zipPath);

                Form f9Started = new Form { Size = new Size(0, 0) };

                // Start an asynchronous task to add a delay of 0.5 seconds
                Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t =>
                {
                    // Close the form after 0.5 seconds
                    f9Started.Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Display a message indicating the process has started
                label1.Text = "MIS Counter POS Counter: Process started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

               
            }
            else
            {
                label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }

        }

        /// <summary>
        /// Creates or replaces a desktop .lnk through the WScript.Shell COM object, using late
        /// binding through dynamic so no interop reference is needed. Members are resolved at run
        /// time, so a misspelled member fails only when it is reached. Example: shortcutName "POS
        /// Counter - Shortcut" gives DesktopDirectory\POS Counter - Shortcut.lnk. If the ProgID is
        /// not registered, GetTypeFromProgID returns null and CreateInstance throws
        /// ArgumentNullException.
        /// </summary>
        private void CreateDesktopShortcut(string filePath, string shortcutName)
        {
            // Create a WScript.Shell instance
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));

            // Build the desktop shortcut path
            string desktopPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), $"{shortcutName}.lnk");

            // Create and configure the shortcut
            dynamic shortcut = shell.CreateShortcut(desktopPath);
            // Only the target is set, so other shortcut properties, such as arguments, are left as
            // the shell object provides them.
            shortcut.TargetPath = filePath; // Path to the file
            shortcut.Save(); // Save the shortcut
        }

        /// <summary>
        /// Starts the Front Office update. It checks the network, stops Front Office and removes
        /// any previous zip. It then probes the archive URL with a synchronous request and starts
        /// the asynchronous download only when the probe returns 200; Completed1 finishes the work.
        /// The probe blocks the UI thread until the server answers or the request times out.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            // Makes label1 bold at 8 point, the size the progress text appears in. Later status
            // messages switch it to 12.
            label1.Font = new Font(label1.Font.FontFamily, 8, label1.Font.Style);


            // Download target, built from fileLocation at click time. Completed1 rebuilds the same
            // path when the download ends.
            string exeFileLocation = fileLocation + "\\" + "Front Office.zip";
            // GetIsNetworkAvailable only reports whether any network interface is up, not whether
            // the server can be reached. The HTTP probe below checks that.
            bool isOnline = NetworkInterface.GetIsNetworkAvailable();


            if (isOnline)
            {
                // Front Office is stopped before the download as well as after it, so the running
                // program is not using its files while the new archive arrives.
                KillAllProcesses("Front Office");

                if (File.Exists(exeFileLocation))
                {
                    // Removes the previous archive so that the file Completed1 finds at this path
                    // was written by this download.
                    File.Delete(exeFileLocation);
                }


                // Checked a second time. If the network dropped since the first check, the same
                // retry prompt as in the outer else is shown.
                if (NetworkInterface.GetIsNetworkAvailable())

                {
                    // The handlers are attached before DownloadFileAsync so no progress or
                    // completion event is missed. Each click makes a new client, so Completed1 is
                    // wired once per client.
                    WebClient client = new WebClient();
                    client.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed1);
                    client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                    // Set before the probe so ProgressChanged can show it. The text is already
                    // URL-encoded, with %20 for the space, and is reused unchanged for the probe
                    // and the download Uri.
                    downloadurl = "http://updates.example/hms/exes/" + "Front%20Office.zip";
                    // Create a HttpWebRequest object
                    try
                    {
                        // The probe is a full request to the archive URL, and the using block
                        // closes the response once its status has been read. HTTP error statuses
                        // such as 404 or 500 make GetResponse throw WebException, which the catch
                        // below handles.
                        HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create("http://updates.example/hms/exes/" + "Front%20Office.zip");

                        // Get the response from the server
                        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                        {
                            // Check if the response indicates a successful connection (HTTP 200)
                            if (response.StatusCode == HttpStatusCode.OK)
                            {
                                // Website is working
                                client.DownloadFileAsync(new Uri("http://updates.example/hms/exes/" + "Front%20Office.zip"), exeFileLocation);
                            }
                            else
                            {
                                // Website is not working
                                MessageBox.Show("Website is not working on this device. Status code: " +((int)response.StatusCode).ToString());
                                // Reached only for a non-error status other than 200, since error
                                // statuses go to the catch. No download is started.
                                label1.Text = "Website is not working on this device. Status code: " + ((int)response.StatusCode).ToString();
                                label1.Visible = true;
                                label1.Font = new Font(label1.Font, FontStyle.Bold);
                                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

                            }
                        }
                    }
                    catch (WebException ex)
                    {
                        // Handle exception (e.g., website is down or unreachable)
                        MessageBox.Show("Error checking website status: " + ex.Message);

                        // Covers name-resolution failures, refused connections, timeouts and HTTP
                        // error statuses. No download is started, and the Front Office process
                        // stopped earlier stays stopped.
                        label1.Text = "Error checking website status: " + ex.Message;
                        label1.Visible = true;
                        label1.Font = new Font(label1.Font, FontStyle.Bold);
                        label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
                    }

                }
                else
                {
                    DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                    label1.Text = "This computer is not connected to the internet";
                    label1.Visible = true;
                    label1.Font = new Font(label1.Font, FontStyle.Bold);
                    label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

                    // Retry calls this handler again from inside itself, so each Retry adds a
                    // nested call that repeats the whole check. Cancel returns with the message
                    // left on the label.
                    if (result == DialogResult.Retry)
                    {
                        // Retry logic
                        button1_Click(sender, e);
                    }

                }




            }
            else
            {
                DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                label1.Text = "This computer is not connected to the internet";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

                if (result == DialogResult.Retry)
                {
                    // Retry logic
                    button1_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Makes textBox2's path the new download folder, creating it first; CreateDirectory does
        /// nothing when the folder already exists. fileLocation changes only after creation
        /// succeeds. A bad path, such as empty text, invalid characters or no access, leaves the
        /// old folder in use and shows the exception message.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            string directoryPath = textBox2.Text;

            try
            {
                Directory.CreateDirectory(directoryPath);
                // Takes effect for the next click and also for any download still in progress,
                // whose completion handler will look for its zip in this new folder.
                fileLocation = directoryPath;
                label1.Text = "Directory Changed";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);
            }
            catch (Exception ex)
            {
                label1.Text = "Failed to create directory on " + textBox2.Text + ": " + ex.Message;
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12, label1.Font.Style);

            }
        }

        /// <summary>
        /// Closes every other open form, then ends the application.
        /// </summary>
        private void Exes_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ToList copies OpenForms first. Closing a form removes it from that collection, and
            // enumerating the live collection while it changes would throw
            // InvalidOperationException.
            foreach (Form item in Application.OpenForms.Cast<Form>().ToList())
            {
                if (item != this)
                {
                    item.Close();
                }
            }
            // Unsubscribed before Application.Exit, which raises FormClosing on open forms,
            // including this one. Without this, the handler would run again and call Exit from
            // inside Exit.
            FormClosing -= Exes_FormClosing;
            Application.Exit();
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }

        private void label8_Click(object sender, EventArgs e)
        {

        }
    }

    
}
