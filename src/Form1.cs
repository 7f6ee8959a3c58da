/*
 * Downloads audio from the link typed into the text box by running the bundled etc\yd.exe through
 * cmd, which redirects its console output into t.con in the temp folder. Each button handler
 * starts that process, stores its id in prozess, locks the input and starts both timers. Once a
 * second, timer1 reads the last log lines to set the progress bar, status labels and thumbnail,
 * and sets fortschritt to 100 when no process named yd remains. timerKontrolle keeps hiding the
 * cmd window and returns the form to idle once it sees that 100. On load the form asks the server
 * whether the program itself or yd.exe needs updating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AudioTube.Properties;

namespace AudioTube
{
	public partial class Form1 : Form
	{
		[DllImport("User32", EntryPoint = "ShowWindow")]
		private static extern int ShowWindow(int hwnd, int nCmdShow);
		/// <summary>
		/// Passed to ShowWindow to hide the window.
		/// </summary>
		private const int SW_HIDE = 0;

		/// <summary>
		/// Set to 0 when a download starts and to 100 by timer1 once no yd process is running;
		/// timerKontrolle resets the form only on exactly 100.
		/// </summary>
		public static int fortschritt;

		/// <summary>
		/// Set to 1 as soon as a playlist is seen, so later ticks keep using playlist parsing until
		/// the form resets it to 0.
		/// </summary>
		public static int playlist;

		/// <summary>
		/// Id of the cmd process started by the last button click; fensterausblenden hides only
		/// that process's window.
		/// </summary>
		public static int prozess;

		/// <summary>
		/// Matches by substring, so any process whose name contains name counts as open.
		/// </summary>
		public static bool IsProcessOpen(string name)
		{
			foreach (Process process in Process.GetProcesses())
			{
				// A process that exits during the enumeration throws InvalidOperationException
				// when its name is read, and is skipped.
				try
				{
					if (process.ProcessName.Contains(name))
					{
						return true;
					}
				}
				catch (InvalidOperationException)
				{
				}
			}
			return false;
		}

		/// <summary>
		/// Called both before and after the controls are switched and on every 10 ms tick, so a
		/// console window that shows up late still gets hidden.
		/// </summary>
		public static void fensterausblenden()
		{
			foreach (Process process in Process.GetProcesses())
			{
				try
				{
					if (process.ProcessName == "cmd" && process.Id == Form1.prozess)
					{
						Form1.ShowWindow(process.MainWindowHandle.ToInt32(), Form1.SW_HIDE);
					}
				}
				catch (InvalidOperationException)
				{
				}
			}
		}

		public Form1()
		{
			this.InitializeComponent();
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls12 | SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11);
			using (WebClient webClient = new WebClient())
			{
				// A reply of "1" means this client must be replaced: the update page opens in the
				// browser and the form closes.
				if (webClient.DownloadString(Settings.Default.Server + "/status?v=1.6") == "1")
				{
					Process.Start(Settings.Default.Server + "/update?v=1.6");
					base.Close();
				}
			}
			// The -o template in the button handlers writes into this Music\AudioTube folder.
			if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic) + "\\AudioTube"))
			{
				Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic) + "\\AudioTube");
			}
			string updateUrl;
			string path;
			string productVersion;
			// The ProductVersion of the installed yd.exe is sent to rcheck; "0" is sent when the
			// file is missing.
			if (File.Exists(Directory.GetCurrentDirectory() + "\\etc\\yd.exe"))
			{
				path = Directory.GetCurrentDirectory() + "\\etc\\yd.exe";
				productVersion = FileVersionInfo.GetVersionInfo(path).ProductVersion;
			}
			else
			{
				productVersion = "0";
			}
			using (WebClient webClient = new WebClient())
			{
				updateUrl = webClient.DownloadString(Settings.Default.Server + "/rcheck?version=" + Uri.EscapeDataString(productVersion));
			}
			// A reply containing "http" is used as the download address of a newer yd.exe, which
			// overwrites etc\yd.exe; any other reply leaves the file as it is.
			if (updateUrl.Contains("http"))
			{
				MessageBox.Show("Aktualisierung. Bitte warten...");
				using (WebClient webClient = new WebClient())
				{
					webClient.DownloadFile(updateUrl, Directory.GetCurrentDirectory() + "\\etc\\yd.exe");
				}
			}
		}

		private void überToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("AudioTube 1.6\r\n\r\nMit AudioTube kannst du Videos und Playlisten von YouTube einfach im MP3-Format herunterladen. Beachte dabei, dass wir in keinerlei Verbindung zu YouTube stehen.\r\n\r\nwww.download-helper.example", "Über");
		}

		private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void hilfeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start(Settings.Default.Server + "/hilfe");
		}

		private void button1_Click(object sender, EventArgs e)
		{
			this.label1.Text = "Laden";
			Form1.fortschritt = 0;
			// Quotes are stripped so the link stays a single quoted argument; cmd redirects the
			// output into t.con, the file timer1 reads.
			string arguments = "--ignore-errors --extract-audio --audio-format mp3 --add-metadata --metadata-from-title \"%(artist)s - %(title)s\" -o \"~/Music/AudioTube/%(title)s.%(ext)s\" \"" + this.textBox1.Text.Replace("\"", string.Empty) + "\" > %temp%/t.con";
			Process process = new Process();
			process.StartInfo = new ProcessStartInfo("cmd", "/C etc\\yd.exe " + arguments);
			process.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.CreateNoWindow = true;
			process.Start();
			Form1.prozess = process.Id;
			// Only the local Process handle is released; the cmd process keeps running.
			process.Dispose();
			Form1.fensterausblenden();
			this.button1.Enabled = false;
			this.button2.Enabled = false;
			this.textBox1.Enabled = false;
			this.timer1.Enabled = true;
			this.timerKontrolle.Enabled = true;
			this.progressBar1.Visible = true;
			Form1.fensterausblenden();
		}

		/// <summary>
		/// Runs every 10 ms while a download is active.
		/// </summary>
		private void timerKontrolle_Tick(object sender, EventArgs e)
		{
			Form1.fensterausblenden();
			if (Form1.fortschritt != 100)
			{
				return;
			}
			Form1.playlist = 0;
			this.progressBar1.Value = 0;
			this.textBox1.Text = "YouTube Link (Video/Playlist)";
			this.label1.Text = "Bereit";
			this.label2.Text = "";
			this.button1.Enabled = true;
			this.button2.Enabled = true;
			this.textBox1.Enabled = true;
			this.timer1.Enabled = false;
			this.timerKontrolle.Enabled = false;
			this.pictureBox2.Image = Resources.film;
		}

		private void wwwaudiotubeorgToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start(Settings.Default.Server + "/spenden");
		}

		private void startseiteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start(Settings.Default.Server + "/?v=1.6");
		}

		private void textBox1_TextChanged(object sender, EventArgs e)
		{
		}

		private void textBox1_MouseClick(object sender, MouseEventArgs e)
		{
			if (this.textBox1.Text == "YouTube Link (Video/Playlist)")
			{
				this.textBox1.Text = "";
			}
		}

		/// <summary>
		/// The right-to-left multiline match yields lines from the end, and inserting each at index
		/// 0 restores their original order; "a\nb\nc" with count 2 gives ["b","c"].
		/// </summary>
		private static List<string> TakeLastLines(string text, int count)
		{
			List<string> list = new List<string>();
			for (Match match = Regex.Match(text, "^.*$", RegexOptions.RightToLeft | RegexOptions.Multiline); match.Success; match = match.NextMatch())
			{
				if (list.Count >= count)
				{
					break;
				}
				list.Insert(0, match.Value);
			}
			return list;
		}

		/// <summary>
		/// For "video 3 of 12, x" with start "video " and end " of", startIndex is 6 and the result
		/// is "3"; an empty or missing end returns everything after start.
		/// </summary>
		public static string betweenStrings(string text, string start, string end)
		{
			int startIndex = text.IndexOf(start) + start.Length;
			int endIndex = text.IndexOf(end, startIndex);
			if (end == "" || endIndex < 0)
			{
				return text.Substring(startIndex);
			}
			return text.Substring(startIndex, endIndex - startIndex);
		}

		/// <summary>
		/// Runs once a second; the body below runs for each process named yd, and running stays
		/// false when none is found.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			bool running = false;
			foreach (Process process in Process.GetProcesses())
			{
				try
				{
					if (process.ProcessName != "yd")
					{
						continue;
					}
				}
				catch (InvalidOperationException)
				{
					continue;
				}
				running = true;
				// FileShare.ReadWrite allows reading while cmd still has the file open for
				// writing.
				FileStream fileStream = new FileStream(Environment.GetEnvironmentVariable("TEMP") + "\\t.con", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				StreamReader streamReader = new StreamReader(fileStream);
				string output = streamReader.ReadToEnd();
				fileStream.Close();
				streamReader.Close();
				// The last five lines are joined with ", ", so a comma marks the end of a line for
				// betweenStrings.
				string lastLines = string.Join(", ", Form1.TakeLastLines(output, 5));
				if (Form1.playlist == 1 || output.Contains("[youtube:playlist]"))
				{
					Form1.playlist = 1;
					if (lastLines.Contains("[download] Downloading video "))
					{
						// For "Downloading video 3 of 12," the label reads "Video 3 / 12" and the
						// bar shows 3*100/12 = 25; at 12 of 12 the bar is held at 90 rather than
						// 100.
						this.label2.Text = "Video " + Form1.betweenStrings(lastLines, "[download] Downloading video ", ",").Replace("of", "/");
						string video = Form1.betweenStrings(lastLines, "[download] Downloading video ", " of");
						int current = Convert.ToInt32(video);
						int count = Convert.ToInt32(Form1.betweenStrings(lastLines, "[download] Downloading video " + video + " of ", ","));
						int percent = current * 100 / count;
						if (percent == 100)
						{
							percent = 90;
						}
						this.progressBar1.Value = percent;
					}
				}
				else if (lastLines.Contains("[download]"))
				{
					// For a single video the bar only jumps to fixed steps: 50 while downloading,
					// 90 while converting.
					this.progressBar1.Value = 50;
				}
				else if (lastLines.Contains("[ffmpeg]"))
				{
					this.progressBar1.Value = 90;
				}
				if (lastLines.Contains("[download]"))
				{
					this.label1.Text = "Downloaden";
				}
				if (lastLines.Contains("[ffmpeg]"))
				{
					this.label1.Text = "Konvertieren";
				}
				// The text between "[youtube] " and the next ":" is taken as the video id; it is
				// shown in the text box and used to load the thumbnail image.
				if (lastLines.Contains("[youtube] "))
				{
					this.textBox1.Text = Form1.betweenStrings(lastLines, "[youtube] ", ":");
					this.pictureBox2.ImageLocation = "https://img.youtube.com/vi/" + Form1.betweenStrings(lastLines, "[youtube] ", ":") + "/hqdefault.jpg";
				}
			}
			// No yd process is left, which signals timerKontrolle to reset the form.
			if (!running)
			{
				Form1.fortschritt = 100;
			}
		}

		private void infoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start(Settings.Default.Server + "/?info&v=1.6");
		}

		private void ordnerÖffnenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic) + "/AudioTube");
		}

		private void button2_Click(object sender, EventArgs e)
		{
			this.label1.Text = "Laden";
			Form1.fortschritt = 0;
			// Same flow as the MP3 button, but it asks for format 140 instead of extracting and
			// converting the audio to mp3.
			string arguments = "--ignore-errors -f 140 --add-metadata --metadata-from-title \"%(artist)s - %(title)s\" -o \"~/Music/AudioTube/%(title)s.%(ext)s\" \"" + this.textBox1.Text.Replace("\"", string.Empty) + "\" > %temp%/t.con";
			Process process = new Process();
			process.StartInfo = new ProcessStartInfo("cmd", "/C etc\\yd.exe " + arguments);
			process.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.CreateNoWindow = true;
			process.Start();
			Form1.prozess = process.Id;
			process.Dispose();
			Form1.fensterausblenden();
			this.button1.Enabled = false;
			this.button2.Enabled = false;
			this.textBox1.Enabled = false;
			this.timer1.Enabled = true;
			this.timerKontrolle.Enabled = true;
			this.progressBar1.Visible = true;
			Form1.fensterausblenden();
		}

		private void Form1_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			MessageBox.Show("AudioTube 1.6\r\n\r\nMit AudioTube können Videos und Playlisten von YouTube einfach im MP3-Format heruntergeladen werden. Bitte beachten Sie, dass wir in keinerlei Verbindung zu YouTube stehen.\r\n\r\nwww.download-helper.example", "Über");
		}
	}
}
