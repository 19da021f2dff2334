/*
 * Drives the communication and configuration dialogs without a user, calling their private
 * handlers and reading their private controls through Relay helpers. Each dialog gets its
 * interface and language manager before Show. Only OK writes the edited values back; Test and
 * refused input leave the interface as it was.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace DataLoggerREF601R2.Tests
{
	public class DialogTests
	{
		[Fact]
		public void CommunicationTestShowsTheResultAndOkHandsTheSettingsOn()
		{
			LangManager lang = new LangManager();
			lang.InitLanguageResources("en");
			// The relay answers as station 1 and Link(1) gives an interface aimed at it, so the
			// first Test succeeds.
			using (new Relay(1, Relay.Image(0x0000, 1)))
			{
				ModbusInterface mb = Relay.Link(1);
				using (CommunicationForm f = new CommunicationForm())
				{
					f.SetCommunication(mb);
					f.SetLanguageManager(lang);
					f.Show();
					Label result = Relay.Field<Label>(f, "m_TestResult");

					Relay.Call(f, "Test_Click", null, EventArgs.Empty);
					Assert.Equal(lang.MsgOkCommunication(), result.Text);

					// No relay answers as station 2, so Test fails with a nonzero code. Test uses
					// the form's values without storing them, so ValNodo is still 1.
					Relay.Field<NumericUpDown>(f, "m_NodoModbus").Value = 2;
					Relay.Call(f, "Test_Click", null, EventArgs.Empty);
					Assert.StartsWith("Communication NOT established", result.Text);
					Assert.NotEqual(lang.MsgErrCommunication(0), result.Text);
					Assert.Equal(1, mb.ValNodo);

					Relay.Field<ComboBox>(f, "m_SelCOM").SelectedItem = "COM3";
					Relay.Field<ComboBox>(f, "m_selBaud").Text = "9600";
					Relay.Field<ComboBox>(f, "m_SelParity").SelectedItem = "Odd";
					Relay.Field<CheckBox>(f, "m_RTS").Checked = true;
					// OK maps the control texts onto the interface: COM3 becomes port 3 and Odd
					// becomes the character 'O'. The CTS box was left unchecked, so CTS stays
					// false.
					Relay.Call(f, "mb_ok_Click", null, EventArgs.Empty);
				}
				Assert.Equal(new object[] { 3, 9600, (int)'O', 2, true, false }, new object[] { mb.ValComPort, mb.ValBaud, mb.ValParity, mb.ValNodo, mb.ValRts, mb.ValCts });

				// A new form shows the stored values again, so SetCommunication loads its controls
				// from the interface.
				using (CommunicationForm f = new CommunicationForm())
				{
					f.SetCommunication(mb);
					f.SetLanguageManager(lang);
					f.Show();
					Assert.Equal("COM3", Relay.Field<ComboBox>(f, "m_SelCOM").SelectedItem);
					Assert.Equal("9600", Relay.Field<ComboBox>(f, "m_selBaud").Text);
					Assert.Equal("Odd", Relay.Field<ComboBox>(f, "m_SelParity").SelectedItem);
					Assert.Equal(2, Relay.Field<NumericUpDown>(f, "m_NodoModbus").Value);
					Assert.True(Relay.Field<CheckBox>(f, "m_RTS").Checked);
				}
			}
		}

		[Fact]
		public void BaudRateThatIsNotANumberIsShownAndOkDoesNotEndWithOkNorApplyIt()
		{
			LangManager lang = new LangManager();
			lang.InitLanguageResources("en");
			ModbusInterface mb = new ModbusInterface();
			mb.ValNodo = 1;
			int baud = mb.ValBaud;
			using (CommunicationForm f = new CommunicationForm())
			{
				f.SetCommunication(mb);
				f.SetLanguageManager(lang);
				f.Show();
				// A baud text that is not a number must be refused by both buttons.
				Relay.Field<ComboBox>(f, "m_selBaud").Text = "fast";

				Assert.Equal(lang.CaptionWarning(), Relay.Message(() => Relay.Call(f, "Test_Click", null, EventArgs.Empty)));
				// PerformClick goes through the button itself, so a DialogResult set on the button
				// would close the form; None shows that it did not.
				Assert.Equal(lang.CaptionWarning(), Relay.Message(() => Relay.Field<Button>(f, "mb_ok").PerformClick()));
				Assert.Equal(DialogResult.None, f.DialogResult);
			}
			Assert.Equal(baud, mb.ValBaud);
		}

		[Fact]
		public void ConfigurationOkWithTheOtherLanguageSwitchesTheMessages()
		{
			LangManager lang = new LangManager();
			lang.InitLanguageResources("en");
			using (ConfigForm f = new ConfigForm())
			{
				f.SetCommunication(new ModbusInterface());
				f.SetLanguageManager(lang);
				f.Show();
				// The languages appear in a fixed order, and the entry for the active language,
				// English, is selected.
				ComboBox lingua = Relay.Field<ComboBox>(f, "m_SelLingua");
				Assert.Equal(new object[] { "Italian", "English" }, new object[] { lingua.Items[0], lingua.Items[1] });
				Assert.Equal(1, lingua.SelectedIndex);

				// Choosing Italian and pressing OK reloads the same manager, so its active
				// language and its texts both change.
				lingua.SelectedIndex = 0;
				Relay.Call(f, "mb_ok_Click", null, EventArgs.Empty);
			}
			Assert.Equal("it", lang.GetActiveLanguage());
			Assert.Equal("Richiesta di conferma", lang.CaptionDomanda());
		}
	}
}
