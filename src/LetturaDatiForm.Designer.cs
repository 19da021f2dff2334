namespace DataLoggerREF601R2
{
    partial class LetturaDatiForm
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

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LetturaDatiForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.TimerStartAcquisizione = new System.Windows.Forms.Timer(this.components);
            this.TimerChiusuraDialog = new System.Windows.Forms.Timer(this.components);
            this.MsgAcquisizione = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // TimerStartAcquisizione
            // 
            this.TimerStartAcquisizione.Interval = 500;
            this.TimerStartAcquisizione.Tick += new System.EventHandler(this.TimerStartAcquisizione_Tick);
            // 
            // TimerChiusuraDialog
            // 
            this.TimerChiusuraDialog.Interval = 1000;
            this.TimerChiusuraDialog.Tick += new System.EventHandler(this.TimerChiusuraDialog_Tick);
            // 
            // MsgAcquisizione
            // 
            resources.ApplyResources(this.MsgAcquisizione, "MsgAcquisizione");
            this.MsgAcquisizione.BackColor = System.Drawing.Color.AliceBlue;
            this.MsgAcquisizione.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.MsgAcquisizione.Name = "MsgAcquisizione";
            // 
            // LetturaDatiForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.MsgAcquisizione);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LetturaDatiForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.LetturaDatiForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label MsgAcquisizione;
        private System.Windows.Forms.Timer TimerChiusuraDialog;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer TimerStartAcquisizione;


    }
}
