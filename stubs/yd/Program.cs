// Stand-in for the downloader (a youtube-dl build) and the video site it reads. The site is the folder named by
// YD_LIBRARY: a video is a media file "<id> <title>.<ext>", a playlist a file "<list-id>.txt" with its title on the
// first line and then a video id a line. It prints the downloader's lines and does the work with ffmpeg.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Yd
{
	internal static class Program
	{
		private static readonly Dictionary<string, string> options = new Dictionary<string, string>();

		private static readonly string library = Environment.GetEnvironmentVariable("YD_LIBRARY");

		private static int Main(string[] args)
		{
			string link = "";
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--audio-format" || args[i] == "-f" || args[i] == "--metadata-from-title" || args[i] == "-o")
				{
					Program.options[args[i]] = args[++i];
				}
				else if (args[i].StartsWith("-"))
				{
					Program.options[args[i]] = "";
				}
				else
				{
					link = args[i];
				}
			}
			Match list = Regex.Match(link, "[?&]list=([\\w-]+)");
			Match video = Regex.Match(link, "(?:[?&]v=|youtu\\.be/)([\\w-]+)");
			if (!list.Success)
			{
				return video.Success ? Program.Download(video.Groups[1].Value) : Program.Error("'" + link + "' is not a valid URL.");
			}
			string id = list.Groups[1].Value;
			Console.WriteLine("[youtube:playlist] " + id + ": Downloading webpage");
			string path = Path.Combine(Program.library, id + ".txt");
			if (!File.Exists(path))
			{
				return Program.Error(id + ": The playlist does not exist.");
			}
			string[] lines = File.ReadAllLines(path).Where(line => line.Trim() != "").ToArray();
			Console.WriteLine("[download] Downloading playlist: " + lines[0]);
			Console.WriteLine("[youtube:playlist] playlist " + lines[0] + ": Downloading " + (lines.Length - 1) + " videos");
			int result = 0;
			for (int i = 1; i < lines.Length; i++)
			{
				Console.WriteLine("[download] Downloading video " + i + " of " + (lines.Length - 1));
				result |= Program.Download(lines[i].Trim());
				if (result != 0 && !Program.options.ContainsKey("--ignore-errors"))
				{
					return result;
				}
			}
			Console.WriteLine("[download] Finished downloading playlist: " + lines[0]);
			return result;
		}

		private static int Error(string message)
		{
			Console.WriteLine("ERROR: " + message);
			return 1;
		}

		private static int Download(string id)
		{
			Console.WriteLine("[youtube] " + id + ": Downloading webpage");
			string source = Directory.GetFiles(Program.library, id + " *").FirstOrDefault(path => !path.EndsWith(".txt"));
			if (source == null)
			{
				return Program.Error(id + ": Video unavailable");
			}
			string title = Path.GetFileNameWithoutExtension(source).Substring(id.Length + 1);
			string format;
			// Only -f 140 is acted on here, converting to AAC m4a; any other format is ignored and
			// the source copied, whereas youtube-dl fetches the format asked for.
			bool aac = Program.options.TryGetValue("-f", out format) && format == "140";
			string file = Program.Template(title, aac ? "m4a" : Path.GetExtension(source).Substring(1));
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			Console.WriteLine("[download] Destination: " + file);
			if (aac)
			{
				Program.Ffmpeg("-i \"" + source + "\" -vn -c:a aac \"" + file + "\"");
			}
			else
			{
				File.Copy(source, file, true);
			}
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[download] 100% of {0:0.00}MiB", new FileInfo(file).Length / 1048576.0));
			if (Program.options.ContainsKey("--extract-audio"))
			{
				// Without --audio-format this stub writes mp3; youtube-dl's default is best.
				string audio = Path.ChangeExtension(file, Program.options.TryGetValue("--audio-format", out format) ? format : "mp3");
				Console.WriteLine("[ffmpeg] Destination: " + audio);
				Program.Ffmpeg("-i \"" + file + "\" -vn \"" + audio + "\"");
				Console.WriteLine("Deleting original file " + file + " (pass -k to keep)");
				// The file is deleted even when -k is passed, unlike youtube-dl, which keeps it
				// with -k.
				File.Delete(file);
				file = audio;
			}
			if (Program.options.ContainsKey("--add-metadata"))
			{
				Console.WriteLine("[ffmpeg] Adding metadata to '" + file + "'");
				string metadata = " -metadata \"title=" + title + "\"";
				string pattern;
				if (Program.options.TryGetValue("--metadata-from-title", out pattern))
				{
					Regex regex = new Regex("^" + Regex.Replace(Regex.Escape(pattern), "%\\\\\\((\\w+)\\\\\\)s", "(?<$1>.+)") + "$");
					Match match = regex.Match(title);
					foreach (string name in regex.GetGroupNames().Where(name => match.Success && !char.IsDigit(name[0])))
					{
						metadata += " -metadata \"" + name + "=" + match.Groups[name].Value + "\"";
					}
				}
				string temp = Path.ChangeExtension(file, ".temp" + Path.GetExtension(file));
				Program.Ffmpeg("-i \"" + file + "\" -c copy" + metadata + " \"" + temp + "\"");
				File.Delete(file);
				File.Move(temp, file);
			}
			return 0;
		}

		private static string Template(string title, string ext)
		{
			// Only %(title)s and %(ext)s are filled here; youtube-dl's template knows many more
			// fields, such as %(id)s.
			string file = Program.options.ContainsKey("-o") ? Program.options["-o"] : "%(title)s.%(ext)s";
			file = file.Replace("%(title)s", title).Replace("%(ext)s", ext);
			return file.StartsWith("~") ? Environment.GetEnvironmentVariable("HOME") + file.Substring(1) : file;
		}

		private static void Ffmpeg(string arguments)
		{
			Process process = Process.Start(new ProcessStartInfo("ffmpeg", "-nostdin -v error -y " + arguments) { UseShellExecute = false });
			process.WaitForExit();
		}
	}
}
