// Stand-in for the program's website and update server, on 127.0.0.1. Arguments: port, the program version it
// offers, the path of the downloader file it hands out. Any other page (update, hilfe, spenden, ads) is a plain page.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;

namespace Server
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			string prefix = "http://127.0.0.1:" + args[0];
			string file = "/" + Path.GetFileName(args[2]);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix + "/");
			listener.Start();
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string path = context.Request.Url.AbsolutePath;
				string answer = "<html><body><h1>" + WebUtility.HtmlEncode(path) + "</h1></body></html>";
				if (path == "/status")
				{
					answer = Version.TryParse(context.Request.QueryString["v"], out Version version) && version < new Version(args[1]) ? "1" : "0";
				}
				else if (path == "/rcheck")
				{
					answer = context.Request.QueryString["version"] != FileVersionInfo.GetVersionInfo(args[2]).ProductVersion ? prefix + file : "0";
				}
				byte[] body = path == file ? File.ReadAllBytes(args[2]) : Encoding.UTF8.GetBytes(answer);
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}
	}
}
