/*
 * Supplies the program's user-facing text and number formatting by switching the current thread's
 * culture and loading a resource set of localized strings. InitLanguageResources sets ActiveLang,
 * both thread cultures and ResSet. The resource-backed message methods then read a keyed string
 * from ResSet, and use a built-in Italian string while ResSet is still null. The other methods
 * turn device codes into display text without resources, and the date, time and list-separator
 * getters read whatever culture the calling thread has.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;

namespace DataLoggerREF601R2
{
	public partial class LangManager
	{
		/// <summary>
		/// Holds the localized strings for the active culture. It stays null until
		/// InitLanguageResources loads it, which is the case the resource-backed methods test
		/// before falling back.
		/// </summary>
		private ResourceSet ResSet;
		private string ActiveLang;

		public LangManager()
		{
			this.ResSet = null;
		}

		/// <summary>
		/// ActiveLang is stored before the CultureInfo is built, so an unrecognized name makes the
		/// constructor throw with ActiveLang already changed while ResSet and the thread cultures
		/// keep their old values. Only the calling thread gets the new culture. The set is looked
		/// up with parent cultures allowed, so a regional name such as it-IT can use strings from
		/// it.
		/// </summary>
		public bool InitLanguageResources(string Lang)
		{
			ActiveLang = Lang;

			CultureInfo ci = new CultureInfo(Lang);
			Thread.CurrentThread.CurrentUICulture = ci;
			Thread.CurrentThread.CurrentCulture = ci;

			ResourceManager rmg = new ResourceManager("DataLoggerREF601R2.DataLoggerAppStrings", System.Reflection.Assembly.GetExecutingAssembly());
			this.ResSet = rmg.GetResourceSet(ci, true, true);

            return true;
		}

		public string GetActiveLanguage()
		{
			return ActiveLang;
		}

		/// <summary>
		/// Reads CultureInfo.CurrentCulture, so the pattern matches the language chosen by
		/// InitLanguageResources only on the thread that called it.
		/// </summary>
		public string GetActiveLongDateFormat()
		{
			return CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
		}
		public string GetActiveLongTimeFormat()
		{
			return CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
		}

		public string ModelloString(int Modello)
		{
			string result;

			if (Modello == 1)
			{
				result = "IEC";
			}
			else
			{
				result = "CEI 0-16";
			}

			return result;
		}

		public string TerraString(int Terra)
		{
			string result;

			if (Terra == 1)
			{
				// ResourceSet.GetString returns null for a key absent from the loaded set, so a
				// missing entry yields null rather than the Italian fallback.
				result = ((this.ResSet != null) ? this.ResSet.GetString("TerraExt") : "Esterna");
			}
			else
			{
				result = ((this.ResSet != null) ? this.ResSet.GetString("TerraInt") : "Interna");
			}

			return result;
		}

		/// <summary>
		/// Maps rating codes 0 to 3 to fixed text; any other code is echoed with a question mark,
		/// e.g. 7 gives "7?".
		/// </summary>
		public string CorrenteNominaleString(int Corrente)
		{
			string result;

			if (Corrente == 0) {
				result = "40";
			}
			else if (Corrente == 1) {
				result = "80";
			}
			else if (Corrente == 2) {
				result = "250";
			}
			else if (Corrente == 3) {
				result = "1250";
			}
			else {
				result = Corrente.ToString() + "?";
			}

			return result;
		}

		/// <summary>
		/// Code 0 gives "50" and 1 gives "60"; anything else, e.g. 2, gives "2?".
		/// </summary>
		public string FrequenzaString(int Frequenza)
		{
			string result;

			if (Frequenza == 0) {
				result = "50";
			}
			else if (Frequenza == 1) {
				result = "60";
			}
			else {
				result = Frequenza.ToString() + "?";
			}

			return result;
		}

		public string VerSWBaseString(int VerSWBase)
		{
			// The high byte is the major part and the low byte the minor, each zero-padded to two
			// digits: 0x0103 (259) gives "01.03". Bits above the low 16 are masked off.
			return string.Format("{0:D2}.{1:D02}", (VerSWBase >> 8) & 0xff, VerSWBase & 0xff);
		}

		public string VerSWCommString(int VerSWComm)
		{
			return string.Format("{0:D2}.{1:D02}", (VerSWComm >> 8) & 0xff, VerSWComm & 0xff);
		}

		/// <summary>
		/// Passes the boxed value straight on to DataString.
		/// </summary>
		public string EventoDataString(ValueType dt)
		{
			return DataString(dt);
		}

		public string CaptionDomanda()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("CaptionDomanda") : "Richiesta di conferma");
		}

		public string CaptionWarning()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("CaptionWarning") : "Attenzione!");
		}

		public string MsgConfExit()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("ConfExit") : "Confermi l'uscita ?");
		}

		public string MsgConfClearlData()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("ConfCancData") : "Confermi la cancellazione di tutti i dati ?");
		}

		public string MsgNoSerialPort()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("MsgNoPort") : "Nessuna porta disponibile");
		}

		public string MsgConfSetDatetime()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("ConfSetDateTime") : "Confermi l'impostazione di data e ora sul REF601 ?");
		}

		public string NomeApplicazione()
		{
			return "DRAVEVIO REF601R2 Data Logger";
		}

		public string VersioneApplicazione()
		{
			return "v. 1.0";
		}

		public string TitoloReport()
		{
			return "DRAVEVIO REF601R2 Data Logger" + " " + "Report";
		}

		public string DescDataoraReport()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("DescDataoraReport") : "Device Report Date-Time");
		}

		public string LinguaItalianoString()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("LangITA") : "Italiano");
		}

		public string LinguaIngleseString()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("LangENG") : "Inglese");
		}

		public string FiltroEsportazioneFile()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("FiltroFileExport") : "File CSV (*.csv)|*.csv|File HTML (*.html)|*.html");
		}

		/// <summary>
		/// Unlike the date getters, this reads the UI culture; after InitLanguageResources both are
		/// the same culture.
		/// </summary>
		public string ListSeparatorChar()
		{
			// dipende dalla culture !!!
			return Thread.CurrentThread.CurrentUICulture.TextInfo.ListSeparator;
		}

		public string MsgOkCommunication()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("CommOK") : "Comunicazione stabilita");
		}

		public string MsgErrCommunication(int err)
		{
			// {0:X} prints err in hexadecimal, e.g. 255 shows as FF. A localized CommERR string
			// must keep {0} and use no higher index, or string.Format throws.
			return string.Format(((this.ResSet != null) ? this.ResSet.GetString("CommERR") : "Comunicazione NON stabilita\r\nErrore [{0:X}]"), err);
		}

		public string InfoDatiNonPresenti()
		{
			return "";
		}

		public string InfoUltimaAcquisizione(int err, int NumEventi)
		{
			string result;

			// The timestamp is taken when this text is built, not when the data was read, and it
			// is printed in the current culture's short date and long time forms. A nonzero err
			// selects the error template with err in hex; otherwise the event count is shown.
			DateTime dt = DateTime.Now;
			if (err != 0)
			{
				result = string.Format(((this.ResSet != null) ? this.ResSet.GetString("LastAcqERR") : "Ultima aquisizione  : {0} {1}   Errore [{2:X}]"), dt.ToShortDateString(), dt.ToLongTimeString(), err);
			}
			else
			{
				result = string.Format(((this.ResSet != null) ? this.ResSet.GetString("LastAcqOK") : "Ultima aquisizione : {0} {1}   Eventi: [{2}]"), dt.ToShortDateString(), dt.ToLongTimeString(), NumEventi);
			}

            return result;
		}

		public string MsgAttesaAcquisizione()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("MsgWaitData") : "Acquisizione dati in corso... Attendere prego");
		}

		public string MsgFineAcquisizione(bool ok)
		{
			string result;

			if (ok)
			{
				result = ((this.ResSet != null) ? this.ResSet.GetString("AcquisitionOK") : "Acquisizione terminata con successo");
			}
			else
			{
				result = ((this.ResSet != null) ? this.ResSet.GetString("AcquisitionERR") : "Acquisizione terminata con errore");
			}

            return result;
		}

		public string MsgOkSetDateTime()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("SetDateTimeOK") : "Comunicazione stabilita");
		}

		public string MsgErrSetDateTime(int err)
		{
			return string.Format(((this.ResSet != null) ? this.ResSet.GetString("SetDateTimeERR") : "Comunicazione NON stabilita\r\nErrore [{0:X}]"), err);
		}

		public string MsgNoModbusDLL()
		{
			return ((this.ResSet != null) ? this.ResSet.GetString("ModbusMissing") : "MODBUS.DLL non trovata");
		}
	}
}
