/*
 * Downloads utility packages and then unpacks, runs or installs them from this form. Each click
 * handler checks that a network is available and stops running copies of the target program. It
 * deletes the old local download, then sends a synchronous request to the download URL. Only on
 * HTTP 200 does it start an asynchronous WebClient download, and the handler attached to
 * DownloadFileCompleted finishes the work later. The handlers share label1 and progressBar1 for
 * status, the fileLocation folder and the downloadurl field. A download's target path must match
 * the path its completion handler later checks. Errors go to a message box and to label1, and
 * answering Retry calls a click handler again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WindowsFormsApp4
{
	public partial class Exes : Form
	{
		/// <summary>
		/// Fetches the POS zip into fileLocation; Completed16 is attached to its completion, so any
		/// unpacking happens there rather than here.
		/// </summary>
		private void button5_Click_1(object sender, EventArgs e)
		{
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
			// Both paths point at the same file: one is the download target and the other is the
			// file removed beforehand, so a stale zip from an earlier run cannot be mistaken for
			// the new download.
			string text = fileLocation + "\\MIS Counter POS.zip";
			string text2 = fileLocation + "\\MIS Counter POS.zip";
			string str = fileLocation + "\\";
			if (NetworkInterface.GetIsNetworkAvailable())
			{
				// Stopping the running program before the download starts keeps its files from
				// being locked when the completion handler replaces them.
				KillAllProcesses("MIS Counter POS");
				if (File.Exists(text2))
				{
					File.Delete(text2);
				}
				// Availability is checked a second time after the kill and the delete, so this
				// inner else branch runs only if the network drops in between.
				if (NetworkInterface.GetIsNetworkAvailable())
				{
					// A new WebClient is created on each click, so repeated clicks attach handlers
					// to separate clients, and each client reports its own completion.
					WebClient webClient = new WebClient();
					webClient.DownloadFileCompleted += Completed16;
					webClient.DownloadProgressChanged += ProgressChanged;
					downloadurl = "http://downloads.example/hms/exes/MIS%20Counter%20POS.zip";
					try
					{
						// The synchronous GetResponse acts as a reachability probe and blocks the
						// UI thread until the server answers; the response is disposed before the
						// real download opens a second request.
						using (HttpWebResponse httpWebResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create("http://downloads.example/hms/exes/MIS%20Counter%20POS.zip")).GetResponse())
						{
							// GetResponse throws WebException for 4xx and 5xx codes, so the else
							// branch only sees other non-200 answers; a 204, for example, is
							// reported as "Status code: 204".
							if (httpWebResponse.StatusCode == HttpStatusCode.OK)
							{
								// DownloadFileAsync returns at once, and the click handler ends
								// here; progress goes to ProgressChanged and the result goes to
								// Completed16.
								webClient.DownloadFileAsync(new Uri("http://downloads.example/hms/exes/MIS%20Counter%20POS.zip"), text);
							}
							else
							{
								MessageBox.Show("Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode);
								label1.Text = "Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode;
								label1.Visible = true;
								label1.Font = new Font(label1.Font, FontStyle.Bold);
								label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
							}
						}
					}
					catch (WebException ex)
					{
						// Covers DNS failures, timeouts, refused connections and the 4xx/5xx
						// answers that GetResponse turns into exceptions.
						MessageBox.Show("Error checking website status: " + ex.Message);
						label1.Text = "Error checking website status: " + ex.Message;
						label1.Visible = true;
						label1.Font = new Font(label1.Font, FontStyle.Bold);
						label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
					}
				}
				else
				{
					DialogResult dialogResult = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
					label1.Text = "This computer is not connected to the internet";
					label1.Visible = true;
					label1.Font = new Font(label1.Font, FontStyle.Bold);
					label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
					if (dialogResult == DialogResult.Retry)
					{
						button3_Click(sender, e);
					}
				}
				// This return keeps the no-network block below from also running after the inner
				// branches.
				return;
			}
			// Reached only when no network interface is up at all; nothing has been killed or
			// deleted at this point.
			label1.Text = "This computer is not connected to the internet";
			label1.Visible = true;
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
			if (MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Retry)
			{
				button3_Click(sender, e);
			}
		}

		/// <summary>
		/// Stops every process with this exact name, given without ".exe". If none is running,
		/// GetProcessesByName returns an empty array and nothing happens. A failure on one process
		/// is written to the console and does not stop the loop over the rest.
		/// </summary>
		private static void KillAllProcesses(string processName)
		{
			Process[] processesByName = Process.GetProcessesByName(processName);
			foreach (Process process in processesByName)
			{
				try
				{
					// Kill requests termination but does not wait for the process to exit.
					process.Kill();
					Console.WriteLine($"Process {process.Id} killed.");
				}
				catch (Exception ex)
				{
					Console.WriteLine($"Error killing process {process.Id}: {ex.Message}");
				}
			}
		}

		// Unpacks the zip into the folder as ZipFile.ExtractToDirectory does, but replaces the files
		// that an earlier install left there, where ZipFile.ExtractToDirectory throws.
		private static void ExtractToDirectoryOverwrite(string sourceArchiveFileName, string destinationDirectoryName)
		{
			// The full path gets exactly one trailing separator so the prefix test below cannot
			// match a sibling folder: with "C:\Tools\" as the prefix, a path under "C:\Tools2" is
			// rejected.
			string folder = Directory.CreateDirectory(destinationDirectoryName).FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			using (ZipArchive archive = ZipFile.OpenRead(sourceArchiveFileName))
			{
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					// GetFullPath resolves ".." segments. An entry "../x.dll" under "C:\Tools\"
					// becomes "C:\x.dll" and fails the prefix check.
					string path = Path.GetFullPath(Path.Combine(folder, entry.FullName));
					// Entries are processed in archive order, so files extracted before an entry
					// that fails this check remain on disk when the IOException is thrown.
					if (!path.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
					{
						throw new IOException("Extracting Zip entry would have resulted in a file outside the specified destination directory.");
					}
					// Parent folders for nested entries are created first, because ExtractToFile
					// does not create them.
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					// Entries whose Name is empty are folder entries ending in "/"; the folder was
					// just created, so there is no file to write.
					if (entry.Name.Length > 0)
					{
						// The true argument overwrites an existing file of the same name instead
						// of throwing.
						entry.ExtractToFile(path, true);
					}
				}
			}
		}

		/// <summary>
		/// Same download flow for the ONLINE_DATA zip, stopping ONLINEDATATRAN first, with
		/// Completed20 attached to the download's completion.
		/// </summary>
		private void data_push_Click(object sender, EventArgs e)
		{
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
			string text = fileLocation + "\\ONLINE_DATA.zip";
			string text2 = fileLocation + "\\ONLINE_DATA.zip";
			string str = fileLocation + "\\";
			if (NetworkInterface.GetIsNetworkAvailable())
			{
				KillAllProcesses("ONLINEDATATRAN");
				if (File.Exists(text2))
				{
					File.Delete(text2);
				}
				if (NetworkInterface.GetIsNetworkAvailable())
				{
					WebClient webClient = new WebClient();
					webClient.DownloadFileCompleted += Completed20;
					webClient.DownloadProgressChanged += ProgressChanged;
					downloadurl = "http://downloads.example/hms/utility/ONLINE_DATA.zip";
					try
					{
						using (HttpWebResponse httpWebResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create("http://downloads.example/hms/utility/ONLINE_DATA.zip")).GetResponse())
						{
							if (httpWebResponse.StatusCode == HttpStatusCode.OK)
							{
								webClient.DownloadFileAsync(new Uri("http://downloads.example/hms/utility/ONLINE_DATA.zip"), text);
							}
							else
							{
								MessageBox.Show("Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode);
								label1.Text = "Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode;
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
					DialogResult dialogResult = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
					label1.Text = "This computer is not connected to the internet";
					label1.Visible = true;
					label1.Font = new Font(label1.Font, FontStyle.Bold);
					label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
					if (dialogResult == DialogResult.Retry)
					{
						// Retry calls this handler again from inside itself; each retry adds a
						// nested call, with no limit on how many.
						data_push_Click(sender, e);
					}
				}
				return;
			}
			label1.Text = "This computer is not connected to the internet";
			label1.Visible = true;
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
			if (MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Retry)
			{
				data_push_Click(sender, e);
			}
		}

		/// <summary>
		/// Same download flow for the "Online Data Delete" zip, handled on completion by
		/// Completed21. In this handler's inner no-network branch, the label is updated before the
		/// message box appears.
		/// </summary>
		private void data_delete_Click(object sender, EventArgs e)
		{
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
			string text = fileLocation + "\\Online Data Delete.zip";
			string text2 = fileLocation + "\\Online Data Delete.zip";
			string str = fileLocation + "\\";
			if (NetworkInterface.GetIsNetworkAvailable())
			{
				KillAllProcesses("Online Data Delete");
				if (File.Exists(text2))
				{
					File.Delete(text2);
				}
				if (NetworkInterface.GetIsNetworkAvailable())
				{
					WebClient webClient = new WebClient();
					webClient.DownloadFileCompleted += Completed21;
					webClient.DownloadProgressChanged += ProgressChanged;
					downloadurl = "http://downloads.example/hms/utility/Online%20Data%20Delete.zip";
					try
					{
						using (HttpWebResponse httpWebResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create("http://downloads.example/hms/utility/Online%20Data%20Delete.zip")).GetResponse())
						{
							if (httpWebResponse.StatusCode == HttpStatusCode.OK)
							{
								webClient.DownloadFileAsync(new Uri("http://downloads.example/hms/utility/Online%20Data%20Delete.zip"), text);
							}
							else
							{
								MessageBox.Show("Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode);
								label1.Text = "Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode;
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
					label1.Text = "This computer is not connected to the internet";
					label1.Visible = true;
					label1.Font = new Font(label1.Font, FontStyle.Bold);
					label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
					if (MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Retry)
					{
						data_delete_Click(sender, e);
					}
				}
				return;
			}
			label1.Text = "This computer is not connected to the internet";
			label1.Visible = true;
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
			if (MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Retry)
			{
				data_delete_Click(sender, e);
			}
		}

		/// <summary>
		/// Runs UpdateSharedDrive.ps1 from fileLocation through PowerShell, passing two values
		/// derived from fileLocation's root. It blocks until the script exits, then shows its
		/// standard output in a message box and in label1.
		/// </summary>
		private void UpdateSharedDrive(string fileLocation)
		{
			string arguments = fileLocation + "\\UpdateSharedDrive.ps1";
			// Example: "D:\Apps\Tool" has the root "D:\", which trims to "D:"; that is sent as
			// -driveLetter, and the share name becomes "d".
			string pathRoot = Path.GetPathRoot(fileLocation);
			// A relative fileLocation has the root "", and a null one gives null, so in both cases
			// the share name falls back to "DataShared" and the drive letter argument is empty.
			string value = pathRoot?.TrimEnd(Path.DirectorySeparatorChar).ToUpperInvariant();
			string str;
			// For a UNC location such as "\\server\share\x", the root "\\SERVER\SHARE" starts with
			// a backslash, so the share name becomes "\".
			if (!string.IsNullOrEmpty(value))
			{
				str = value.Substring(0, 1).ToLower();
			}
			else
			{
				str = "DataShared";
			}
			// Standard output is redirected so the script's text can be read back. UseShellExecute
			// must be false for redirection to be allowed.
			ProcessStartInfo startInfo = new ProcessStartInfo
			{
				FileName = "powershell",
				Arguments = "-ExecutionPolicy Bypass -File \"" + arguments + "\" -driveLetter \"" + value + "\" -shareName \"" + str + "\"",
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardOutput = true
			};
			Process process = new Process
			{
				StartInfo = startInfo
			};
			process.Start();
			// Output is read to the end before WaitForExit; waiting first could stall if the
			// script fills the output pipe buffer.
			string text = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			process.Dispose();
			Form form = new Form
			{
				Size = new Size(0, 0)
			};
			// The close callback runs on the UI thread through the current SynchronizationContext.
			// FromCurrentSynchronizationContext throws if the calling thread has none, so this
			// must be called from the form's thread.
			Task.Delay(TimeSpan.FromSeconds(2.0)).ContinueWith(delegate
			{
				form.Close();
			}, TaskScheduler.FromCurrentSynchronizationContext());
			// The message box is modal, so label1 and the cursor are updated only after the user
			// dismisses it.
			MessageBox.Show("PowerShell output: " + text, "PowerShell output", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			label1.Text = text;
			label1.Visible = true;
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Prefers a zip already present in fileLocation. If the script is there as well, it runs
		/// it directly. Otherwise it extracts the zip and then runs it. With no local zip, it
		/// downloads one and leaves the rest to Completed25.
		/// </summary>
		private void share_drive_Click(object sender, EventArgs e)
		{
			// WaitCursor is set here and reset to Default on every branch except a successful
			// start of the download.
			Cursor.Current = Cursors.WaitCursor;
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
			string text = fileLocation + "\\UpdateSharedDrive.zip";
			string text2 = fileLocation + "\\UpdateSharedDrive.zip";
			string str = fileLocation + "\\";
			// Only the zip's presence decides the branch, so a present but corrupt zip is never
			// downloaded again; opening it throws inside ExtractToDirectoryOverwrite.
			if (File.Exists(text))
			{
				// An existing script is run as is, and the zip is not extracted again.
				if (File.Exists(fileLocation + "\\UpdateSharedDrive.ps1"))
				{
					UpdateSharedDrive(fileLocation);
					Form form = new Form
					{
						Size = new Size(0, 0)
					};
					Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(delegate
					{
						form.Close();
					}, TaskScheduler.FromCurrentSynchronizationContext());
				}
				else
				{
					// Extraction overwrites files in fileLocation and must finish before the
					// script inside the zip can run.
					ExtractToDirectoryOverwrite(text2, str);
					UpdateSharedDrive(fileLocation);
					Form form2 = new Form
					{
						Size = new Size(0, 0)
					};
					Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(delegate
					{
						form2.Close();
					}, TaskScheduler.FromCurrentSynchronizationContext());
				}
			}
			else if (NetworkInterface.GetIsNetworkAvailable())
			{
				// On this branch the zip was just found missing, so this delete only takes effect
				// if the file appeared since that check.
				if (File.Exists(text2))
				{
					File.Delete(text2);
				}
				if (NetworkInterface.GetIsNetworkAvailable())
				{
					WebClient webClient = new WebClient();
					webClient.DownloadFileCompleted += Completed25;
					webClient.DownloadProgressChanged += ProgressChanged;
					downloadurl = "http://downloads.example/hms/utility/UpdateSharedDrive.zip";
					try
					{
						using (HttpWebResponse httpWebResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create("http://downloads.example/hms/utility/UpdateSharedDrive.zip")).GetResponse())
						{
							if (httpWebResponse.StatusCode == HttpStatusCode.OK)
							{
								// Returning here leaves the wait cursor set while the download
								// runs.
								webClient.DownloadFileAsync(new Uri("http://downloads.example/hms/utility/UpdateSharedDrive.zip"), text);
								return;
							}
							MessageBox.Show("Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode);
							label1.Text = "Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode;
							label1.Visible = true;
							label1.Font = new Font(label1.Font, FontStyle.Bold);
							label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
							Cursor.Current = Cursors.Default;
						}
					}
					catch (WebException ex)
					{
						MessageBox.Show("Error checking website status: " + ex.Message);
						label1.Text = "Error checking website status: " + ex.Message;
						label1.Visible = true;
						label1.Font = new Font(label1.Font, FontStyle.Bold);
						label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
						Cursor.Current = Cursors.Default;
					}
					return;
				}
				label1.Text = "This computer is not connected to the internet";
				label1.Visible = true;
				label1.Font = new Font(label1.Font, FontStyle.Bold);
				label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
				if (MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Retry)
				{
					// Retry calls this handler again, which checks the local zip once more before
					// trying the network.
					share_drive_Click(sender, e);
				}
				Cursor.Current = Cursors.Default;
			}
			else
			{
				label1.Text = "This computer is not connected to the internet";
				label1.Visible = true;
				label1.Font = new Font(label1.Font, FontStyle.Bold);
				label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
				if (MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Retry)
				{
					share_drive_Click(sender, e);
				}
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Handles the end of the MSI download. On success it stops MySQLDataBridge, runs the
		/// downloaded installer and waits for it, then reports completion. Otherwise it reports the
		/// error or the missing file.
		/// </summary>
		private void Completed30(object sender, AsyncCompletedEventArgs e)
		{
			string path = fileLocation + "\\OnlineDataSetup.msi";
			label1.Text = "Download Completed Waiting for Unzipping";
			label1.Visible = true;
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
			// A failed or cancelled download can leave a partial file, so e.Error is checked along
			// with the file's existence.
			if (e.Error == null && File.Exists(path))
			{
				KillAllProcesses("MySQLDataBridge");
				progressBar1.Visible = false;
				label1.Visible = false;
				// Only FileName is set, so starting the .msi relies on the shell's file
				// association rather than on running an executable directly.
				Process process = new Process
				{
					StartInfo = 
					{
						FileName = path
					},
					EnableRaisingEvents = true
				};
				label1.Text = "OnlineDataSetup: Update started....";
				label1.Visible = true;
				label1.Font = new Font(label1.Font, FontStyle.Bold);
				label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
				process.Start();
				// WaitForExit blocks this handler, and with it the UI thread, until the installer
				// closes. The text set just before may not be painted until then.
				process.WaitForExit();
				label1.Text = "EvriTix Tool: Update Completed";
				label1.Visible = true;
				label1.Font = new Font(label1.Font, FontStyle.Bold);
				label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
				return;
			}
			// e.Error is null here only when the file is missing, so the message tells that case
			// apart from a failed transfer.
			label1.Text = e.Error == null ? "Downloaded file not found." : "Download failed: " + e.Error.Message;
			label1.Visible = true;
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
		}

		/// <summary>
		/// Downloads OnlineDataSetup.msi into fileLocation. The local path must equal the one
		/// Completed30 checks, and the same file is deleted before the download.
		/// </summary>
		private void button14_Click(object sender, EventArgs e)
		{
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
			string path = fileLocation + "\\OnlineDataSetup.msi";
			string text = fileLocation + "\\OnlineDataSetup.msi";
			if (NetworkInterface.GetIsNetworkAvailable())
			{
				// MySQLDataBridge is stopped both here and again in Completed30, just before the
				// installer runs.
				KillAllProcesses("MySQLDataBridge");
				if (File.Exists(text))
				{
					File.Delete(text);
				}
				if (NetworkInterface.GetIsNetworkAvailable())
				{
					WebClient webClient = new WebClient();
					webClient.DownloadFileCompleted += Completed30;
					webClient.DownloadProgressChanged += ProgressChanged;
					downloadurl = "http://downloads.example/hms/utility/OnlineDataSetup.msi";
					try
					{
						using (HttpWebResponse httpWebResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create("http://downloads.example/hms/utility/OnlineDataSetup.msi")).GetResponse())
						{
							if (httpWebResponse.StatusCode == HttpStatusCode.OK)
							{
								// The async download writes straight to the .msi path, so the
								// installer runs only once Completed30 sees the finished file.
								webClient.DownloadFileAsync(new Uri("http://downloads.example/hms/utility/OnlineDataSetup.msi"), path);
							}
							else
							{
								MessageBox.Show("Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode);
								label1.Text = "Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode;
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
					DialogResult dialogResult = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
					label1.Text = "This computer is not connected to the internet";
					label1.Visible = true;
					label1.Font = new Font(label1.Font, FontStyle.Bold);
					label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
					if (dialogResult == DialogResult.Retry)
					{
						button14_Click(sender, e);
					}
				}
			}
			else
			{
				DialogResult dialogResult2 = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
				label1.Text = "This computer is not connected to the internet";
				label1.Visible = true;
				label1.Font = new Font(label1.Font, FontStyle.Bold);
				label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
				if (dialogResult2 == DialogResult.Retry)
				{
					button14_Click(sender, e);
				}
			}
		}

		/// <summary>
		/// After the MySQLDataBridge zip is downloaded into the application folder, it stops the
		/// running program, deletes the old exe and extracts the zip over the folder. It then
		/// starts the new exe without waiting for it.
		/// </summary>
		private void Completed31(object sender, AsyncCompletedEventArgs e)
		{
			// This handler works in Application.StartupPath, not fileLocation, which matches the
			// target used by button3_Click.
			string startupPath = Application.StartupPath;
			string path = Path.Combine(startupPath, "MySQLDataBridge.exe");
			string path2 = Path.Combine(startupPath, "MySQLDataBridge.zip");
			string directoryName = startupPath;
			Form form = new Form
			{
				Size = new Size(0, 0)
			};
			// The zero-size form is never shown; the continuation only closes it after half a
			// second on the UI thread.
			Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(delegate
			{
				form.Close();
			}, TaskScheduler.FromCurrentSynchronizationContext());
			label1.Text = "Download Completed Waiting for Unzipping";
			label1.Visible = true;
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
			if (e.Error == null && File.Exists(path2))
			{
				// The running copy is stopped before its exe is deleted, because a running
				// executable's file cannot be deleted.
				KillAllProcesses("MySQLDataBridge");
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				// The zip unpacks into the folder this application runs from, overwriting any
				// files with the same names there.
				ExtractToDirectoryOverwrite(path2, directoryName);
				progressBar1.Visible = false;
				label1.Visible = false;
				// Process.Start does not wait, so the label below updates while the started
				// program is still running.
				Process.Start(path);
				Form form2 = new Form
				{
					Size = new Size(0, 0)
				};
				Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(delegate
				{
					form2.Close();
				}, TaskScheduler.FromCurrentSynchronizationContext());
				label1.Text = "MySQLDataBridge: Process started....";
				label1.Visible = true;
				label1.Font = new Font(label1.Font, FontStyle.Bold);
				label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
				return;
			}
			// As in the other completion handlers, a null e.Error here means the transfer reported
			// success but the zip is missing.
			label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
			label1.Visible = true;
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
		}

		/// <summary>
		/// Downloads MySQLDataBridge.zip into the application's startup folder. Completed31 handles
		/// the result and looks for the zip at the same Path.Combine path.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
			string path = Path.Combine(Application.StartupPath, "MySQLDataBridge.zip");
			string text = Path.Combine(Application.StartupPath, "MySQLDataBridge.zip");
			if (NetworkInterface.GetIsNetworkAvailable())
			{
				// The old zip is removed only after the program is stopped. The exe itself is
				// replaced later by Completed31.
				KillAllProcesses("MySQLDataBridge");
				if (File.Exists(text))
				{
					File.Delete(text);
				}
				if (NetworkInterface.GetIsNetworkAvailable())
				{
					WebClient webClient = new WebClient();
					webClient.DownloadFileCompleted += Completed31;
					webClient.DownloadProgressChanged += ProgressChanged;
					downloadurl = "http://downloads.example/hms/utility/MySQLDataBridge.zip";
					try
					{
						using (HttpWebResponse httpWebResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create("http://downloads.example/hms/utility/MySQLDataBridge.zip")).GetResponse())
						{
							if (httpWebResponse.StatusCode == HttpStatusCode.OK)
							{
								webClient.DownloadFileAsync(new Uri("http://downloads.example/hms/utility/MySQLDataBridge.zip"), path);
							}
							else
							{
								MessageBox.Show("Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode);
								label1.Text = "Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode;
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
					DialogResult dialogResult = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
					label1.Text = "This computer is not connected to the internet";
					label1.Visible = true;
					label1.Font = new Font(label1.Font, FontStyle.Bold);
					label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
					if (dialogResult == DialogResult.Retry)
					{
						button3_Click(sender, e);
					}
				}
			}
			else
			{
				DialogResult dialogResult2 = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
				label1.Text = "This computer is not connected to the internet";
				label1.Visible = true;
				label1.Font = new Font(label1.Font, FontStyle.Bold);
				label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
				if (dialogResult2 == DialogResult.Retry)
				{
					button3_Click(sender, e);
				}
			}
		}

		/// <summary>
		/// Unpacks the POSDecryptionTool zip into fileLocation and starts the tool from there. This
		/// mirrors Completed31, but uses fileLocation instead of the startup folder.
		/// </summary>
		private void Completed32(object sender, AsyncCompletedEventArgs e)
		{
			string text = fileLocation + "\\POSDecryptionTool.exe";
			string text2 = fileLocation + "\\POSDecryptionTool.zip";
			string str = fileLocation + "\\";
			Form form = new Form
			{
				Size = new Size(0, 0)
			};
			Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(delegate
			{
				form.Close();
			}, TaskScheduler.FromCurrentSynchronizationContext());
			label1.Text = "Download Completed Waiting for Unzipping";
			label1.Visible = true;
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
			// Both conditions are required: the file alone could be a partial file left by a
			// failed transfer.
			if (e.Error == null && File.Exists(text2))
			{
				KillAllProcesses("POSDecryptionTool");
				if (File.Exists(text))
				{
					File.Delete(text);
				}
				// The trailing separator in str does not matter, because
				// ExtractToDirectoryOverwrite trims it and adds exactly one.
				ExtractToDirectoryOverwrite(text2, str);
				progressBar1.Visible = false;
				label1.Visible = false;
				// The exe path assumes the zip holds POSDecryptionTool.exe at its top level; if it
				// does not, Process.Start throws.
				Process.Start(text);
				Form form2 = new Form
				{
					Size = new Size(0, 0)
				};
				Task.Delay(TimeSpan.FromSeconds(0.5)).ContinueWith(delegate
				{
					form2.Close();
				}, TaskScheduler.FromCurrentSynchronizationContext());
				label1.Text = "POSDecryptionTool: Process started....";
				label1.Visible = true;
				label1.Font = new Font(label1.Font, FontStyle.Bold);
				label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
			}
			else
			{
				label1.Text = e.Error == null ? "Downloaded ZIP file not found." : "Download failed: " + e.Error.Message;
				label1.Visible = true;
				label1.Font = new Font(label1.Font, FontStyle.Bold);
				label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
			}
		}

		/// <summary>
		/// Downloads POSDecryptionTool.zip into fileLocation, using the same checks, kill and
		/// delete steps as the other download buttons.
		/// </summary>
		private void button4_Click(object sender, EventArgs e)
		{
			label1.Font = new Font(label1.Font, FontStyle.Bold);
			label1.Font = new Font(label1.Font.FontFamily, 8f, label1.Font.Style);
			string path = fileLocation + "\\POSDecryptionTool.zip";
			string text = fileLocation + "\\POSDecryptionTool.zip";
			if (NetworkInterface.GetIsNetworkAvailable())
			{
				KillAllProcesses("POSDecryptionTool");
				if (File.Exists(text))
				{
					File.Delete(text);
				}
				if (NetworkInterface.GetIsNetworkAvailable())
				{
					WebClient webClient = new WebClient();
					// Completed32 must be attached before DownloadFileAsync starts, so that a
					// completion is never raised with no handler.
					webClient.DownloadFileCompleted += Completed32;
					webClient.DownloadProgressChanged += ProgressChanged;
					downloadurl = "http://downloads.example/hms/utility/POSDecryptionTool.zip";
					try
					{
						using (HttpWebResponse httpWebResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create("http://downloads.example/hms/utility/POSDecryptionTool.zip")).GetResponse())
						{
							if (httpWebResponse.StatusCode == HttpStatusCode.OK)
							{
								webClient.DownloadFileAsync(new Uri("http://downloads.example/hms/utility/POSDecryptionTool.zip"), path);
							}
							else
							{
								MessageBox.Show("Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode);
								label1.Text = "Website is not working on this device. Status code: " + (int)httpWebResponse.StatusCode;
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
					DialogResult dialogResult = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
					label1.Text = "This computer is not connected to the internet";
					label1.Visible = true;
					label1.Font = new Font(label1.Font, FontStyle.Bold);
					label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
					if (dialogResult == DialogResult.Retry)
					{
						button4_Click(sender, e);
					}
				}
			}
			else
			{
				DialogResult dialogResult2 = MessageBox.Show("This computer is not connected to the internet", "Internet Status", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
				label1.Text = "This computer is not connected to the internet";
				label1.Visible = true;
				label1.Font = new Font(label1.Font, FontStyle.Bold);
				label1.Font = new Font(label1.Font.FontFamily, 12f, label1.Font.Style);
				if (dialogResult2 == DialogResult.Retry)
				{
					button4_Click(sender, e);
				}
			}
		}
	}
}
