/*
 * Drives Form1 end to end with xUnit. Each instance builds its own temp tree, points HOME, TEMP,
 * XDG_MUSIC_DIR and YD_LIBRARY into it, puts the stubs folder first on PATH and makes the server
 * stub on a free local port the Server setting. A WinForms timer closes every form not opened
 * through Open and counts it in boxes, so modal boxes never block and tests can assert how many
 * appeared. Download clicks a button on a link and records each distinct screen state until label1
 * reads Bereit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using AudioTube.Properties;
using Xunit;

namespace AudioTube.Tests
{
	public class FormTest : IDisposable
	{
		private static readonly string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";

		private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		private readonly string music;

		private readonly Process server;

		/// <summary>
		/// Ticks only while a message loop runs, in Wait's DoEvents or a modal box's own loop, so
		/// boxes shown inside Form1 still get closed.
		/// </summary>
		private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };

		private readonly List<Form> forms = new List<Form>();

		private int boxes;

		public FormTest()
		{
			this.music = Path.Combine(this.root, "home", "Music", "AudioTube");
			foreach (string folder in new[] { "etc", "temp", "library" })
			{
				Directory.CreateDirectory(Path.Combine(this.root, folder));
			}
			// Relative paths such as etc/yd.exe and library/ below resolve under root from here
			// on.
			Environment.CurrentDirectory = this.root;
			Environment.SetEnvironmentVariable("TEMP", Path.Combine(this.root, "temp"));
			Environment.SetEnvironmentVariable("HOME", Path.Combine(this.root, "home"));
			Environment.SetEnvironmentVariable("XDG_MUSIC_DIR", Path.Combine(this.root, "home", "Music"));
			Environment.SetEnvironmentVariable("YD_LIBRARY", Path.Combine(this.root, "library"));
			Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(bin + "../../../../stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
			// Port 0 makes the system pick a free port, which is read and then released for the
			// server to bind.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			this.server = Process.Start("mono", "\"" + bin + "server.exe\" " + port + " 1.6 \"" + bin + "yd.exe\"");
			Settings.Default["Server"] = "http://127.0.0.1:" + port;
			// Blocks until the server answers, so no form queries it before it listens.
			FormTest.Wait(() => FormTest.Answers(Settings.Default.Server));
			this.closer.Tick += (sender, e) =>
			{
				// ToList takes a snapshot before Close changes OpenForms.
				foreach (Form box in Application.OpenForms.Cast<Form>().Except(this.forms).ToList())
				{
					this.boxes++;
					box.Close();
				}
			};
			this.closer.Start();
		}

		public void Dispose()
		{
			this.closer.Dispose();
			this.forms.ForEach(form => form.Dispose());
			this.server.Kill();
			Environment.CurrentDirectory = bin;
			Directory.Delete(this.root, true);
		}

		private static bool Answers(string url)
		{
			try
			{
				new WebClient().DownloadString(url);
				return true;
			}
			catch (WebException)
			{
				return false;
			}
		}

		private static void Wait(Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done())
			{
				// Fails the test after one minute; DoEvents lets the form's handlers and the
				// closer run on this thread.
				Assert.True(watch.Elapsed < TimeSpan.FromMinutes(1), "timed out");
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		private static string Run(string program, string arguments)
		{
			Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
			// Reading all output before WaitForExit keeps a full pipe from stalling the child.
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output.Trim();
		}

		private void Video(string id, int seconds)
		{
			// Writes a sine tone as library/"<id> Artist - Song <id>.flac", the name the yd stub
			// looks up, giving the title "Artist - Song <id>".
			FormTest.Run("ffmpeg", "-v error -f lavfi -i sine=d=" + seconds + " -c:a flac \"library/" + id + " Artist - Song " + id + ".flac\"");
		}

		private Form1 Open()
		{
			Form1 form = new Form1();
			this.forms.Add(form);
			form.Show();
			return form;
		}

		private List<string> Download(string link, string button)
		{
			File.Copy(bin + "yd.exe", "etc/yd.exe");
			Form1 form = this.Open();
			form.Controls["textBox1"].Text = link;
			((Button)form.Controls[button]).PerformClick();
			Assert.False(form.Controls["button1"].Enabled || form.Controls["button2"].Enabled || form.Controls["textBox1"].Enabled);
			List<string> seen = new List<string>();
			FormTest.Wait(delegate
			{
				// A state reads, for example, Downloaden|Video 1 / 2|50|video000001; only changes
				// are kept.
				string state = string.Join("|", form.Controls["label1"].Text, form.Controls["label2"].Text, ((ProgressBar)form.Controls["progressBar1"]).Value, form.Controls["textBox1"].Text);
				if (seen.LastOrDefault() != state)
				{
					seen.Add(state);
				}
				return form.Controls["label1"].Text == "Bereit";
			});
			Assert.True(form.Controls["button1"].Enabled && form.Controls["button2"].Enabled && form.Controls["textBox1"].Enabled);
			return seen;
		}

		[Fact]
		public void StartDownloadsTheDownloaderOnlyWhenItDiffers()
		{
			this.Open();
			// The first start shows exactly one box, creates the music folder and fetches the
			// server's yd.exe.
			Assert.Equal(1, this.boxes);
			Assert.True(Directory.Exists(this.music));
			Assert.Equal(File.ReadAllBytes(bin + "yd.exe"), File.ReadAllBytes("etc/yd.exe"));
			// An old timestamp marks the file, so finding it unchanged after the second start
			// shows the file was not rewritten.
			File.SetLastWriteTime("etc/yd.exe", new DateTime(2020, 1, 1));
			this.Open();
			Assert.Equal(1, this.boxes);
			Assert.Equal(new DateTime(2020, 1, 1), File.GetLastWriteTime("etc/yd.exe"));
		}

		[Theory]
		[InlineData("button1", ".mp3")]
		[InlineData("button2", ".m4a")]
		public void DownloadsOneVideo(string button, string extension)
		{
			this.Video("video000001", 3);
			File.Copy("/bin/sleep", "temp/cmd");
			Process prompt = Process.Start(Path.GetFullPath("temp/cmd"), "60");
			this.Download("https://youtu.be/video000001", button);
			prompt.Kill();
			string file = Path.Combine(this.music, "Artist - Song video000001" + extension);
			// The saved file must carry the artist tag Artist taken from its title.
			Assert.Equal("Artist", FormTest.Run("ffprobe", "-v error -show_entries format_tags=artist -of default=nw=1:nk=1 \"" + file + "\""));
		}

		[Fact]
		public void PlaylistShowsProgress()
		{
			this.Video("video000001", 240);
			this.Video("video000002", 240);
			File.WriteAllLines("library/PLmix.txt", new[] { "Mix", "video000001", "video000002" });
			List<string> seen = this.Download("https://www.youtube.com/playlist?list=PLmix", "button2");
			Assert.Contains("Downloaden|Video 1 / 2|50|video000001", seen);
			Assert.Contains("Konvertieren|Video 2 / 2|90|video000002", seen);
		}

		[Fact]
		public void UnknownLinkLeavesNoFile()
		{
			this.Download("https://www.youtube.com/watch?v=unknown0001", "button1");
			// The stub fails on the unknown id, yet the form returns to Bereit and the music
			// folder stays empty.
			Assert.Empty(Directory.GetFiles(this.music));
		}

		[Fact]
		public void MenuShowsTheAboutBoxAndCloses()
		{
			File.Copy(bin + "yd.exe", "etc/yd.exe");
			Form1 form = this.Open();
			ToolStripItemCollection items = ((MenuStrip)form.Controls["menuStrip1"]).Items;
			// The about box counts as one closed box; Beenden must then dispose the form.
			items["überToolStripMenuItem"].PerformClick();
			Assert.Equal(1, this.boxes);
			items["beendenToolStripMenuItem"].PerformClick();
			Assert.True(form.IsDisposed);
		}
	}
}
