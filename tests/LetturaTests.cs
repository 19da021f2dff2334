/*
 * Runs the reading dialog and the main window's exports against a relay built from a register
 * image. Leggi fills a RefData buffer through the modal reading dialog. The checks cover the
 * decoded general data, the clock, the event slots, the clock write, CSV content, and what export
 * does when its file cannot be written.
 */
using System;
using System.IO;
using Xunit;

namespace DataLoggerREF601R2.Tests
{
	public class LetturaTests
	{
		// General data, the relay clock 2025-03-04 05:06:07.089 and events in slots 0, 1 and 3.
		static readonly string Immagine = Relay.Image(
			0x0000, 2, 0x0001, 3, 0x0002, 0, 0x0003, 1, 0x0004, 0x0102, 0x0005, 0x0304,
			0x0010, 2025, 0x0011, 3, 0x0012, 4, 0x0013, 5, 0x0014, 6, 0x0015, 7, 0x0016, 89,
			0x0100, 5, 0x0101, 1, 0x0102, 2025, 0x0103, 3, 0x0104, 4, 0x0105, 5, 0x0106, 0, 0x0107, 0, 0x0108, 42,
			0x0110, 7, 0x0112, 2025, 0x0113, 3, 0x0114, 3, 0x0115, 23, 0x0116, 59, 0x0117, 58,
			0x0130, 8, 0x0132, 2025, 0x0133, 3, 0x0134, 1, 0x0135, 12);

		/// <summary>
		/// The dialog gets its interface, language and buffer before ShowDialog. It closes itself
		/// when the read ends, so the buffer is complete when ShowDialog returns.
		/// </summary>
		static RefData Leggi(ModbusInterface mb)
		{
			LangManager lang = new LangManager();
			lang.InitLanguageResources("en");
			RefData data = new RefData();
			using (LetturaDatiForm f = new LetturaDatiForm())
			{
				f.SetCommunication(mb);
				f.SetLanguageManager(lang);
				f.SetDataBuffer(data);
				f.ShowDialog();
			}
			return data;
		}

		[Fact]
		public void ReadGivesGeneralDataClockAndEvents()
		{
			using (new Relay(1, Immagine))
			{
				RefData d = Leggi(Relay.Link(1));

				Assert.True(d.Valid_Prop);
				Assert.Equal(0, d.Error);
				RefGen g = d.Generali;
				Assert.Equal(new[] { 2, 3, 0, 1, 0x0102, 0x0304 }, new[] { g.Modello, g.CorrenteNominale, g.Terra, g.Frequenza, g.VerSWBase, g.VerSWComm });
				Assert.Equal(new DateTime(2025, 3, 4, 5, 6, 7, 89), g.GetDateTime());
				// Slot 0's words give 2025-03-04 05:00:00 plus 42 ms, with type 5 and subtype 1.
				Assert.Equal(new DateTime(2025, 3, 4, 5, 0, 0, 42), d.Eventi[0].GetDateTime());
				Assert.Equal(new[] { 5, 1 }, new[] { d.Eventi[0].Type, d.Eventi[0].SubType });
				Assert.Equal(8, d.Eventi[3].Type);
				// Slot 2 was never written, so it has no date, and NumEventi counts only the three
				// filled slots.
				Assert.Null(d.Eventi[2].GetDateTime());
				Assert.Equal(3, d.NumEventi);
			}
		}

		[Fact]
		public void ReadWithNoRelayAnsweringFails()
		{
			// The relay answers only as station 2, so reading station 1 ends with an error code,
			// an invalid buffer and no events.
			using (new Relay(2, Immagine))
			{
				RefData d = Leggi(Relay.Link(1));

				Assert.False(d.Valid_Prop);
				Assert.NotEqual(0, d.Error);
				Assert.Equal(0, d.NumEventi);
			}
		}

		[Fact]
		public void SetDateThenReadGivesTheNewClock()
		{
			using (Relay relay = new Relay(1, Immagine))
			{
				ModbusInterface mb = Relay.Link(1);
				int err = 0;

				Assert.True(mb.IModbusSetDate(31, 12, 2026, 23, 58, 59, ref err));

				Assert.Equal(new DateTime(2026, 12, 31, 23, 58, 59), Leggi(mb).Generali.GetDateTime());
				// The write starts at the clock address 0x0010 with year, month, day, hour,
				// minute, second and 0 milliseconds.
				Assert.Contains("write 0x0010: 2026 12 31 23 58 59 0", relay.Output);
			}
		}

		[Fact]
		public void CsvExportHoldsGeneralDataAndEventsUpToTheFirstEmptySlot()
		{
			string file = Path.GetTempFileName();
			Relay.NewSettingsFolder();
			using (new Relay(1, Immagine))
			using (MainForm main = new MainForm())
			{
				main.Show();
				Relay.Call(main, "LeggiDalDispositivo");
				Relay.Call(main, "EsportaSuCSV", file, DateTime.Now);
				// Turning off the exit confirmation lets Close end the window without a prompt.
				typeof(MainForm).GetField("AskConfirmExit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(main, false);
				main.Close();
			}

			string[] lines = File.ReadAllLines(file);
			Assert.Equal("Model,CEI 0-16", lines[3]);
			Assert.Equal("Rated current [A],1250", lines[5]);
			Assert.Equal("Device date,3/4/2025", lines[9]);
			Assert.Equal("No.,Date,Time,Description", lines[12]);
			Assert.Equal("1,3/4/2025,5:00:00.042 AM,Protection trip (1)", lines[13]);
			// Slot 1 has no subtype word, so subtype 0 gives the plain text, and 23:59:58 on 3
			// March prints as 11:59:58.000 PM. Export stops at the empty slot 2, so slot 3 never
			// appears and the file has 15 lines.
			Assert.Equal("2,3/3/2025,11:59:58.000 PM,Breaker open", lines[14]);
			Assert.Equal(15, lines.Length);
		}

		[Fact]
		public void ExportThatCannotWriteItsFileIsShownAndLeavesNothingToPrint()
		{
			// The folder named by the new GUID is never created, so neither export can open its
			// file.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "report");
			Relay.NewSettingsFolder();
			using (MainForm main = new MainForm())
			{
				main.Show();
				string warning = Relay.Field<LangManager>(main, "pLangMan").CaptionWarning();

				Assert.Equal(warning, Relay.Message(() => Relay.Call(main, "EsportaSuCSV", file + ".csv", DateTime.Now)));
				Assert.Equal(warning, Relay.Message(() => Relay.Call(main, "EsportaSuHTML", file + ".html", DateTime.Now)));
				// A failed export records no file name, so there is nothing for printing to use.
				Assert.Null(Relay.Field<string>(main, "LastExportFileName"));
				typeof(MainForm).GetField("AskConfirmExit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(main, false);
				main.Close();
			}
		}
	}
}
