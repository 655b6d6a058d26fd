namespace BELLERO
{
partial class SingleStudentPrintForm {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.miGenerate = new System.Windows.Forms.ToolStripMenuItem();
      this.pbCertificate = new System.Windows.Forms.PictureBox();
      this.PrintDocument1 = new System.Drawing.Printing.PrintDocument();
      this.pdPrint = new System.Windows.Forms.PrintDialog();
      this.panelMain = new System.Windows.Forms.Panel();
      this.menuStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbCertificate)).BeginInit();
      this.panelMain.SuspendLayout();
      this.SuspendLayout();
      //
      // menuStrip1
      //
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miGenerate });
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(665, 24);
      this.menuStrip1.TabIndex = 0;
      this.menuStrip1.Text = "menuStrip1";
      //
      // miGenerate
      //
      this.miGenerate.Enabled = false;
      this.miGenerate.Name = "miGenerate";
      this.miGenerate.Size = new System.Drawing.Size(145, 20);
      this.miGenerate.Text = "Print Certificate 列印證書";
      this.miGenerate.Click += new System.EventHandler(this.miGenerate_Click);
      //
      // pbCertificate
      //
      this.pbCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.pbCertificate.Location = new System.Drawing.Point(0, 0);
      this.pbCertificate.Name = "pbCertificate";
      this.pbCertificate.Size = new System.Drawing.Size(665, 527);
      this.pbCertificate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pbCertificate.TabIndex = 1;
      this.pbCertificate.TabStop = false;
      //
      // PrintDocument1
      //
      this.PrintDocument1.PrintPage += this.printCert;
      //
      // panelMain
      //
      this.panelMain.AutoSize = true;
      this.panelMain.Controls.Add(this.pbCertificate);
      this.panelMain.Location = new System.Drawing.Point(0, 24);
      this.panelMain.Name = "panelMain";
      this.panelMain.Size = new System.Drawing.Size(668, 531);
      this.panelMain.TabIndex = 2;
      this.panelMain.Visible = false;
      //
      // SingleStudentPrintForm
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(665, 551);
      this.Controls.Add(this.panelMain);
      this.Controls.Add(this.menuStrip1);
      this.MainMenuStrip = this.menuStrip1;
      this.Name = "SingleStudentPrintForm";
      this.Text = "BELLERO Certificate";
      this.Load += new System.EventHandler(this.SingleStudentPrintForm_Load);
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbCertificate)).EndInit();
      this.panelMain.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

	private System.Windows.Forms.MenuStrip menuStrip1;
	private System.Windows.Forms.ToolStripMenuItem miGenerate;
	private System.Windows.Forms.PictureBox pbCertificate;
    private System.Drawing.Printing.PrintDocument PrintDocument1;
    private System.Windows.Forms.PrintDialog pdPrint;
    private System.Windows.Forms.Panel panelMain;
}
}
