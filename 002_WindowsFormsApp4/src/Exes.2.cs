/*
 * Click handlers on the Exes form that fetch program packages as zip archives from a fixed
 * download host into the folder held in fileLocation, and for two utilities start a copy already
 * on disk instead. Each download path resizes label1 and checks network availability. It then
 * calls KillAllProcesses with the package name (except for dopdf) and deletes any old zip. Next it
 * probes the URL with a blocking request, and only on HTTP 200 starts an asynchronous WebClient
 * download; completion goes to one of Completed9 through Completed15 and progress goes to
 * ProgressChanged. Every download path writes its URL into the shared downloadurl field before the
 * probe. Failures leave the same text in label1 and in a message box, and the offline case offers
 * Retry, which calls button3_Click.
 */
using System;

using System.Reflection.Emit;

using System.ComponentModel;

using System.Diagnostics;
using System.Diagnostics.Eventing;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace WindowsFormsApp4
{
    public partial class Exes : Form
    {
        /// <summary>
        /// Downloads TDirBill1DB_MixDsp.zip into fileLocation, with Completed9 as its completion
        /// handler. Unlike button11 and button16 it never looks for a local copy first, so each
        /// click with a network present deletes the previous zip and fetches it again.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            // The order of the two font assignments matters because the second constructor takes
            // its style from the first result: bold is applied, then the size becomes 8 points
            // with bold kept. The label is therefore small and bold while the work runs, and the
            // error paths later repeat the pair with 12 points.
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
            // zipPath and filePath hold the same string; for example, fileLocation C:\Apps gives
            // C:\Apps\TDirBill1DB_MixDsp.zip. The delete uses filePath and the download target
            // uses zipPath, so both must change together if the file name changes.
            string zipPath = fileLocation +"\\TDirBill1DB_MixDsp.zip";
            string filePath = fileLocation +"\\TDirBill1DB_MixDsp.zip";
            {

               
                {
                    // GetIsNetworkAvailable only reports whether some non-loopback interface is
                    // up, not whether the host can be reached; reachability is tested by the probe
                    // request further down.
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {





                        // KillAllProcesses gets the package base name without the .zip extension,
                        // and it runs before the old archive is removed and fetched again.
                        KillAllProcesses("TDirBill1DB_MixDsp");
                        // Removing the previous archive first means that if the probe below fails
                        // or reports a bad status, no zip from an earlier run is left in
                        // fileLocation.
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                         

                        // This second availability check comes after the process step and the
                        // delete. Its else branch is reached only if the network went down in
                        // between, and it shows the same offline text as the outer else.
                        if (NetworkInterface.GetIsNetworkAvailable())
                        {
                            // A new WebClient is made per click, so handlers attached on an
                            // earlier click stay on that earlier client and do not fire twice for
                            // this download.
                            WebClient wc = new WebClient();
                            // The client is wired before the probe so that on a 200 reply the
                            // download can start at once. ProgressChanged is shared by all these
                            // handlers, while each package has its own completion handler.
                            wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Completed9);
                            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);

                            // downloadurl is a form field written by every download path. It holds
                            // the URL of the most recently clicked package even when the probe
                            // below fails and no download starts.
                            downloadurl = "http://downloads.example/hms/exes/TDirBill1DB_MixDsp.zip";

                            try
                            {
                                // GetResponse sends a synchronous GET and blocks the UI thread
                                // until the reply headers arrive. The using block disposes the
                                // response, releasing that connection before DownloadFileAsync
                                // opens its own request to the same URL.
                                using (var response = (HttpWebResponse)WebRequest.Create("http://downloads.example/hms/exes/TDirBill1DB_MixDsp.zip").GetResponse())
                                {
                                    // HttpWebRequest throws WebException for 4xx and 5xx replies,
                                    // so those land in the catch below. This else branch only sees
                                    // non-200 codes that GetResponse returns normally, such as
                                    // 204.
                                    if (response.StatusCode == HttpStatusCode.OK)
                                    {
                                        // DownloadFileAsync returns immediately, so the handler
                                        // ends here and the outcome arrives later through
                                        // Completed9 and ProgressChanged.
                                        wc.DownloadFileAsync(new Uri("http://downloads.example/hms/exes/TDirBill1DB_MixDsp.zip"), zipPath);
                                    }
                                    else
                                    {
                                        // Casting the status to int puts the number in the text,
                                        // for example 204 rather than the enum name NoContent.
                                        MessageBox.Show("Website is not working on this device. Status code: " + (int)response.StatusCode);
                                        label1.Text = "Website is not working on this device. Status code: " + (int)response.StatusCode;
                                        label1.Visible = true;
                                        // Bold 12 points is set after the 8-point setting made on
                                        // entry, so error text shows larger than the in-progress
                                        // label.
                                        label1.Font = new Font(label1.Font, FontStyle.Bold);
                                        label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);


                                    }
                                }
                            }
                            catch (WebException ex)
                            {
                                // Catches DNS failures, timeouts, refused connections and 4xx/5xx
                                // replies alike; ex.Message goes unchanged into both the label and
                                // the dialog.
                                label1.Text = "Error checking website status: " + ex.Message;
                                label1.Visible = true;
                                label1.Font = new Font(label1.Font, FontStyle.Bold);
                                label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);

                                MessageBox.Show("Error checking website status: " + ex.Message);
                            }
                        }
                        else
                        {
                            label1.Text = "This computer is not connected to the internet";
                            label1.Visible = true;
                            label1.Font = new Font(label1.Font, FontStyle.Bold);
                            label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);



                            // The label is updated before this modal dialog, so the offline text
                            // is already visible behind it and stays there after the dialog
                            // closes.
                            DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                            // Handle the result if needed
                            if (result == DialogResult.Retry)
                            {
                                // Retry hands control to button3_Click with this handler's sender
                                // and arguments rather than repeating the TDirBill1DB_MixDsp
                                // download. Cancel ends the handler with the offline text left in
                                // label1.
                                button3_Click(sender, e);
                            }
                        }
                    }
                    else
                    {
                        // Outer offline branch: no process step or delete runs, so an existing zip
                        // and any running program are left as they were.
                        label1.Text = "This computer is not connected to the internet";
                        label1.Visible = true;
                        label1.Font = new Font(label1.Font, FontStyle.Bold);
                        label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);




                        DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        // Handle the result if needed
                        if (result == DialogResult.Retry)
                        {
                            button3_Click(sender, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same sequence as button19, for Combined_Touch_POS.zip with Completed10 as its completion
        /// handler. In its status-error branch, label1 is updated before the message box rather
        /// than after, so the text is already visible behind the dialog.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
            // The name has no spaces, so the local file name and the URL segment are spelled
            // identically.
            string zipPath = fileLocation +"\\Combined_Touch_POS.zip";
            string filePath = fileLocation +"\\Combined_Touch_POS.zip";
            {

                
                {
                    {
                        if (NetworkInterface.GetIsNetworkAvailable())
                        {


                            // The process step runs only inside the online branch, after the first
                            // availability check succeeds.
                            KillAllProcesses("Combined_Touch_POS");
                            if (File.Exists(filePath))
                            {
                                File.Delete(filePath);
                            }


                            if (NetworkInterface.GetIsNetworkAvailable())
                            {
                                WebClient wc = new WebClient();
                                wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Completed10);
                                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);



                                downloadurl = "http://downloads.example/hms/exes/Combined_Touch_POS.zip";

                                try
                                {
                                    // The probe, the download and downloadurl each carry their own
                                    // copy of the URL literal; changing the host or the file name
                                    // means editing all three.
                                    using (var response = (HttpWebResponse)WebRequest.Create("http://downloads.example/hms/exes/Combined_Touch_POS.zip").GetResponse())
                                    {
                                        if (response.StatusCode == HttpStatusCode.OK)
                                        {
                                            // The file is written to zipPath, the same path the
                                            // delete above just cleared.
                                            wc.DownloadFileAsync(new Uri("http://downloads.example/hms/exes/Combined_Touch_POS.zip"), zipPath);



                                        }
                                        else
                                        {
                                            label1.Text = "Website is not working on this device. Status code: " + (int)response.StatusCode;
                                            label1.Visible = true;
                                            label1.Font = new Font(label1.Font, FontStyle.Bold);
                                            label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);

                                            MessageBox.Show("Website is not working on this device. Status code: " + (int)response.StatusCode);

                                        }
                                    }
                                }
                                catch (WebException ex)
                                {
                                    // Any WebException here means no download was started, because
                                    // DownloadFileAsync is only reached on a 200 reply.
                                    label1.Text = "Error checking website status: " + ex.Message;
                                    label1.Visible = true;
                                    label1.Font = new Font(label1.Font, FontStyle.Bold);
                                    label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);

                                    MessageBox.Show("Error checking website status: " + ex.Message);
                                }
                            }
                            else
                            {
                                label1.Text = "This computer is not connected to the internet";
                                label1.Visible = true;
                                label1.Font = new Font(label1.Font, FontStyle.Bold);
                                label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);



                                DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                                // Handle the result if needed
                                if (result == DialogResult.Retry)
                                {
                                    // As in the other handlers, Retry goes to button3_Click, not
                                    // back to button18_Click.
                                    button3_Click(sender, e);
                                }
                            }
                        }
                        else
                        {
                            // Offline before anything was touched: the old Combined_Touch_POS.zip,
                            // if present, stays on disk.
                            label1.Text = "This computer is not connected to the internet";
                            label1.Visible = true;
                            label1.Font = new Font(label1.Font, FontStyle.Bold);
                            label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);



                            DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                            // Handle the result if needed
                            if (result == DialogResult.Retry)
                            {
                                button3_Click(sender, e);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads MIS Combined_Touch_POS.zip, with Completed11 as its completion handler. The
        /// local name contains a space, while the URL carries it percent-encoded.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
            // With fileLocation C:\Apps the target is C:\Apps\MIS Combined_Touch_POS.zip. The URLs
            // below spell the same name as MIS%20Combined_Touch_POS.zip because a space in a URL
            // path is written as %20.
            string zipPath = fileLocation +"\\MIS Combined_Touch_POS.zip";
            string filePath = fileLocation +"\\MIS Combined_Touch_POS.zip";
            {

                {
                    {
                        if (NetworkInterface.GetIsNetworkAvailable())
                        {




                            // KillAllProcesses receives the name with its literal space, matching
                            // the file name rather than the encoded URL form.
                            KillAllProcesses("MIS Combined_Touch_POS");
                            if (File.Exists(filePath))
                            {
                                File.Delete(filePath);
                            }



                            if (NetworkInterface.GetIsNetworkAvailable())
                            {
                                WebClient wc = new WebClient();
                                wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Completed11);
                                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);

                                // downloadurl keeps the encoded form too, so any code reading the
                                // field sees %20, not a space.
                                downloadurl = "http://downloads.example/hms/exes/MIS%20Combined_Touch_POS.zip";

                                try
                                {
                                    using (var response = (HttpWebResponse)WebRequest.Create("http://downloads.example/hms/exes/MIS%20Combined_Touch_POS.zip").GetResponse())
                                    {
                                        if (response.StatusCode == HttpStatusCode.OK)
                                        {
                                            // Uri accepts the already-escaped %20 and leaves it as
                                            // is, so the request asks for the same resource the
                                            // probe just checked.
                                            wc.DownloadFileAsync(new Uri("http://downloads.example/hms/exes/MIS%20Combined_Touch_POS.zip"), zipPath);



                                        }
                                        else
                                        {
                                            label1.Text = "Website is not working on this device. Status code: " + (int)response.StatusCode;
                                            label1.Visible = true;
                                            label1.Font = new Font(label1.Font, FontStyle.Bold);
                                            label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);

                                            MessageBox.Show("Website is not working on this device. Status code: " + (int)response.StatusCode);


                                        }
                                    }
                                }
                                catch (WebException ex)
                                {
                                    label1.Text = "Error checking website status: " + ex.Message;
                                    label1.Visible = true;
                                    label1.Font = new Font(label1.Font, FontStyle.Bold);
                                    label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);

                                    MessageBox.Show("Error checking website status: " + ex.Message);
                                }
                            }
                            else
                            {
                                // Inner offline branch, reached only if the network dropped after
                                // the process step and the delete had already run.
                                label1.Text = "This computer is not connected to the internet";
                                label1.Visible = true;
                                label1.Font = new Font(label1.Font, FontStyle.Bold);
                                label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);



                                DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                                // Handle the result if needed
                                if (result == DialogResult.Retry)
                                {
                                    // Retry goes to button3_Click, not back to button9_Click.
                                    button3_Click(sender, e);
                                }
                            }
                        }
                        else
                        {
                            label1.Text = "This computer is not connected to the internet";
                            label1.Visible = true;
                            label1.Font = new Font(label1.Font, FontStyle.Bold);
                            label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);




                            DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                            // Handle the result if needed
                            if (result == DialogResult.Retry)
                            {
                                button3_Click(sender, e);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts NewBackup from fileLocation when its zip is already present, extracting the zip
        /// first if NewBackup.exe is missing. Only when the zip is absent does it fall back to
        /// downloading it from the utility path, with Completed12 as its completion handler.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
            string zipPath = fileLocation +"\\NewBackup.zip";
            string filePath = fileLocation +"\\NewBackup.zip";
            // extractPath ends in a backslash, for example C:\Apps\, so the archive's entries
            // unpack straight into fileLocation beside the zip. That is the folder where exePath
            // looks for NewBackup.exe.
            string extractPath = fileLocation +"\\";
            // A present zip counts as an installed package: nothing is downloaded and the network
            // is not checked. Removing the zip is what makes a click take the download path.
            if (File.Exists(zipPath))
            {
                string exePath = fileLocation + "\\NewBackup.exe";
                // If the exe is already there it is started without re-extracting, so the exe on
                // disk is used even if the zip holds a different build.
                if(File.Exists(exePath))
                {
                    // Process.Start returns without waiting for the program to exit, so the
                    // handler carries on at once.
                    Process.Start(exePath);
                    // A zero-size Form is constructed but never shown; the continuation below
                    // closes it half a second later.
                    Form _0X0Form = new Form
                    {
                        Size = new System.Drawing.Size(0, 0)
                    };

                    // FromCurrentSynchronizationContext makes Close run on the UI thread that
                    // created the form. It needs a synchronization context, which a click handler
                    // running on the UI thread has.
                    Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t => _0X0Form.Close(), TaskScheduler.FromCurrentSynchronizationContext());
                    label1.Text = "NewBackup:Started....";
                    label1.Visible = true;
                    label1.Font = new Font(label1.Font, FontStyle.Bold);
                    label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
                }
                else

                {
                    // Extraction runs before Process.Start so the exe exists when it is launched.
                    // If the archive holds no NewBackup.exe at that path, Process.Start throws a
                    // Win32Exception that nothing here catches.
                    ExtractToDirectoryOverwrite(filePath, extractPath);
                    Process.Start(exePath);
                    Form _0X0Form = new Form
                    {
                        Size = new System.Drawing.Size(0, 0)
                    };

                    Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t => _0X0Form.Close(), TaskScheduler.FromCurrentSynchronizationContext());

                   


                }
                // This runs after either branch, so the label reads NewBackup:Started.... whether
                // the exe was found or freshly extracted.
                label1.Text = "NewBackup:Started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);







            }
            else
            {
                {

                    // Download path, reached only when NewBackup.zip was not found in
                    // fileLocation.
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {




                        KillAllProcesses("NewBackup");
                        // The zip was just found missing, so this delete only has an effect if the
                        // file appeared after that first check.
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }


                        if (NetworkInterface.GetIsNetworkAvailable())
                        {
                            WebClient wc = new WebClient();
                            wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Completed12);
                            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);


                            // NewBackup comes from the utility folder on the host, not the exes
                            // folder used by the program packages.
                            downloadurl = "http://downloads.example/hms/utility/NewBackup.zip";

                            try
                            {
                                using (var response = (HttpWebResponse)WebRequest.Create("http://downloads.example/hms/utility/NewBackup.zip").GetResponse())
                                {
                                    if (response.StatusCode == HttpStatusCode.OK)
                                    {
                                        // Once the download has started, this handler does not
                                        // extract or start anything itself. A later click finds
                                        // the zip and takes the launch branch above.
                                        wc.DownloadFileAsync(new Uri("http://downloads.example/hms/utility/NewBackup.zip"), zipPath);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Website is not working on this device. Status code: " + (int)response.StatusCode);

                                        label1.Text = "Website is not working on this device. Status code: " + (int)response.StatusCode;
                                        label1.Visible = true;
                                        label1.Font = new Font(label1.Font, FontStyle.Bold);
                                        label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);

                                    }
                                }
                            }
                            catch (WebException ex)
                            {
                                // Here the dialog comes before the label update, so label1 changes
                                // only after the user closes the box.
                                MessageBox.Show("Error checking website status: " + ex.Message);
                                label1.Text = "Error checking website status: " + ex.Message;
                                label1.Visible = true;
                                label1.Font = new Font(label1.Font, FontStyle.Bold);
                                label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
                            }
                        }
                        else
                        {



                            // The dialog is shown before the label is set, so the offline text
                            // appears in label1 only after the user answers.
                            DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                            label1.Text = "This computer is not connected to the internet";
                            label1.Visible = true;
                            label1.Font = new Font(label1.Font, FontStyle.Bold);
                            label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);


                            // Handle the result if needed
                            if (result == DialogResult.Retry)
                            {
                                // Retry goes to button3_Click, not back to button11_Click.
                                button3_Click(sender, e);
                            }
                        }
                    }
                    else
                    {
                        // Outer offline branch: NewBackup.zip was already found absent, so there
                        // is nothing to launch and nothing is deleted.
                        label1.Text = "This computer is not connected to the internet";
                        label1.Visible = true;
                        label1.Font = new Font(label1.Font, FontStyle.Bold);
                        label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
                        DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        // Handle the result if needed
                        if (result == DialogResult.Retry)
                        {
                            button3_Click(sender, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same local-first logic as button11, for Execute_Patch, with Completed13 handling a
        /// download. The status text is set once, after whichever launch branch ran.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
            string zipPath = fileLocation +"\\Execute_Patch.zip";
            string filePath = fileLocation +"\\Execute_Patch.zip";
            // With fileLocation C:\Apps this is C:\Apps\, the same folder where exePath expects
            // Execute_Patch.exe after extraction.
            string extractPath = fileLocation+"\\";
            // A present Execute_Patch.zip skips the network entirely; remove it to force a fresh
            // download.
            if (File.Exists(zipPath))
            {
                string exePath = fileLocation + "\\Execute_Patch.exe";
                if(File.Exists(exePath))
                {
                    // An existing exe is started as is, without comparing it to the archive's
                    // contents.
                    Process.Start(exePath);
                    Form _0X0Form = new Form
                    {
                        Size = new System.Drawing.Size(0, 0)
                    };

                    // Same deferred close of the zero-size form as in button11, scheduled on the
                    // UI context.
                    Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t => _0X0Form.Close(), TaskScheduler.FromCurrentSynchronizationContext());

                   

                }
                else

                {
                    // Extraction overwrites files in fileLocation that the archive also contains,
                    // then the extracted exe is started.
                    ExtractToDirectoryOverwrite(filePath, extractPath);
                    Process.Start(exePath);
                    Form _0X0Form = new Form
                    {
                        Size = new System.Drawing.Size(0, 0)
                    };

                    Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(t => _0X0Form.Close(), TaskScheduler.FromCurrentSynchronizationContext());

                   


                }
                // The text is set after Process.Start returns. If the start throws, this line is
                // not reached and label1 keeps its earlier text at 8 points.
                label1.Text = "Execute_Patch:started....";
                label1.Visible = true;
                label1.Font = new Font(label1.Font, FontStyle.Bold);
                label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);

            }
            else
            {
                {
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {




                        // The process step is called with the package name before the stale zip is
                        // removed.
                        KillAllProcesses("Execute_Patch");
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }

                        if (NetworkInterface.GetIsNetworkAvailable())
                        {
                            WebClient wc = new WebClient();
                            wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Completed13);
                            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                            // downloadurl is assigned next to the event wiring and before the
                            // probe, as in the other handlers.
                            downloadurl = "http://downloads.example/hms/utility/Execute_Patch.zip";

                            try
                            {
                                using (var response = (HttpWebResponse)WebRequest.Create("http://downloads.example/hms/utility/Execute_Patch.zip").GetResponse())
                                {
                                    if (response.StatusCode == HttpStatusCode.OK)
                                    {
                                        // The download target is the zipPath whose absence sent
                                        // control into this branch.
                                        wc.DownloadFileAsync(new Uri("http://downloads.example/hms/utility/Execute_Patch.zip"), zipPath);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Website is not working on this device. Status code: " + (int)response.StatusCode);

                                        label1.Text = "Website is not working on this device. Status code: " + (int)response.StatusCode;
                                        label1.Visible = true;
                                        label1.Font = new Font(label1.Font, FontStyle.Bold);
                                        label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);

                                    }
                                }
                            }
                            catch (WebException ex)
                            {
                                // Dialog first, then label, the same order as button11's error
                                // paths.
                                MessageBox.Show("Error checking website status: " + ex.Message);


                                label1.Text = "Error checking website status: " + ex.Message;
                                label1.Visible = true;
                                label1.Font = new Font(label1.Font, FontStyle.Bold);
                                label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
                            }
                        }
                        else
                        {
                            // The dialog is shown before the label is set, so label1 updates only
                            // after the user answers.
                            DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                            label1.Text = "This computer is not connected to the internet";
                            label1.Visible = true;
                            label1.Font = new Font(label1.Font, FontStyle.Bold);
                            label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
                            // Handle the result if needed
                            if (result == DialogResult.Retry)
                            {
                                button3_Click(sender, e);
                            }
                        }
                    }
                    else
                    {
                        label1.Text = "This computer is not connected to the internet";
                        label1.Visible = true;
                        label1.Font = new Font(label1.Font, FontStyle.Bold);
                        label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
                        DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        // Handle the result if needed
                        if (result == DialogResult.Retry)
                        {
                            // Retry goes to button3_Click, not back to button16_Click.
                            button3_Click(sender, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads dopdf.zip from the utility folder, with Completed14 as its completion handler.
        /// It is the one handler in this file that calls no KillAllProcesses before deleting the
        /// old zip.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
            string zipPath = fileLocation +"\\dopdf.zip";
            string filePath = fileLocation +"\\dopdf.zip";
            {

                
                {
                    // With no network, nothing is deleted, so an existing dopdf.zip survives an
                    // offline click.
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {


                        // No process step runs first; if another process holds the zip open,
                        // File.Delete throws IOException, which this handler does not catch.
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }

                        if (NetworkInterface.GetIsNetworkAvailable())
                        {
                            WebClient wc = new WebClient();
                            wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Completed14);
                            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);



                            // dopdf shares the utility folder with NewBackup and Execute_Patch,
                            // unlike the exes folder used by the program packages.
                            downloadurl = "http://downloads.example/hms/utility/dopdf.zip";

                            try
                            {
                                using (var response = (HttpWebResponse)WebRequest.Create("http://downloads.example/hms/utility/dopdf.zip").GetResponse())
                                {
                                    if (response.StatusCode == HttpStatusCode.OK)
                                    {
                                        // The zip is written into fileLocation beside the other
                                        // packages. Completed14 receives the completion event, and
                                        // this handler takes no further step.
                                        wc.DownloadFileAsync(new Uri("http://downloads.example/hms/utility/dopdf.zip"), zipPath);



                                    }
                                    else
                                    {
                                        MessageBox.Show("Website is not working on this device. Status code: " + (int)response.StatusCode);
                                        label1.Text = "Website is not working on this device. Status code: " + (int)response.StatusCode;
                                        label1.Visible = true;
                                        label1.Font = new Font(label1.Font, FontStyle.Bold);
                                        label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);


                                    }
                                }
                            }
                            catch (WebException ex)
                            {
                                // Dialog first, then label, so label1 shows the error only after
                                // the box is closed.
                                MessageBox.Show("Error checking website status: " + ex.Message);
                                label1.Text = "Error checking website status: " + ex.Message;
                                label1.Visible = true;
                                label1.Font = new Font(label1.Font, FontStyle.Bold);
                                label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
                            }
                        }
                        else
                        {
                            label1.Text = "This computer is not connected to the internet";
                            label1.Visible = true;
                            label1.Font = new Font(label1.Font, FontStyle.Bold);
                            label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);



                            DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                            // Handle the result if needed
                            if (result == DialogResult.Retry)
                            {
                                // Retry goes to button3_Click, not back to button20_Click.
                                button3_Click(sender, e);
                            }
                        }
                    }
                    else
                    {
                        label1.Text = "This computer is not connected to the internet";
                        label1.Visible = true;
                        label1.Font = new Font(label1.Font, FontStyle.Bold);
                        label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);



                        DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        // Handle the result if needed
                        if (result == DialogResult.Retry)
                        {
                            button3_Click(sender, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads POS Counter.zip, with Completed15 as its completion handler. It uses the same
        /// space-versus-%20 pairing as button9.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            label1.Font = new Font(label1.Font, FontStyle.Bold);
            label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
            // With fileLocation C:\Apps the target is C:\Apps\POS Counter.zip; the URLs name it
            // POS%20Counter.zip.
            string zipPath = fileLocation +"\\POS Counter.zip";
            string filePath = fileLocation +"\\POS Counter.zip";
            {

                

                
                {
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {


                        // The name is passed with its literal space, matching the local file name
                        // rather than the encoded URL.
                        KillAllProcesses("POS Counter");
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }


                        if (NetworkInterface.GetIsNetworkAvailable())
                        {
                            WebClient wc = new WebClient();
                            wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Completed15);
                            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);


                            downloadurl = "http://downloads.example/hms/exes/POS%20Counter.zip";

                            try
                            {
                                // Blocking probe of the same encoded URL that the download uses
                                // below.
                                using (var response = (HttpWebResponse)WebRequest.Create("http://downloads.example/hms/exes/POS%20Counter.zip").GetResponse())
                                {
                                    if (response.StatusCode == HttpStatusCode.OK)
                                    {
                                        wc.DownloadFileAsync(new Uri("http://downloads.example/hms/exes/POS%20Counter.zip"), zipPath);



                                    }
                                    else
                                    {
                                        // The dialog is shown before the label update in this
                                        // branch, unlike button19 and button18.
                                        MessageBox.Show("Website is not working on this device. Status code: " + (int)response.StatusCode);
                                        label1.Text = "Website is not working on this device. Status code: " + (int)response.StatusCode;
                                        label1.Visible = true;
                                        label1.Font = new Font(label1.Font, FontStyle.Bold);
                                        label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);


                                    }
                                }
                            }
                            catch (WebException ex)
                            {
                                MessageBox.Show("Error checking website status: " + ex.Message);
                                label1.Text = "Error checking website status: " + ex.Message;
                                label1.Visible = true;
                                label1.Font = new Font(label1.Font, FontStyle.Bold);
                                label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
                            }
                        }
                        else
                        {
                            // The dialog comes before the label update, so label1 shows the
                            // offline text only after the user answers.
                            DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                            label1.Text = "This computer is not connected to the internet";
                            label1.Visible = true;
                            label1.Font = new Font(label1.Font, FontStyle.Bold);
                            label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);




                            // Handle the result if needed
                            if (result == DialogResult.Retry)
                            {
                                // Retry goes to button3_Click, not back to button10_Click.
                                button3_Click(sender, e);
                            }
                        }
                    }
                    else
                    {
                        // Outer offline branch: no process step or delete has run, so the existing
                        // POS Counter.zip and any running program are untouched.
                        label1.Text = "This computer is not connected to the internet";
                        label1.Visible = true;
                        label1.Font = new Font(label1.Font, FontStyle.Bold);
                        label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);




                        DialogResult result = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        // Handle the result if needed
                        if (result == DialogResult.Retry)
                        {
                            button3_Click(sender, e);
                        }
                    }
                }
            }
        }
    }
}
