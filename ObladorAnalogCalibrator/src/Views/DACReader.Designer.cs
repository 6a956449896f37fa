namespace Oblador.AnalogCalibrator.Views
{
    partial class DACReader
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbTindex = new System.Windows.Forms.TextBox();
            this.tbZeroDAC = new System.Windows.Forms.TextBox();
            this.tbGainDAC = new System.Windows.Forms.TextBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.chbAuto = new System.Windows.Forms.CheckBox();
            this.lbError = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "TIndex:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(98, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Zero DAC:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(184, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Gain DAC:";
            // 
            // tbTindex
            // 
            this.tbTindex.Location = new System.Drawing.Point(15, 25);
            this.tbTindex.Name = "tbTindex";
            this.tbTindex.ReadOnly = true;
            this.tbTindex.Size = new System.Drawing.Size(80, 20);
            this.tbTindex.TabIndex = 3;
            // 
            // tbZeroDAC
            // 
            this.tbZeroDAC.Location = new System.Drawing.Point(101, 25);
            this.tbZeroDAC.Name = "tbZeroDAC";
            this.tbZeroDAC.ReadOnly = true;
            this.tbZeroDAC.Size = new System.Drawing.Size(80, 20);
            this.tbZeroDAC.TabIndex = 4;
            // 
            // tbGainDAC
            // 
            this.tbGainDAC.Location = new System.Drawing.Point(187, 25);
            this.tbGainDAC.Name = "tbGainDAC";
            this.tbGainDAC.ReadOnly = true;
            this.tbGainDAC.Size = new System.Drawing.Size(80, 20);
            this.tbGainDAC.TabIndex = 5;
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(15, 55);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(90, 23);
            this.btnRead.TabIndex = 6;
            this.btnRead.Text = "Прочитать";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // chbAuto
            // 
            this.chbAuto.AutoSize = true;
            this.chbAuto.Location = new System.Drawing.Point(120, 59);
            this.chbAuto.Name = "chbAuto";
            this.chbAuto.Size = new System.Drawing.Size(50, 17);
            this.chbAuto.TabIndex = 7;
            this.chbAuto.Text = "Авто";
            this.chbAuto.UseVisualStyleBackColor = true;
            this.chbAuto.CheckedChanged += new System.EventHandler(this.chbAuto_CheckedChanged);
            // 
            // lbError
            // 
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(12, 86);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(255, 30);
            this.lbError.TabIndex = 8;
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // DACReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 122);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.chbAuto);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.tbGainDAC);
            this.Controls.Add(this.tbZeroDAC);
            this.Controls.Add(this.tbTindex);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DACReader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Чтение ЦАП";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DACReader_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbTindex;
        private System.Windows.Forms.TextBox tbZeroDAC;
        private System.Windows.Forms.TextBox tbGainDAC;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.CheckBox chbAuto;
        private System.Windows.Forms.Label lbError;
        private System.Windows.Forms.Timer timer;
    }
}
