/*
 * Checks the language manager's text conversions in English and Italian, including codes,
 * versions, errors, dates and event descriptions. InitLanguageResources can be called again on the
 * same instance to switch language.
 */
using System;
using Xunit;

namespace DataLoggerREF601R2.Tests
{
	public class LangManagerTests
	{
		[Fact]
		public void UnknownCodesVersionsAndErrorsAsTheMainWindowShowsThem()
		{
			LangManager l = new LangManager();
			l.InitLanguageResources("en");

			// A code with no entry is shown as the number followed by a question mark.
			Assert.Equal("7?", l.CorrenteNominaleString(7));
			Assert.Equal("1250", l.CorrenteNominaleString(3));
			Assert.Equal("5?", l.FrequenzaString(5));
			// The version word is split into its high and low bytes, each shown as two digits:
			// 0x0103 gives 01.03.
			Assert.Equal("01.03", l.VerSWBaseString(0x0103));
			// The error code appears in hexadecimal, so 26 is shown as [1A].
			Assert.Contains("[1A]", l.MsgErrCommunication(26));
		}

		[Fact]
		public void ItalianAndEnglishTextsLoadFromTheResources()
		{
			LangManager l = new LangManager();
			l.InitLanguageResources("it");
			Assert.Equal("Richiesta di conferma", l.CaptionDomanda());
			Assert.Equal("Interna", l.TerraString(0));
			Assert.StartsWith("File CSV (*.csv)|*.csv|", l.FiltroEsportazioneFile());

			l.InitLanguageResources("en");
			Assert.Equal("Confirmation request", l.CaptionDomanda());
			Assert.Equal("External", l.TerraString(1));
			Assert.StartsWith("CSV file (*.csv)|*.csv|", l.FiltroEsportazioneFile());
		}

		[Fact]
		public void DateTimeAndEventDescriptionInBothLanguages()
		{
			LangManager l = new LangManager();
			// The value is boxed as ValueType, so null can stand for a missing date.
			ValueType dt = new DateTime(2025, 3, 4, 15, 6, 7, 42);

			l.InitLanguageResources("it");
			// Italian uses day/month/year and a 24-hour clock. The event time adds the
			// milliseconds as three digits.
			Assert.Equal("04/03/2025", l.DataString(dt));
			Assert.Equal("15:06:07", l.OraString(dt));
			Assert.Equal("15:06:07.042", l.EventoOraString(dt));
			Assert.Equal("Scatto protezione (1)", l.EventoDescrizioneString(5, 1));
			Assert.Equal("Apertura interruttore", l.EventoDescrizioneString(7, 0));

			l.InitLanguageResources("en");
			// English uses month/day/year without leading zeros and a 12-hour clock with AM or PM.
			Assert.Equal("3/4/2025", l.DataString(dt));
			Assert.Equal("3:06:07.042 PM", l.EventoOraString(dt));
			Assert.Equal("Protection trip (1)", l.EventoDescrizioneString(5, 1));
			// The unknown type 30 is shown as 30? with the subtype in brackets. Type 0, a null
			// date and an unset event all give an empty text.
			Assert.Equal("30? (2)", l.EventoDescrizioneString(30, 2));
			Assert.Equal("", l.EventoDescrizioneString(0, 0));
			Assert.Equal("", l.DataString(null));
			Assert.Equal("", l.EventoOraString(new RefEvent().GetDateTime()));
		}
	}
}
