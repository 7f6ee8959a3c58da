/*
 * Checks that Form1.betweenStrings returns the text after a start marker up to the next end
 * marker, or to the string's end when the end marker is empty.
 */
using AudioTube;
using Xunit;

namespace AudioTube.Tests
{
	public class BetweenStringsTest
	{
		[Fact]
		public void ReadsTheDownloaderProgress()
		{
			string text = "[download] Downloading playlist: Mix, [download] Downloading video 1 of 3, [youtube] abc: Downloading webpage";
			Assert.Equal("1 of 3", Form1.betweenStrings(text, "[download] Downloading video ", ","));
			Assert.Equal("3", Form1.betweenStrings(text, "[download] Downloading video 1 of ", ","));
			Assert.Equal("abc: Downloading webpage", Form1.betweenStrings(text, "[youtube] ", ""));
			// With no comma after the start marker, the result runs to the string's end.
			Assert.Equal("2", Form1.betweenStrings("[youtube] abc: Downloading webpage, [download] Downloading video 2 of 2", "[download] Downloading video 2 of ", ","));
		}
	}
}
