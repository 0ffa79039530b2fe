/*
 * Tests Settings and Program.Main against the application's real exe configuration file. Prepare
 * rewrites its appSettings at the start of each case, and Stored reopens the file to read what the
 * code under test saved.
 */
namespace SWSClient.Tests
{
	using System;
	using System.Configuration;
	using System.IO;
	using Xunit;

	public class SettingsTests
	{
		//Replaces the appSettings of the config that Settings opens with the given key, value pairs
		private static void Prepare(params string[] pairs)
		{
			var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			// Clearing first keeps keys left by an earlier test out of this one.
			config.AppSettings.Settings.Clear();
			// Arguments alternate key then value, so an odd count fails at pairs[i + 1].
			for (int i = 0; i < pairs.Length; i += 2)
				config.AppSettings.Settings.Add(pairs[i], pairs[i + 1]);
			config.Save(ConfigurationSaveMode.Full);
		}

		private static KeyValueConfigurationCollection Stored()
		{
			// Reopening on every call reads the file as last saved.
			return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
		}

		[Fact]
		public void StartPrintsSettingsAndAddsMissingKeys()
		{
			Prepare("Url", "http://localhost/sws", "FileNameType", "2");
			var output = new StringWriter();
			Console.SetOut(output);
			Program.Main();

			Assert.Contains("Url=http://localhost/sws" + Environment.NewLine, output.ToString());
			// The stored value 2 is printed by its enum name, Auto.
			Assert.Contains("FileNameType=Auto" + Environment.NewLine, output.ToString());
			// Main has added the missing keys, and UFileSize is stored empty.
			Assert.Equal(24, Stored().Count);
			Assert.Equal("", Stored()["UFileSize"].Value);

			// With FileNameType absent, constructing Settings yields Fixed and writes "0".
			Prepare("Url", "u");
			Assert.Equal(Settings.EFileNameType.Fixed, new Settings().FileNameType);
			Assert.Equal("0", Stored()["FileNameType"].Value);
		}

		[Fact]
		public void SaveWritesChangedValues()
		{
			// The leading space still parses, and Save writes back the trimmed "1".
			Prepare("FileNameType", " 1");
			var settings = new Settings();
			settings.Save();
			Assert.Equal("1", Stored()["FileNameType"].Value);

			settings.Url = "http://localhost/new";
			settings.FileNameType = Settings.EFileNameType.Auto;
			settings.Save();
			var reread = new Settings();
			Assert.Equal("http://localhost/new", reread.Url);
			Assert.Equal(Settings.EFileNameType.Auto, reread.FileNameType);
		}

		[Fact]
		public void NonIntegerFileNameTypeThrows()
		{
			Prepare("FileNameType", "x");
			Assert.Throws<FormatException>(() => new Settings());
		}
	}
}
