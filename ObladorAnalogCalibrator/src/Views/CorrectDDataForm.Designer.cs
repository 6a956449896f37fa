namespace Oblador.AnalogCalibrator.Views
{
    partial class CorrectDDataForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbLowD = new System.Windows.Forms.TextBox();
            this.tbMediumD = new System.Windows.Forms.TextBox();
            this.tbHiD = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbLow0 = new System.Windows.Forms.TextBox();
            this.tbMedium0 = new System.Windows.Forms.TextBox();
            this.tbHi0 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbLowD
            // 
            this.tbLowD.Location = new System.Drawing.Point(168, 29);
            this.tbLowD.Name = "tbLowD";
            this.tbLowD.Size = new System.Drawing.Size(83, 20);
            this.tbLowD.TabIndex = 0;
            this.tbLowD.Leave += new System.EventHandler(this.tbLow_Leave);
            // 
            // tbMediumD
            // 
            this.tbMediumD.Location = new System.Drawing.Point(168, 55);
            this.tbMediumD.Name = "tbMediumD";
            this.tbMediumD.Size = new System.Drawing.Size(83, 20);
            this.tbMediumD.TabIndex = 1;
            this.tbMediumD.Leave += new System.EventHandler(this.tbMedium_Leave);
            // 
            // tbHiD
            // 
            this.tbHiD.Location = new System.Drawing.Point(168, 81);
            this.tbHiD.Name = "tbHiD";
            this.tbHiD.Size = new System.Drawing.Size(83, 20);
            this.tbHiD.TabIndex = 2;
            this.tbHiD.Leave += new System.EventHandler(this.tbHi_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Low";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Medium";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Hi";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(60, 107);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(143, 107);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tbLow0
            // 
            this.tbLow0.Location = new System.Drawing.Point(79, 29);
            this.tbLow0.Name = "tbLow0";
            this.tbLow0.Size = new System.Drawing.Size(83, 20);
            this.tbLow0.TabIndex = 8;
            this.tbLow0.Leave += new System.EventHandler(this.tbLow0_Leave);
            // 
            // tbMedium0
            // 
            this.tbMedium0.Location = new System.Drawing.Point(79, 55);
            this.tbMedium0.Name = "tbMedium0";
            this.tbMedium0.Size = new System.Drawing.Size(83, 20);
            this.tbMedium0.TabIndex = 9;
            this.tbMedium0.Leave += new System.EventHandler(this.tbMedium0_Leave);
            // 
            // tbHi0
            // 
            this.tbHi0.Location = new System.Drawing.Point(79, 81);
            this.tbHi0.Name = "tbHi0";
            this.tbHi0.Size = new System.Drawing.Size(83, 20);
            this.tbHi0.TabIndex = 10;
            this.tbHi0.Leave += new System.EventHandler(this.tbHi0_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(114, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "U0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(197, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Ud";
            // 
            // CorrectDDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(263, 141);
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbHi0);
            this.Controls.Add(this.tbMedium0);
            this.Controls.Add(this.tbLow0);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbHiD);
            this.Controls.Add(this.tbMediumD);
            this.Controls.Add(this.tbLowD);
            this.Name = "CorrectDDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Корректировка диапазона";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbLowD;
        private System.Windows.Forms.TextBox tbMediumD;
        private System.Windows.Forms.TextBox tbHiD;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox tbLow0;
        private System.Windows.Forms.TextBox tbMedium0;
        private System.Windows.Forms.TextBox tbHi0;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
