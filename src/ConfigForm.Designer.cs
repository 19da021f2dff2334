namespace DataLoggerREF601R2
{
    partial class ConfigForm
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.Container components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.mb_annulla = new System.Windows.Forms.Button();
            this.mb_ok = new System.Windows.Forms.Button();
            this.LabelLingua = new System.Windows.Forms.Label();
            this.m_SelLingua = new System.Windows.Forms.ComboBox();
            this.BoxImpoDisplay = new System.Windows.Forms.GroupBox();
            this.BoxImpoDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // mb_annulla
            // 
            resources.ApplyResources(this.mb_annulla, "mb_annulla");
            this.mb_annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mb_annulla.Name = "mb_annulla";
            this.mb_annulla.UseVisualStyleBackColor = true;
            // 
            // mb_ok
            // 
            resources.ApplyResources(this.mb_ok, "mb_ok");
            this.mb_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mb_ok.Name = "mb_ok";
            this.mb_ok.UseVisualStyleBackColor = true;
            this.mb_ok.Click += new System.EventHandler(this.mb_ok_Click);
            // 
            // LabelLingua
            // 
            resources.ApplyResources(this.LabelLingua, "LabelLingua");
            this.LabelLingua.Name = "LabelLingua";
            // 
            // m_SelLingua
            // 
            resources.ApplyResources(this.m_SelLingua, "m_SelLingua");
            this.m_SelLingua.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_SelLingua.FormattingEnabled = true;
            this.m_SelLingua.Name = "m_SelLingua";
            // 
            // BoxImpoDisplay
            // 
            resources.ApplyResources(this.BoxImpoDisplay, "BoxImpoDisplay");
            this.BoxImpoDisplay.Controls.Add(this.m_SelLingua);
            this.BoxImpoDisplay.Controls.Add(this.LabelLingua);
            this.BoxImpoDisplay.Name = "BoxImpoDisplay";
            this.BoxImpoDisplay.TabStop = false;
            // 
            // ConfigForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.BoxImpoDisplay);
            this.Controls.Add(this.mb_annulla);
            this.Controls.Add(this.mb_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.BoxImpoDisplay.ResumeLayout(false);
            this.BoxImpoDisplay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.Windows.Forms.Button mb_annulla;
        private System.Windows.Forms.Button mb_ok;
        private System.Windows.Forms.Label LabelLingua;
        private System.Windows.Forms.ComboBox m_SelLingua;
        private System.Windows.Forms.GroupBox BoxImpoDisplay;
    }
}
