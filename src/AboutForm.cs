/*
 * Builds a fixed-size information dialog showing a title, two images loaded from embedded
 * resources and an OK button that closes the dialog with DialogResult.OK.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataLoggerREF601R2
{
    public class AboutForm : Form
    {
        private Button mb_ok;
        private Label NomeApplicazione;
        private Label label1;
        private Label label2;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private Label label3;
        private System.ComponentModel.Container components = null;

        public AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The components container is never assigned in InitializeComponent, so it stays null and
        /// only the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
            this.mb_ok = new Button();
            this.NomeApplicazione = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.label3 = new Label();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // mb_ok
            // 
            this.mb_ok.Anchor = AnchorStyles.Bottom;
            this.mb_ok.AutoSize = true;
            this.mb_ok.DialogResult = DialogResult.OK;
            this.mb_ok.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.mb_ok.Image = ((Image)(resources.GetObject("mb_ok.Image")));
            this.mb_ok.ImageAlign = ContentAlignment.MiddleRight;
            this.mb_ok.ImeMode = ImeMode.NoControl;
            this.mb_ok.Location = new Point(79, 225);
            this.mb_ok.Name = "mb_ok";
            this.mb_ok.Size = new Size(135, 30);
            this.mb_ok.TabIndex = 1;
            this.mb_ok.Text = "&Ok";
            this.mb_ok.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.mb_ok.UseVisualStyleBackColor = true;
            // 
            // NomeApplicazione
            // 
            this.NomeApplicazione.AutoSize = true;
            this.NomeApplicazione.Font = new Font("Tahoma", 12.75F);
            this.NomeApplicazione.ImeMode = ImeMode.NoControl;
            this.NomeApplicazione.Location = new Point(11, 21);
            this.NomeApplicazione.Name = "NomeApplicazione";
            this.NomeApplicazione.Size = new Size(270, 21);
            this.NomeApplicazione.TabIndex = 4;
            this.NomeApplicazione.Text = "DRAVEVIO REF601R2  Data Logger v. 1.0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F);
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.Location = new Point(87, 200);
            this.label1.Name = "label1";
            this.label1.Size = new Size(119, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "(c) Copyright 2014 DRAVEVIO";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Tahoma", 9F);
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new Point(39, 176);
            this.label2.Name = "label2";
            this.label2.Size = new Size(82, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "Developed by";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.ImeMode = ImeMode.NoControl;
            this.pictureBox2.Location = new Point(31, 59);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(230, 100);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 8;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = ImeMode.NoControl;
            this.pictureBox1.Location = new Point(123, 175);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(80, 15);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Tahoma", 9F);
            this.label3.ImeMode = ImeMode.NoControl;
            this.label3.Location = new Point(206, 176);
            this.label3.Name = "label3";
            this.label3.Size = new Size(48, 14);
            this.label3.TabIndex = 10;
            this.label3.Text = "for DRAVEVIO";
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(292, 266);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NomeApplicazione);
            this.Controls.Add(this.mb_ok);
            this.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Info";
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
