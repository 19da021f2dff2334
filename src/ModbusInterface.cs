/*
 * Wraps a native Modbus library behind one serial channel (number 0) and one equipment (number 1),
 * keeping port, baud rate, parity, station number, flow-control flags, timeout and minimum message
 * time in fields. The configure methods and property setters only change those fields. IModbusInit
 * creates the channel and equipment from them, and IModbusApplyConfiguration pushes port, serial
 * parameters and station number to the existing ones. IModbusOpenComm and IModbusCloseComm bracket
 * traffic on channel 0. IModbusAcquireGeneral fills a RefGen through a chain of read steps that
 * stops at the first failure, and IModbusTest swaps in trial settings for a few reads before
 * restoring the saved ones.
 */
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Runtime.InteropServices;

namespace DataLoggerREF601R2
{
	public partial class ModbusInterface
	{
		private int ComPort;
		private int Baud;
		private int Parita;
		private int Nodo;
		private bool rts;
		private bool cts;
		/// <summary>
		/// Timeout, MinMsgTime and Nodo reach the library cast to ushort, so values above 65535
		/// wrap: 70000 becomes 4464.
		/// </summary>
		private int Timeout;
		private int MinMsgTime;

		/// <summary>
		/// Set by IModbusInit and IModbusApplyConfiguration to match the result they return.
		/// </summary>
		private bool ConnOk;

		public ModbusInterface()
		{
			this.ComPort = 1;
			this.Baud = 19200;
			// Parity is handed to the library as a raw int and never checked.
			this.Parita = 'E';
			this.Nodo = 1;
			this.rts = false;
			this.cts = false;
			this.Timeout = 2000;
			this.MinMsgTime = 0;
		}

