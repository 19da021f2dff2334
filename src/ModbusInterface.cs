using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Runtime.InteropServices;
using DataLoggerREF601R2;

namespace DataLoggerREF601R2
{
	public partial class ModbusInterface
	{
		/// <summary>
		/// Serial and station settings live only here until IModbusInit or
		/// IModbusApplyConfiguration passes them to the native library; changing a field alone does
		/// not touch an open link.
		/// </summary>
		private int ComPort;
		private int Baud;
		private int Parita;
		private int Nodo;
		private bool rts;
		private bool cts;
		private int Timeout;
		private int MinMsgTime;

		private bool ConnOk;

		public ModbusInterface()
		{
			this.ComPort = 1;
			this.Baud = 19200;
			// Parity is handed to the library as a raw int and never checked; the default 69 is
			// the character code for 'E'.
			this.Parita = 69;
			this.Nodo = 1;
			this.rts = false;
			this.cts = false;
			// Handed on as the equipment timeout; the ushort cast in IModbusInit wraps values
			// above 65535.
			this.Timeout = 2000;
			this.MinMsgTime = 0;
		}

		[DllImport("Modbus.dll", EntryPoint = "ModbusCloseCommunication", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern void ModbusCloseCommunication();
		[DllImport("Modbus.dll", EntryPoint = "ModbusFreeConfig", ExactSpelling = false, CharSet = CharSet.Ansi, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.Cdecl)]
		public static extern void ModbusFreeConfig();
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
		/// Builds channel 0, sets its serial parameters, then creates equipment 1 on that channel;
		/// each step runs only if the previous one returned 0, and ConnOk mirrors the result.
		/// </summary>
		public bool IModbusInit()
		{
			bool flag3;

			ushort num = ModbusCreateSerialChannel(0, (int)ComPort);
			
			if (num == 0) {
				int num4;
				if (!this.cts) {
					num4 = 0;
				}
				else {
					num4 = 1;
				}
				int val = num4;
				int num5;
				if (!this.rts) {
					num5 = 0;
				}
				else {
					num5 = 1;
				}
				int val2 = num5;
				// Frames are fixed at 8 data bits and 1 stop bit; rts and cts go in as 0 or 1,
				// with rts before cts.
				num = ModbusSetSerialParameters(0, this.Baud, 8, this.Parita, 1, val2, val);
				if (num == 0) {
					num = ModbusCreateEquip(1, 0);
					if (num == 0) {
						// Return codes of these equipment settings are ignored, so a rejected
						// timeout or station number still reports success.
						ModbusSetEquipProtocolType(1, 0);
						ModbusSetEquipStationNumber(1, (ushort)Nodo);
						ModbusSetEquipTimeout(1, (ushort)Timeout);
						// Retries is 1 and the single-write function is enabled; neither is
						// configurable from the settings.
						ModbusSetEquipSingleWriteFn(1, 1);
						ModbusSetEquipMinMsgTime(1, (ushort)MinMsgTime);
						ModbusSetEquipRetries(1, 1);
						flag3 = true;
						this.ConnOk = true;
						return flag3;
					}
				}
			}
			flag3 = false;
			this.ConnOk = false;
			return flag3;
		}

		public void IModbusEnd()
		{
			ModbusFreeConfig();
		}

		/// <summary>
		/// Success is judged only by errcom; the return value of the open call is discarded.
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
		/// This overload also copies Timeout and MinMsgTime, but they reach the library only
		/// through a later IModbusInit.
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
		/// Leaves Timeout and MinMsgTime as they were; only port, speed, parity, station and
		/// handshake change.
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
		/// Reconfigures the existing channel 0 and equipment 1 without recreating them, so
		/// IModbusInit must already have succeeded.
		/// </summary>
		public bool IModbusApplyConfiguration()
		{
			bool result;

			// Apply new config
			ushort num = ModbusSetSerialCom(0, ComPort);
			if (num == 0) {
				int num4;
				if (!this.cts) {
					num4 = 0;
				}
				else {
					num4 = 1;
				}
				int val = num4;
				int num5;
				if (!this.rts) {
					num5 = 0;
				}
				else {
					num5 = 1;
				}
				int val2 = num5;
				num = ModbusSetSerialParameters(0, this.Baud, 8, this.Parita, 1, val2, val);
				// The station-number call must return nonzero for success, unlike every other call
				// here, where success is 0.
				if (num == 0 && ModbusSetEquipStationNumber(1, (ushort)Nodo) != 0)
				{
					result = true;
					ConnOk = true;
					return result;
				}
			}
			result = false;
			this.ConnOk = false;
            return result;
		}

		public bool IModbusAcquireGeneral(RefGen pGen, ref int Error)
		{
			bool result;

			// Sub-reads run in order and stop at the first failure, leaving Error as set by the
			// failing step; the second stage runs only if all three succeed.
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
			// num starting at 5.
			int num = 5;
			int num2;
			bool flag;
			IModbusConfigure(pComPort, pBaud, pParity, pNodo, pRts, pCts);
			// The result of applying the test configuration and the open error are both ignored; a
			// bad setup surfaces only as a failed read.
			IModbusApplyConfiguration();
			ushort errcom = 0;
			ModbusOpenCommunicationChannel(0, ref errcom);
			RefGen pGen = new RefGen();
			do {
				flag = this.IModbusAcquireGeneral_1_1(pGen, ref Error);
				if (!flag) {
					break;
				}
				num2 = num;
				num = num2 - 1;
			}
			while (num2 != 0);
			ModbusCloseCommunicationChannel(0);

			// Restore coms 
			int val;
			// The saved handshake flags go through 0/1 and back to bool, which leaves them
			// unchanged.
			if (!mcts) {
				val = 0;
			}
			else {
				val = 1;
			}
			int val2;
			if (!mrts) {
				val2 = 0;
			}
			else {
				val2 = 1;
			}
			ComPort = mComPort;
			Baud = mBaud;
			Parita = mParita;
			Nodo = mNodo;
			rts = (val2 != 0);
			cts = (val != 0);
			// Timeout and MinMsgTime were never changed by the test, so they need no restore.
			IModbusApplyConfiguration();

			// Result of the last read attempt; true only if all six succeeded.
			return flag;
		}

		public int ValComPort {
			get {
				return ComPort;
			}
			set {
				ComPort = value;
			}
		}

		/// <summary>
		/// Example: ComPort 3 gives "COM3".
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
		/// Little-endian: bytes 0x34, 0x12 give 0x1234. The result is never negative because the
		/// high byte is not sign-extended.
		/// </summary>
		private unsafe int GetInt16(byte *buf, int OffsetBytes)
		{
			return ((int)buf[OffsetBytes + 1]) << 8 | buf[OffsetBytes];
		}

		/// <summary>
		/// Writes the low byte first and keeps only the low 16 bits of val.
		/// </summary>
		private unsafe void SetInt16(byte* buf, int OffsetBytes, int val) 
		{
			buf[OffsetBytes] = (byte) val;
			buf[OffsetBytes + 1] = (byte)(val >> 8);
		}
	}
}
