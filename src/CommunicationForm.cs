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