		/// <summary>
		/// Each entry point is bound with the cdecl convention and ANSI strings. If Modbus.dll
		/// cannot be loaded, the runtime throws DllNotFoundException on the first call into it, not
		/// at construction.
		/// </summary>
		[DllImport("Modbus.dll", EntryPoint = "ModbusCloseCommunication", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern void ModbusCloseCommunication();
		[DllImport("Modbus.dll", EntryPoint = "ModbusFreeConfig", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern void ModbusFreeConfig();
		/// <summary>
		/// Data is a raw pointer, so a managed buffer must be pinned and large enough for the
		/// transfer for the whole call.
		/// </summary>
		[DllImport("Modbus.dll", EntryPoint = "ModbusMessage", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public unsafe static extern ushort ModbusMessage(ushort Equip, ushort Mode, ushort DriverFn, ushort Address, ushort Offset, ushort Objnr, byte* Data);
		[DllImport("Modbus.dll", EntryPoint = "ModbusCreateEquip", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusCreateEquip(ushort Equip, ushort Channel);
		[DllImport("Modbus.dll", EntryPoint = "ModbusSetEquipProtocolType", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusSetEquipProtocolType(ushort Equip, ushort protcoltype);
		[DllImport("Modbus.dll", EntryPoint = "ModbusSetEquipStationNumber", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusSetEquipStationNumber(ushort Equip, ushort stationnumber);
		[DllImport("Modbus.dll", EntryPoint = "ModbusCreateSerialChannel", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusCreateSerialChannel(int Channel, int ComNumber);
		[DllImport("Modbus.dll", EntryPoint = "ModbusSetSerialParameters", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusSetSerialParameters(int Channel, int Baud, int DataBit, int Parity, int StopBit, int rts, int cts);
		[DllImport("Modbus.dll", EntryPoint = "ModbusSetSerialCom", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusSetSerialCom(int Channel, int ComNumber);
		[DllImport("Modbus.dll", EntryPoint = "ModbusOpenCommunicationChannel", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusOpenCommunicationChannel(int Channel, ref ushort errcom);
		[DllImport("Modbus.dll", EntryPoint = "ModbusOpenCommunicationChannels", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusOpenCommunicationChannels(ref ushort errcom);
		[DllImport("Modbus.dll", EntryPoint = "ModbusCloseCommunicationChannel", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusCloseCommunicationChannel(int Channel);
		[DllImport("Modbus.dll", EntryPoint = "ModbusSetEquipTimeout", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusSetEquipTimeout(ushort Equip, ushort timeout);
		[DllImport("Modbus.dll", EntryPoint = "ModbusSetEquipSingleWriteFn", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusSetEquipSingleWriteFn(ushort Equip, ushort sw);
		[DllImport("Modbus.dll", EntryPoint = "ModbusSetEquipMinMsgTime", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusSetEquipMinMsgTime(ushort Equip, ushort mmt);
		[DllImport("Modbus.dll", EntryPoint = "ModbusSetEquipPreTxTime", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusSetEquipPreTxTime(ushort Equip, ushort val);
		[DllImport("Modbus.dll", EntryPoint = "ModbusSetEquipPostTxTime", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusSetEquipPostTxTime(ushort Equip, ushort val);
		[DllImport("Modbus.dll", EntryPoint = "ModbusSetEquipRetries", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern ushort ModbusSetEquipRetries(ushort Equip, ushort val);


		/// <summary>
		/// Each of the three creation steps runs only if the previous one returned 0, and any
		/// nonzero code leaves ConnOk false. The serial line is fixed at 8 data bits and 1 stop
		/// bit, with rts and cts sent as 1 or 0. Once equipment 1 exists, its protocol, station,
		/// timeout, single-write, minimum message time and retry settings are applied without
		/// checking their return codes, and success is reported.
		/// </summary>
		public bool IModbusInit()
		{
			ushort err = ModbusCreateSerialChannel(0, ComPort);
			
			if (err == 0) {
				err = ModbusSetSerialParameters(0, this.Baud, 8, this.Parita, 1, this.rts ? 1 : 0, this.cts ? 1 : 0);
				if (err == 0) {
					err = ModbusCreateEquip(1, 0);
					if (err == 0) {
						ModbusSetEquipProtocolType(1, 0);
						ModbusSetEquipStationNumber(1, (ushort)Nodo);
						ModbusSetEquipTimeout(1, (ushort)Timeout);
						ModbusSetEquipSingleWriteFn(1, 1);
						ModbusSetEquipMinMsgTime(1, (ushort)MinMsgTime);
						ModbusSetEquipRetries(1, 1);
						this.ConnOk = true;
						return true;
					}
				}
			}
			this.ConnOk = false;
			return false;
		}

		public void IModbusEnd()
		{
			ModbusFreeConfig();
		}

		/// <summary>
		/// Success is judged only from the code written to errcom; the call's own return value is
		/// not consulted.
		/// </summary>
		public bool IModbusOpenComm()
		{
			ushort errcom = 0;
			ModbusOpenCommunicationChannel(0, ref errcom);
			if (errcom == 0)
			{
				return true;
			}

			return false;
		}

		public void IModbusCloseComm()
		{
			ModbusCloseCommunicationChannel(0);
		}

		/// <summary>
		/// Copies all eight settings into the fields. Nothing reaches the library until IModbusInit
		/// or IModbusApplyConfiguration runs, and only IModbusInit sends Timeout and MinMsgTime.
		/// </summary>
		public void IModbusConfigure(DataLoggerSettings pSettings)
		{
			ComPort = pSettings.ComPort;
			Baud = pSettings.Baud;
			Parita = pSettings.Parita;
			Nodo = pSettings.Nodo;
			rts = pSettings.rts;
			cts = pSettings.cts;
			Timeout = pSettings.Timeout;
			MinMsgTime = pSettings.MinMsgTime;
		}


		/// <summary>
		/// Leaves Timeout and MinMsgTime untouched, so IModbusTest has no need to save them.
		/// </summary>
		public void IModbusConfigure(int pComPort, int pBaud, int pParity, int pNodo, bool pRts, bool pCts)
		{
			this.ComPort = pComPort;
			this.Baud = pBaud;
			this.Parita = pParity;
			this.Nodo = pNodo;
			this.rts = pRts;
			this.cts = pCts;
		}

		/// <summary>
		/// Reuses channel 0 and equipment 1 made by IModbusInit. The COM port is switched first,
		/// and the serial parameters are sent only if that call returned 0.
		/// </summary>
		public bool IModbusApplyConfiguration()
		{
			// Apply new config
			ushort err = ModbusSetSerialCom(0, ComPort);
			if (err == 0) {
				err = ModbusSetSerialParameters(0, this.Baud, 8, this.Parita, 1, this.rts ? 1 : 0, this.cts ? 1 : 0);
				if (err == 0 && ModbusSetEquipStationNumber(1, (ushort)Nodo) != 0)
				{
					ConnOk = true;
					return true;
				}
			}
			this.ConnOk = false;
            return false;
		}

		/// <summary>
		/// The &amp;&amp; chain stops at the first step that returns false. Error is passed by
		/// reference to each step in turn, so after a failure it holds whatever the failing step
		/// left there. The second stage runs only when all three first-stage steps succeeded.
		/// </summary>
		public bool IModbusAcquireGeneral(RefGen pGen, ref int Error)
		{
			bool result;

			if (this.IModbusAcquireGeneral_1_1(pGen, ref Error) &&
				this.IModbusAcquireGeneral_1_2(pGen, ref Error) &&
				this.IModbusAcquireGeneral_1_3(pGen, ref Error))
			{
				result = true;
			}
			else
			{
				result = false;
			}

			if (result && this.IModbusAcquireGeneral_2(pGen, ref Error))
			{
				return true;
			}

			return false;
		}

		// Routine utilizzate a fini diagnostici
		public bool IModbusTest(int pComPort, int pBaud, int pParity, int pNodo, bool pRts, bool pCts, ref int Error)
		{
			// Save current coms config
			int mComPort = ComPort;
			int mBaud = Baud;
			int mParita = Parita;
			int mNodo = Nodo;
			bool mrts = rts;
			bool mcts = cts;

			// The loop runs while the counter before decrement is nonzero, so up to six reads with
			// tentativi starting at 5.
			int tentativi = 5;
			bool ok;
			// The trial settings are applied before channel 0 is opened, and the reads fill a
			// throwaway RefGen.
			IModbusConfigure(pComPort, pBaud, pParity, pNodo, pRts, pCts);
			IModbusApplyConfiguration();
			ushort errcom = 0;
			ModbusOpenCommunicationChannel(0, ref errcom);
			RefGen pGen = new RefGen();
			do {
				ok = this.IModbusAcquireGeneral_1_1(pGen, ref Error);
				if (!ok) {
					break;
				}
			}
			while (tentativi-- != 0);
			ModbusCloseCommunicationChannel(0);

			// Restore coms 
			ComPort = mComPort;
			Baud = mBaud;
			Parita = mParita;
			Nodo = mNodo;
			rts = mrts;
			cts = mcts;
			// Sends the restored values back so later calls use the original port and station
			// again; the result returned is still that of the last trial read.
			IModbusApplyConfiguration();

			return ok;
		}

		/// <summary>
		/// The property setters change only the fields; IModbusInit or IModbusApplyConfiguration
		/// must run before the library uses the new values.
		/// </summary>
		public int ValComPort {
			get {
				return ComPort;
			}
			set {
				ComPort = value;
			}
		}

		/// <summary>
		/// Formats the stored number as a port name, e.g. 3 gives "COM3".
		/// </summary>
		public string StringComPort {
			get {
				return string.Format("COM{0:D}", ComPort);
			}
		}

		public int ValBaud {
			get {
				return Baud;
			}
			set {
				Baud = value;
			}
		}

		public int ValParity {
			get {
				return this.Parita;
			}
			set {
				this.Parita = value;
			}
		}

		public int ValNodo {
			get {
				return this.Nodo;
			}
			set {
				this.Nodo = value;
			}
		}

		public bool ValRts {
			get {
				return this.rts;
			}
			set {
				this.rts = value;
			}
		}

		public bool ValCts {
			get {
				return this.cts;
			}
			set {
				this.cts = value;
			}
		}

		public int ValMinMsgTime {
			get {
				return this.MinMsgTime;
			}
			set {
				this.MinMsgTime = value;
			}
		}

		public int ValTimeout {
			get
			{
				return this.Timeout;
			}
			set
			{
				this.Timeout = value;
			}
		}

		private bool IModbusAcquireGeneral_1(RefGen pGen, ref int Error)
		{
			if(this.IModbusAcquireGeneral_1_1(pGen, ref Error) &&
				this.IModbusAcquireGeneral_1_2(pGen, ref Error) &&
				this.IModbusAcquireGeneral_1_3(pGen, ref Error)
			){
				return true;
			}

			return false;
		}
	
		/// <summary>
		/// Reads a little-endian 16-bit value with the low byte at OffsetBytes and the high byte
		/// after it, so bytes 0x34 0x12 give 0x1234 (4660). The result lies in 0 to 65535 and is
		/// not sign-extended, and nothing checks that the buffer holds OffsetBytes + 2 bytes.
		/// </summary>
		private unsafe int GetInt16(byte *buf, int OffsetBytes)
		{
			return ((int)buf[OffsetBytes + 1]) << 8 | buf[OffsetBytes];
		}

		/// <summary>
		/// Writes the inverse of GetInt16, low byte first. Bits of val above the low 16 are
		/// dropped, so 0x1234 is stored as 0x34 then 0x12.
		/// </summary>
		private unsafe void SetInt16(byte* buf, int OffsetBytes, int val) 
		{
			buf[OffsetBytes] = (byte) val;
			buf[OffsetBytes + 1] = (byte)(val >> 8);
		}
	}
}
