/*
 * Shows the stored serial and Modbus settings, lets the user test them against the device and, on
 * OK, writes them back. Load copies values from pComm into the controls. OK and Test both read the
 * controls back through GetCommParam, which turns the port name, baud text and parity name into
 * the integer forms the ModbusInterface calls take. SetCommunication and SetLanguageManager must
 * be called before the dialog is shown, because Load, OK and Test use pComm and pLang.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace DataLoggerREF601R2
{
    public partial class CommunicationForm : Form
    {
        private void m_SelCOM_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CommunicationForm_Load(object sender, EventArgs e)
        {
            if (pComm != null)
            {
                // Maps the stored parity code to the enum name the constructor put in the list, so
                // ValParity 'E' selects "Even". Any code other than 'E', 'O' or 'N' leaves None.
                Parity val = Parity.None;
                if (pComm.ValParity == 'E')
                {
                    val = Parity.Even;
                }
                else if (pComm.ValParity == 'O')
                {
                    val = Parity.Odd;
                }
                else if (pComm.ValParity == 'N')
                {
                    val = Parity.None;
                }

                m_SelParity.SelectedIndex = m_SelParity.FindStringExact(val.ToString());
                m_SelCOM.SelectedIndex = m_SelCOM.FindStringExact(pComm.StringComPort);
                // A stored port missing from the COM1..COM16 list, such as "COM20", gives -1 and
                // falls back to the first entry, COM1.
                if (m_SelCOM.SelectedIndex == -1)
                {
                    m_SelCOM.SelectedIndex = 0;
                }

                int Val_Baudrate = pComm.ValBaud;
                m_selBaud.SelectedIndex = m_selBaud.FindStringExact(Val_Baudrate.ToString());
                // The baud box accepts typed text, so a rate not in the list, such as 14400, gets
                // index -1 from the line above but still shows here. GetCommParam reads it back
                // from Text.
                m_selBaud.Text = Val_Baudrate.ToString();

                // ValNodo must lie in the designer range 1..243, since NumericUpDown throws for a
                // value outside Minimum..Maximum.
                m_NodoModbus.Value = pComm.ValNodo;

                m_RTS.Checked = pComm.ValRts;
                m_CTS.Checked = pComm.ValCts;

            }
        }

        private void mb_ok_Click(object sender, EventArgs e)
        {
            int ComPort;
            int Baud;
            int Parita;
            int Nodo;
            bool Rts;
            bool Cts;

            // Apply runs before the dialog closes with OK; a parse failure in GetCommParam is
            // shown, the dialog does not end with OK and the configuration is left unchanged.
            try
            {
                GetCommParam(out ComPort, out Baud, out Parita, out Nodo, out Rts, out Cts);
            }
            catch (FormatException ex)
            {
                MessageBox.Show(this, ex.Message, pLang.CaptionWarning(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                return;
            }
            pComm.IModbusConfigure(ComPort, Baud, Parita, Nodo, Rts, Cts);
            pComm.IModbusApplyConfiguration();
        }

        private void Test_Click(object sender, EventArgs e)
        {
            int ComPort;
            int Baud;
            int Parita;
            int Nodo;
            bool Rts;
            bool Cts;
            int DetailTest = 0;

            try
            {
                GetCommParam(out ComPort, out Baud, out Parita, out Nodo, out Rts, out Cts);
            }
            catch (FormatException ex)
            {
                MessageBox.Show(this, ex.Message, pLang.CaptionWarning(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The wait cursor spans only the test itself, so a parse failure never leaves it set.
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            // The values on screen go straight to the test without passing through
            // IModbusConfigure. On failure, DetailTest, filled by reference, selects the error
            // text.
            if (pComm.IModbusTest(ComPort, Baud, Parita, Nodo, Rts, Cts, ref DetailTest))
            {
                m_TestResult.Text = pLang.MsgOkCommunication();
            }
            else
            {
                m_TestResult.Text = pLang.MsgErrCommunication(DetailTest);
            }
            Cursor.Current = Cursors.Default;
            Cursor.Show();
        }

        /// <summary>
        /// Example: "COM12" loses its first three characters, giving 12; baud "19200" from Text
        /// gives 19200; "Even" parses to Parity.Even and is returned as the character code 'E'.
        /// int.Parse raises FormatException on typed text such as "fast", which both callers catch
        /// and show.
        /// </summary>
        private void GetCommParam(out int ComPort, out int Baud, out int Parita, out int Nodo, out bool Rts, out bool Cts)
        {
            string sCom = m_SelCOM.SelectedItem.ToString();
            sCom = sCom.Substring(3);
            ComPort = int.Parse(sCom);
            string sBaud = m_selBaud.Text;
            Baud = int.Parse(sBaud);
            Parity val;
            // Assigned before the branches so the out parameter has a value on every path; only
            // the three parity names the constructor listed can reach them.
            Parita = 'N';
            string sParity = m_SelParity.SelectedItem.ToString();
            val = (Parity)Enum.Parse(typeof(Parity), sParity);
            if (val == Parity.None)
            {
                Parita = 'N';
            }
            else if (val == Parity.Even)
            {
                Parita = 'E';
            }
            else if (val == Parity.Odd)
            {
                Parita = 'O';
            }
            Rts = m_RTS.Checked;
            Cts = m_CTS.Checked;
            Nodo = (int)m_NodoModbus.Value;
        }


    }
}
