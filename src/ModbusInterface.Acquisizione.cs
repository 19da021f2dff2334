namespace DataLoggerREF601R2
{
	public partial class ModbusInterface
	{
		// Letture e scritture dei registri del REF601 (shared/REF601-registers.md): ogni routine
		// fa un solo messaggio sull'apparato 1 e, se fallisce, lascia in Error il codice restituito.

		/// <summary>
		/// Reads Numero holding registers from Indirizzo into buf (function 3, equipment 1).
		/// </summary>
		private unsafe bool LeggiRegistri(int Indirizzo, ushort Numero, byte* buf, ref int Error)
		{
			ushort err = ModbusMessage(1, 0, 3, (ushort)Indirizzo, 0, Numero, buf);
			if (err != 0)
			{
				Error = err;
				return false;
			}
			return true;
		}

		private unsafe bool IModbusAcquireGeneral_1_1(RefGen pGen, ref int Error)
		{
			byte* buf = stackalloc byte[8];
			if (!LeggiRegistri(0x0000, 4, buf, ref Error))
			{
				return false;
			}
			pGen.Modello = GetInt16(buf, 0);
			pGen.CorrenteNominale = GetInt16(buf, 2);
			pGen.Terra = GetInt16(buf, 4);
			pGen.Frequenza = GetInt16(buf, 6);
			return true;
		}

		private unsafe bool IModbusAcquireGeneral_1_2(RefGen pGen, ref int Error)
		{
			byte* buf = stackalloc byte[2];
			if (!LeggiRegistri(0x0004, 1, buf, ref Error))
			{
				return false;
			}
			pGen.VerSWBase = GetInt16(buf, 0);
			return true;
		}

		private unsafe bool IModbusAcquireGeneral_1_3(RefGen pGen, ref int Error)
		{
			byte* buf = stackalloc byte[2];
			if (!LeggiRegistri(0x0005, 1, buf, ref Error))
			{
				return false;
			}
			pGen.VerSWComm = GetInt16(buf, 0);
			return true;
		}

		private unsafe bool IModbusAcquireGeneral_2(RefGen pGen, ref int Error)
		{
			byte* buf = stackalloc byte[14];
			if (!LeggiRegistri(0x0010, 7, buf, ref Error))
			{
				return false;
			}
			pGen.DataYear = GetInt16(buf, 0);
			pGen.DataMonth = GetInt16(buf, 2);
			pGen.DataDay = GetInt16(buf, 4);
			pGen.OraHH = GetInt16(buf, 6);
			pGen.OraMM = GetInt16(buf, 8);
			pGen.OraSS = GetInt16(buf, 10);
			pGen.OraMs = GetInt16(buf, 12);
			return true;
		}

		/// <summary>
		/// Event record Indice (0..99, newest first) lies at 0x0100 + 16 * Indice.
		/// </summary>
		public unsafe bool IModbusAcquireEvent(int Indice, RefEvent pEvento, ref int Error)
		{
			byte* buf = stackalloc byte[18];
			if (!LeggiRegistri(0x0100 + 16 * Indice, 9, buf, ref Error))
			{
				return false;
			}
			pEvento.Type = GetInt16(buf, 0);
			pEvento.SubType = GetInt16(buf, 2);
			pEvento.DataYear = GetInt16(buf, 4);
			pEvento.DataMonth = GetInt16(buf, 6);
			pEvento.DataDay = GetInt16(buf, 8);
			pEvento.OraHH = GetInt16(buf, 10);
			pEvento.OraMM = GetInt16(buf, 12);
			pEvento.OraSS = GetInt16(buf, 14);
			pEvento.OraMs = GetInt16(buf, 16);
			return true;
		}

		/// <summary>
		/// Writes the relay clock; opens and closes the channel itself, as IModbusTest does.
		/// </summary>
		public unsafe bool IModbusSetDate(int Giorno, int Mese, int Anno, int Ore, int Minuti, int Secondi, ref int Error)
		{
			byte* buf = stackalloc byte[14];
			SetInt16(buf, 0, Anno);
			SetInt16(buf, 2, Mese);
			SetInt16(buf, 4, Giorno);
			SetInt16(buf, 6, Ore);
			SetInt16(buf, 8, Minuti);
			SetInt16(buf, 10, Secondi);
			SetInt16(buf, 12, 0);
			ushort errcom = 0;
			ModbusOpenCommunicationChannel(0, ref errcom);
			ushort err = ModbusMessage(1, 1, 16, 0x0010, 0, 7, buf);
			ModbusCloseCommunicationChannel(0);
			if (err != 0)
			{
				Error = err;
				return false;
			}
			return true;
		}
	}
}
