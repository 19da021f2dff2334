using System;

namespace DataLoggerREF601R2
{
	public partial class LangManager
	{
		/// <summary>
		/// dt is a DateTime, or null when the device gave no valid date: then "".
		/// </summary>
		public string DataString(ValueType dt)
		{
			return (dt != null) ? ((DateTime)dt).ToShortDateString() : "";
		}

		public string OraString(ValueType dt)
		{
			return (dt != null) ? ((DateTime)dt).ToString(GetActiveLongTimeFormat()) : "";
		}

		/// <summary>
		/// The time with its milliseconds after the seconds, e.g. "14:05:09.042".
		/// </summary>
		public string EventoOraString(ValueType dt)
		{
			return (dt != null) ? ((DateTime)dt).ToString(GetActiveLongTimeFormat().Replace("ss", "ss.fff")) : "";
		}

		/// <summary>
		/// The type's name (EventoN in DataLoggerAppStrings), with the subtype in brackets when it
		/// is not 0; an unknown type shows as its number and "?", an empty slot as "".
		/// </summary>
		public string EventoDescrizioneString(int Type, int SubType)
		{
			if (Type == 0 && SubType == 0)
			{
				return "";
			}

			string result = (this.ResSet != null) ? this.ResSet.GetString("Evento" + Type.ToString()) : null;
			if (result == null)
			{
				result = Type.ToString() + "?";
			}
			if (SubType != 0)
			{
				result = string.Format("{0} ({1})", result, SubType);
			}

			return result;
		}
	}
}
