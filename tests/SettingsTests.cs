/*
 * Checks that written settings are read back unchanged and that a value that fails to parse keeps
 * the one before it.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataLoggerREF601R2.Tests
{
	public class SettingsTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test starts from a fresh settings
		/// file.
		/// </summary>
		readonly string file = Relay.NewSettingsFolder();

		[Fact]
		public void ScriviSettingsThenLoadSettingsGivesBackEveryKey()
		{
			DataLoggerSettings s = new DataLoggerSettings { ActiveLang = "it", ComPort = 3, Baud = 9600, Parita = 'O', Nodo = 7, rts = true, cts = true, Timeout = 1500, MinMsgTime = 20 };
			s.ScriviSettings();

			DataLoggerSettings l = new DataLoggerSettings();
			l.LoadSettings();

			Assert.Equal(new object[] { "it", 3, 9600, (int)'O', 7, true, true, 1500, 20 },
				new object[] { l.ActiveLang, l.ComPort, l.Baud, l.Parita, l.Nodo, l.rts, l.cts, l.Timeout, l.MinMsgTime });
			// Parity is stored by its name, not as the character.
			Assert.Contains("SerialParity=Odd", File.ReadAllLines(file));
		}

		[Fact]
		public void ValueThatDoesNotParseLeavesTheOneBefore()
		{
			File.WriteAllLines(file, new[] { "SerialBaud=fast", "SerialParity=Mark", "RTS=yes", "ModbusStation=5" });

			DataLoggerSettings l = new DataLoggerSettings();
			l.LoadSettings();

			// Baud, parity and RTS keep the values a new instance starts with (19200, 'E' and
			// false); only the valid station number 5 is applied.
			Assert.Equal(19200, l.Baud);
			Assert.Equal('E', l.Parita);
			Assert.False(l.rts);
			Assert.Equal(5, l.Nodo);
		}
	}
}
