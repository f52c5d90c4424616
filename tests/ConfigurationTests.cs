/*
 * Checks that Configuration reads a key,value file into typed getters, writes changes back in
 * order, and that Util converts string case into new arrays. Each test writes a temporary file and
 * builds a Configuration through Read, so the path is set before init reads it.
 */
using System.IO;
using Generic;
using Global;
using UnityEngine;
using Xunit;

public class ConfigurationTests
{
	/// <summary>
	/// Context.CONFIG_FILEPATH is static, so it must be set before init. A second Read of the same
	/// path, as in the save test, rereads what save wrote.
	/// </summary>
	private static Configuration Read(string path)
	{
		Context.CONFIG_FILEPATH = path;
		Configuration configuration = (Configuration)ScriptableObject.CreateInstance(typeof(Configuration));
		configuration.init(null);
		return configuration;
	}

	[Fact]
	public void ReadsEachTypedValueAndNullForAMissingKey()
	{
		string path = Path.GetTempFileName();
		// The title line holds two commas and comes back as "a,b", so only the first comma splits
		// key from value.
		File.WriteAllLines(path, new[] { "sfx,1", "music,0", "runtime," + 2.5f, "language,Italian", "title,a,b" });
		Configuration configuration = Read(path);
		Assert.Equal("a,b", configuration.getValue("title"));
		Assert.Equal(2.5f, configuration.getValueAsFloat("runtime"));
		Assert.True(configuration.getValueAsBool("sfx"));
		Assert.False(configuration.getValueAsBool("music"));
		Assert.Equal(SystemLanguage.Italian, configuration.getValueAsLanguage("language"));
		Assert.Null(configuration.getValue("missing"));
	}

	[Fact]
	public void SaveWritesEveryPairBackInItsOrder()
	{
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, new[] { "b,1", "a,2" });
		Configuration configuration = Read(path);
		configuration.setValue("a", "3");
		configuration.setValue("c", "4");
		configuration.save();
		// A changed key keeps its place and a new key is appended after the file's pairs.
		Assert.Equal(new[] { "b,1", "a,3", "c,4" }, File.ReadAllLines(path));
		Assert.Equal("3", Read(path).getValue("a"));
	}

	[Fact]
	public void UtilConvertsEachStringAndLeavesTheInput()
	{
		string[] words = { "Flat", "lAnd" };
		Assert.Equal(new[] { "FLAT", "LAND" }, Util.toUppercase(words));
		Assert.Equal(new[] { "flat", "land" }, Util.toLowercase(words));
		Assert.Equal(new[] { "Flat", "lAnd" }, words);
	}
}
