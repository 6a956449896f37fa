namespace CorrectZeroPGAU
{
  partial class CorrectKkvzForm
  {
    private System.ComponentModel.IContainer components = null;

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
      this.label1 = new System.Windows.Forms.Label();
      this.nudKkvz = new System.Windows.Forms.NumericUpDown();
      this.btnWrite = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.nudKkvz)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 15);
      this.label1.Text = "Kkvz:";
      // 
      // nudKkvz
      // 
      this.nudKkvz.Location = new System.Drawing.Point(60, 12);
      this.nudKkvz.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
      this.nudKkvz.Size = new System.Drawing.Size(100, 20);
      // 
      // btnWrite
      // 
      this.btnWrite.Location = new System.Drawing.Point(12, 45);
      this.btnWrite.Size = new System.Drawing.Size(75, 23);
      this.btnWrite.Text = "Записать";
      this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
      // 
      // btnClose
      // 
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(95, 45);
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.Text = "Закрыть";
      // 
      // CorrectKkvzForm
      // 
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(184, 80);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.nudKkvz);
      this.Controls.Add(this.btnWrite);
      this.Controls.Add(this.btnClose);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "K,K,V,Z";
      this.Load += new System.EventHandler(this.CorrectKkvzForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.nudKkvz)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown nudKkvz;
    private System.Windows.Forms.Button btnWrite;
    private System.Windows.Forms.Button btnClose;
  }
}
