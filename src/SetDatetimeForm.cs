/*
 * Dialog that lets the user pick a date and a time and write them to the datalogger through the
 * Modbus interface. The caller must supply the communication object via SetCommunication and the
 * language manager via SetLanguageManager before the set button is clicked, because the click
 * handler uses both. The handler asks for confirmation, takes the calendar fields from the date
 * picker and the clock fields from the time picker, sends them in one call, and then reports
 * success or the returned error code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace DataLoggerREF601R2
{
    /// <summary>
    /// Form Setdatetime
    /// </summary>
    public class SetDatetimeForm : Form
    {
        /// <summary>
        /// Comunicazione
        /// </summary>
        private ModbusInterface pComm = null;
        /// <summary>
        /// LingueManager 
        /// </summary>
        private LangManager pLang = null;

        private System.Windows.Forms.Button mb_annulla;
        private System.Windows.Forms.Label LabData;
        /// <summary>
        /// Only Day, Month and Year of this picker's value are sent; its time part is ignored.
        /// </summary>
        private System.Windows.Forms.DateTimePicker m_Data;
        /// <summary>
        /// Only Hour, Minute and Second of this picker's value are sent; its date part is ignored.
        /// </summary>
        private System.Windows.Forms.DateTimePicker m_Ora;
        private System.Windows.Forms.Label LabOra;
        private System.Windows.Forms.GroupBox BoxImpoDataora;
        private System.Windows.Forms.Button mb_Imposta;

        public SetDatetimeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Imposta comunicazione
        /// </summary>
        /// <param name="p"></param>
        public void SetCommunication(ModbusInterface p)
        {
            // Kept by reference and used only when the set button is clicked.
            pComm = p;
        }
        /// <summary>
        /// Setta lingua
        /// </summary>
        /// <param name="p"></param>
        public void SetLanguageManager(LangManager p)
        {
            pLang = p;
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Component designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetDatetimeForm));
            this.mb_annulla = new System.Windows.Forms.Button();
            this.LabData = new System.Windows.Forms.Label();
            this.m_Data = new System.Windows.Forms.DateTimePicker();
            this.m_Ora = new System.Windows.Forms.DateTimePicker();
            this.LabOra = new System.Windows.Forms.Label();
            this.BoxImpoDataora = new System.Windows.Forms.GroupBox();
            this.mb_Imposta = new System.Windows.Forms.Button();
            this.BoxImpoDataora.SuspendLayout();
            this.SuspendLayout();
            // 
            // mb_annulla
            // 
            resources.ApplyResources(this.mb_annulla, "mb_annulla");
            this.mb_annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mb_annulla.Name = "mb_annulla";
            this.mb_annulla.UseVisualStyleBackColor = true;
            // 
            // LabData
            // 
            resources.ApplyResources(this.LabData, "LabData");
            this.LabData.Name = "LabData";
            // 
            // m_Data
            // 
            resources.ApplyResources(this.m_Data, "m_Data");
            this.m_Data.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.m_Data.Name = "m_Data";
            // 
            // m_Ora
            // 
            resources.ApplyResources(this.m_Ora, "m_Ora");
            this.m_Ora.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.m_Ora.Name = "m_Ora";
            this.m_Ora.ShowUpDown = true;
            // 
            // LabOra
            // 
            resources.ApplyResources(this.LabOra, "LabOra");
            this.LabOra.Name = "LabOra";
            // 
            // BoxImpoDataora
            // 
            this.BoxImpoDataora.Controls.Add(this.mb_Imposta);
            this.BoxImpoDataora.Controls.Add(this.LabOra);
            this.BoxImpoDataora.Controls.Add(this.m_Ora);
            this.BoxImpoDataora.Controls.Add(this.m_Data);
            this.BoxImpoDataora.Controls.Add(this.LabData);
            resources.ApplyResources(this.BoxImpoDataora, "BoxImpoDataora");
            this.BoxImpoDataora.Name = "BoxImpoDataora";
            this.BoxImpoDataora.TabStop = false;
            // 
            // mb_Imposta
            // 
            resources.ApplyResources(this.mb_Imposta, "mb_Imposta");
            this.mb_Imposta.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mb_Imposta.Name = "mb_Imposta";
            this.mb_Imposta.UseVisualStyleBackColor = false;
            this.mb_Imposta.Click += new System.EventHandler(this.mb_Imposta_Click);
            // 
            // SetDatetimeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.BoxImpoDataora);
            this.Controls.Add(this.mb_annulla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetDatetimeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.SetDatetimeForm_Load);
            this.BoxImpoDataora.ResumeLayout(false);
            this.BoxImpoDataora.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

       
        private void SetDatetimeForm_Load(object sender, EventArgs e)
        {
 
        }

        #endregion

        private void mb_ok_Click(object sender, EventArgs e)
        {

        }

        private void mb_Imposta_Click(object sender, EventArgs e)
        {
            //imposta data e ora attuali su sistema nel datalogger
            String msg;
            String cap;
            //primo quesito a utente
            cap = pLang.CaptionDomanda();
            msg = pLang.MsgConfSetDatetime();

            // Answering No closes the prompt without contacting the datalogger.
            if (MessageBox.Show(this,msg, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //Utente si vuole continuare, alla fine fornirò msg di esito su cosa è successo
                bool exitres;
                // Filled by the interface call through ref and shown to the user only when that
                // call returns false.
                Int32 errcode = 0;
                msg = "";
                // Wait cursor covers the blocking Modbus call and is put back at once afterwards,
                // before any message box opens.
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                DateTime d = m_Data.Value;
                DateTime o = m_Ora.Value;
                // Fields go in the order day, month, year, hour, minute, second: picking day 5 and
                // time 14:30:00 sends 5, month, year, 14, 30, 0.
                exitres = pComm.IModbusSetDate(d.Day, d.Month, d.Year, o.Hour, o.Minute, o.Second, ref errcode);
                Cursor.Current = Cursors.Default;
                Cursor.Show();
                if (exitres)
                    msg = pLang.MsgOkSetDateTime();
                else
                    msg = pLang.MsgErrSetDateTime(errcode);
                // The result box reuses the group box caption, so its title follows the form's
                // localized resources.
                cap = BoxImpoDataora.Text;
                MessageBox.Show(this, msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
 
        
    }
}
