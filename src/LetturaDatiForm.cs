/*
 * Shows a progress dialog that reads the device's general data and event log into the shared
 * RefData buffer, then closes itself. Load starts a 500 ms timer. Its single tick runs the
 * blocking read on the UI thread, shows the result, and starts a 1000 ms timer whose tick closes
 * the form, so the outcome stays visible for about a second. SetCommunication, SetLanguageManager
 * and SetDataBuffer must all be called before the form is shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DataLoggerREF601R2
{
    public partial class LetturaDatiForm : Form
    {
        private ModbusInterface pComm;
        private LangManager pLang;
        private RefData pRefData;

        /// <summary>
        /// Reads general data and the event log from the device
        /// </summary>
        private bool LeggiDati(RefData pData)
        {
            bool val;
            RefEvent pEvento;
            int Errore = 0;
            pComm.IModbusOpenComm();
            // Reset first so that a failed general read leaves zero events counted.
            pData.NumEventi = 0;
            val = pComm.IModbusAcquireGeneral(pData.Generali, ref Errore);
            if (val)
            {
                int iCount = 0;

                // Reads up to 100 event slots. pData.Eventi must hold at least that many, and the
                // count matches the progress bar Maximum of 100 set in Load.
                for (int i = 0; i < 100; i++)
                {
                    pEvento = pData.Eventi[i];
                    val = pComm.IModbusAcquireEvent(i, pEvento, ref Errore);
                    if (val)
                    {
                        // A slot with Type 0 and SubType 0 is read but not counted, and reading
                        // goes on past it. Example: slots 0 to 2 hold events, slot 3 is (0,0) and
                        // slot 4 fails to read; the result is iCount 3 and a false return.
                        iCount += (pEvento.Type == 0 && pEvento.SubType == 0) ? 0 : 1;
                    }
                    progressBar1.Value = progressBar1.Value + 1;
                    // The loop blocks the UI thread, so the form is repainted by hand to move the
                    // bar.
                    this.Invalidate();
                    this.Update();
                    // The break comes after the bar step, so a failed slot still advances the bar.
                    if (!val)
                    {
                        break; // errore
                    }
                }
                pData.NumEventi = iCount;
            }
            // The port is closed and the validity and error code are stored whether or not reading
            // succeeded. Errore holds whatever the last acquire call left in it.
            pComm.IModbusCloseComm();
            pData.Valid_Prop = val;
            pData.Error = Errore;
            return val;
        }

        /// <summary>
        /// Fills the event buffer with sample events
        /// </summary>
        private bool SetDatiDummy(RefData pData)
        {
            RefEvent pEvento;
            // Fills the first NumEventi slots with fixed Type/SubType pairs, one pair per index up
            // to 25; slots from 26 on keep their contents. NumEventi must already be set, since
            // nothing here changes it. The method always returns false.
            for (int i = 0; i < pData.NumEventi; i++)
            {
                pEvento = pData.Eventi[i];
                if (i == 0)
                {
                    pEvento.Type = 1;
                    pEvento.SubType = 0;
                }
                else if (i == 1)
                {
                    pEvento.Type = 2;
                    pEvento.SubType = 0;
                }
                else if (i == 2)
                {
                    pEvento.Type = 3;
                    pEvento.SubType = 0;
                }
                else if (i == 3)
                {
                    pEvento.Type = 4;
                    pEvento.SubType = 0;
                }
                else if (i == 4)
                {
                    pEvento.Type = 5;
                    pEvento.SubType = 1;
                }
                else if (i == 5)
                {
                    pEvento.Type = 5;
                    pEvento.SubType = 1;
                }
                else if (i == 6)
                {
                    pEvento.Type = 5;
                    pEvento.SubType = 255;
                }
                else if (i == 7)
                {
                    pEvento.Type = 6;
                    pEvento.SubType = 0;
                }
                else if (i == 8)
                {
                    pEvento.Type = 7;
                    pEvento.SubType = 1;
                }
                else if (i == 9)
                {
                    pEvento.Type = 7;
                    pEvento.SubType = 4;
                }
                else if (i == 10)
                {
                    pEvento.Type = 7;
                    pEvento.SubType = 4;
                }
                else if (i == 11)
                {
                    pEvento.Type = 8;
                    pEvento.SubType = 1;
                }
                else if (i == 12)
                {
                    pEvento.Type = 8;
                    pEvento.SubType = 10;
                }
                else if (i == 13)
                {
                    pEvento.Type = 9;
                    pEvento.SubType = 1;
                }
                else if (i == 14)
                {
                    pEvento.Type = 9;
                    pEvento.SubType = 5;
                }
                else if (i == 15)
                {
                    pEvento.Type = 10;
                    pEvento.SubType = 0;
                }
                else if (i == 16)
                {
                    pEvento.Type = 11;
                    pEvento.SubType = 0;
                }
                else if (i == 17)
                {
                    pEvento.Type = 16;
                    pEvento.SubType = 0;
                }
                else if (i == 18)
                {
                    pEvento.Type = 17;
                    pEvento.SubType = 0;
                }
                else if (i == 19)
                {
                    pEvento.Type = 18;
                    pEvento.SubType = 0;
                }
                else if (i == 20)
                {
                    pEvento.Type = 19;
                    pEvento.SubType = 0;
                }
                else if (i == 21)
                {
                    pEvento.Type = 20;
                    pEvento.SubType = 0;
                }
                else if (i == 22)
                {
                    pEvento.Type = 21;
                    pEvento.SubType = 0;
                }
                else if (i == 23)
                {
                    pEvento.Type = 22;
                    pEvento.SubType = 0;
                }
                else if (i == 24)
                {
                    pEvento.Type = 23;
                    pEvento.SubType = 0;
                }
                else if (i == 25)
                {
                    pEvento.Type = 24;
                    pEvento.SubType = 0;
                }

            }
            this.Invalidate();
            this.Update();
            return false;
        }

        public LetturaDatiForm()
        {
            InitializeComponent();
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

        /// <summary>
        /// Set Data buffer
        /// </summary>
        /// <param name="pData"></param>
        public void SetDataBuffer(RefData pData)
        {
            pRefData = pData;
        }

        private void LetturaDatiForm_Load(object sender, EventArgs e)
        {
            // The read starts from a timer tick after Load returns, so the dialog can paint before
            // the blocking read begins.
            TimerStartAcquisizione.Start();

            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
            
            MsgAcquisizione.Text = pLang.MsgAttesaAcquisizione();
        }

        private void TimerStartAcquisizione_Tick(object sender, EventArgs e)
        {
            // Stopped first so the read runs only once.
            TimerStartAcquisizione.Stop();
            bool val = LeggiDati(pRefData);
            // The same text call covers success and failure, chosen by the read result.
            MsgAcquisizione.Text = pLang.MsgFineAcquisizione(val);
            TimerChiusuraDialog.Start();
        }

        private void TimerChiusuraDialog_Tick(object sender, EventArgs e)
        {
            // Closes whatever the result; callers learn the outcome from the buffer's Valid_Prop
            // and Error.
            this.Close();
        }
        
    }
}
