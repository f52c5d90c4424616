/*
 * Drives the Browse scene in a copied folder. It checks the header rows, that dot-named entries
 * stay hidden, that clicking a folder enters it, and what a first and a second click on a file
 * draw.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class FileBrowserTests
{
	[Fact]
	public void ListsVisibleEntriesEntersAFolderAndSelectsAFile()
	{
		Play.Folder();
		Directory.CreateDirectory("sub");
		File.WriteAllText("sub/b.txt", "");
		File.WriteAllText(".hidden", "");
		Play.Load("Browse");
		string folder = Directory.GetCurrentDirectory();
		Assert.StartsWith("label (0, 0, 1024, 20) \"Files\"", Engine.Screen()[0]);
		Assert.StartsWith("button (0, 20, 483, 20) \"" + Path.GetFileName(folder) + "\"", Engine.Screen()[1]);
		Assert.NotNull(Play.Drawn("config.csv"));
		Assert.DoesNotContain(Engine.Screen(), line => line.Contains(".hidden"));
		Play.Click("sub");
		// After entering sub, the listing comes from that folder, so the screen shrinks to four
		// lines.
		Assert.Equal(4, Engine.Screen().Count);
		Play.Click("b.txt");
		Assert.NotNull(Play.Drawn(Path.Combine(folder, "sub", "b.txt")));
		// The second click on the same file draws sub as the current folder button again, with its
		// full path.
		Play.Click("b.txt");
		Assert.StartsWith("button (0, 20, 483, 20) \"sub\"", Engine.Screen()[1]);
		Assert.NotNull(Play.Drawn(Path.Combine(folder, "sub")));
	}
}
