namespace DataLoggerREF601R2
{
    partial class CommunicationForm
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form



        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunicationForm));
            this.mb_ok = new System.Windows.Forms.Button();
            this.mb_annulla = new System.Windows.Forms.Button();
            this.m_selBaud = new System.Windows.Forms.ComboBox();
            this.m_SelParity = new System.Windows.Forms.ComboBox();
            this.m_NodoModbus = new System.Windows.Forms.NumericUpDown();
            this.BoxParamComm = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_CTS = new System.Windows.Forms.CheckBox();
            this.m_RTS = new System.Windows.Forms.CheckBox();
            this.m_SelCOM = new System.Windows.Forms.ComboBox();
            this.LabelNodo = new System.Windows.Forms.Label();
            this.Label_Parity = new System.Windows.Forms.Label();
            this.Label_Baud = new System.Windows.Forms.Label();
            this.Label_COM = new System.Windows.Forms.Label();
            this.BoxTestComm = new System.Windows.Forms.GroupBox();
            this.m_TestResult = new System.Windows.Forms.Label();
            this.mb_test = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_NodoModbus)).BeginInit();
            this.BoxParamComm.SuspendLayout();
            this.BoxTestComm.SuspendLayout();
            this.SuspendLayout();
            // 
            // mb_ok
            // 
            resources.ApplyResources(this.mb_ok, "mb_ok");
            this.mb_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mb_ok.Name = "mb_ok";
            this.mb_ok.UseVisualStyleBackColor = true;
            this.mb_ok.Click += new System.EventHandler(this.mb_ok_Click);
            // 
            // mb_annulla
            // 
            resources.ApplyResources(this.mb_annulla, "mb_annulla");
            this.mb_annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mb_annulla.Name = "mb_annulla";
            this.mb_annulla.UseVisualStyleBackColor = true;
            // 
            // m_selBaud
            // 
            resources.ApplyResources(this.m_selBaud, "m_selBaud");
            this.m_selBaud.FormattingEnabled = true;
            this.m_selBaud.Name = "m_selBaud";
            // 
            // m_SelParity
            // 
            resources.ApplyResources(this.m_SelParity, "m_SelParity");
            this.m_SelParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_SelParity.FormattingEnabled = true;
            this.m_SelParity.Name = "m_SelParity";
            // 
            // m_NodoModbus
            // 
            resources.ApplyResources(this.m_NodoModbus, "m_NodoModbus");
            this.m_NodoModbus.Maximum = new decimal(new int[] {
            243,
            0,
            0,
            0});
            this.m_NodoModbus.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NodoModbus.Name = "m_NodoModbus";
            this.m_NodoModbus.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // BoxParamComm
            // 
            resources.ApplyResources(this.BoxParamComm, "BoxParamComm");
            this.BoxParamComm.Controls.Add(this.label1);
            this.BoxParamComm.Controls.Add(this.m_CTS);
            this.BoxParamComm.Controls.Add(this.m_RTS);
            this.BoxParamComm.Controls.Add(this.m_SelCOM);
            this.BoxParamComm.Controls.Add(this.LabelNodo);
            this.BoxParamComm.Controls.Add(this.Label_Parity);
            this.BoxParamComm.Controls.Add(this.Label_Baud);
            this.BoxParamComm.Controls.Add(this.Label_COM);
            this.BoxParamComm.Controls.Add(this.m_NodoModbus);
            this.BoxParamComm.Controls.Add(this.m_SelParity);
            this.BoxParamComm.Controls.Add(this.m_selBaud);
            this.BoxParamComm.Name = "BoxParamComm";
            this.BoxParamComm.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_CTS
            // 
            resources.ApplyResources(this.m_CTS, "m_CTS");
            this.m_CTS.Name = "m_CTS";
            this.m_CTS.UseVisualStyleBackColor = true;
            // 
            // m_RTS
            // 
            resources.ApplyResources(this.m_RTS, "m_RTS");
            this.m_RTS.Name = "m_RTS";
            this.m_RTS.UseVisualStyleBackColor = true;
            // 
            // m_SelCOM
            // 
            resources.ApplyResources(this.m_SelCOM, "m_SelCOM");
            this.m_SelCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_SelCOM.FormattingEnabled = true;
            this.m_SelCOM.Name = "m_SelCOM";
            // 
            // LabelNodo
            // 
            resources.ApplyResources(this.LabelNodo, "LabelNodo");
            this.LabelNodo.Name = "LabelNodo";
            // 
            // Label_Parity
            // 
            resources.ApplyResources(this.Label_Parity, "Label_Parity");
            this.Label_Parity.Name = "Label_Parity";
            // 
            // Label_Baud
            // 
            resources.ApplyResources(this.Label_Baud, "Label_Baud");
            this.Label_Baud.Name = "Label_Baud";
            // 
            // Label_COM
            // 
            resources.ApplyResources(this.Label_COM, "Label_COM");
            this.Label_COM.Name = "Label_COM";
            // 
            // BoxTestComm
            // 
            resources.ApplyResources(this.BoxTestComm, "BoxTestComm");
            this.BoxTestComm.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BoxTestComm.Controls.Add(this.m_TestResult);
            this.BoxTestComm.Name = "BoxTestComm";
            this.BoxTestComm.TabStop = false;
            // 
            // m_TestResult
            // 
            resources.ApplyResources(this.m_TestResult, "m_TestResult");
            this.m_TestResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_TestResult.Name = "m_TestResult";
            // 
            // mb_test
            // 
            resources.ApplyResources(this.mb_test, "mb_test");
            this.mb_test.Name = "mb_test";
            this.mb_test.UseVisualStyleBackColor = true;
            this.mb_test.Click += new System.EventHandler(this.Test_Click);
            // 
            // CommunicationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.mb_test);
            this.Controls.Add(this.BoxTestComm);
            this.Controls.Add(this.BoxParamComm);
            this.Controls.Add(this.mb_annulla);
            this.Controls.Add(this.mb_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommunicationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.CommunicationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_NodoModbus)).EndInit();
            this.BoxParamComm.ResumeLayout(false);
            this.BoxParamComm.PerformLayout();
            this.BoxTestComm.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



    }
}
