using System.Windows.Forms;

namespace DataLoggerREF601R2
{
    public partial class CommunicationForm : Form
    {
        /// <summary>
        /// Modbus link supplied by the owner through SetCommunication; Load only reads it when it
        /// is set, but OK and Test use it unconditionally.
        /// </summary>
        private ModbusInterface pComm;

        private CheckBox m_CTS;
        private CheckBox m_RTS;
        private Label label1;
        /// <summary>
        /// Language manager supplied through SetLanguageManager; Test reads its messages without a
        /// null check, so it must be set before the dialog is shown.
        /// </summary>
        private LangManager pLang;
        private ComboBox m_selBaud;
        private ComboBox m_SelParity;
        private NumericUpDown m_NodoModbus;
        private GroupBox BoxParamComm;
        private Label LabelNodo;
        private Label Label_Parity;
        private Label Label_Baud;
        private Label Label_COM;
        private GroupBox BoxTestComm;
        private Button mb_test;
        private Button mb_ok;
        private Button mb_annulla;
        private ComboBox m_SelCOM;
        private Label m_TestResult;

        /// <summary>
        /// Fills the port, baud and parity lists that Load selects in and GetCommParam reads.
        /// </summary>
        public CommunicationForm()
        {
            InitializeComponent();

            // Fixed "COM<n>" names: under Mono SerialPort.GetPortNames() gives /dev/tty* paths,
            // which GetCommParam can't parse.
            for (int i = 1; i <= 16; i++)
            {
                m_SelCOM.Items.Add(string.Format("COM{0:D}", i));
            }
            m_selBaud.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            // Mark and Space have no code in Parita.
            m_SelParity.Items.AddRange(new object[] { System.IO.Ports.Parity.None.ToString(), System.IO.Ports.Parity.Even.ToString(), System.IO.Ports.Parity.Odd.ToString() });
        }

        /// <summary>
        /// Set Communication object
        /// </summary>
        /// <param name="p"></param>
        public void SetCommunication(ModbusInterface p)
        {
            pComm = p;
        }

        /// <summary>
        /// Set Language Manager
        /// </summary>
        /// <param name="p"></param>
        public void SetLanguageManager(LangManager p)
        {
            pLang = p;
        }
    }
}
