namespace Oblador.AnalogCalibrator.Views
{
    partial class FormCalc0iD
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tb0in = new System.Windows.Forms.TextBox();
            this.tbDin = new System.Windows.Forms.TextBox();
            this.btnCalc = new System.Windows.Forms.Button();
            this.btnMeas0 = new System.Windows.Forms.Button();
            this.btnMeasD = new System.Windows.Forms.Button();
            this.calcZero = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ноль:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Диапазон:";
            // 
            // tb0in
            // 
            this.tb0in.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tb0in.Location = new System.Drawing.Point(15, 26);
            this.tb0in.Name = "tb0in";
            this.tb0in.ReadOnly = true;
            this.tb0in.Size = new System.Drawing.Size(116, 26);
            this.tb0in.TabIndex = 2;
            this.tb0in.Text = "0";
            // 
            // tbDin
            // 
            this.tbDin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbDin.Location = new System.Drawing.Point(167, 26);
            this.tbDin.Name = "tbDin";
            this.tbDin.ReadOnly = true;
            this.tbDin.Size = new System.Drawing.Size(119, 26);
            this.tbDin.TabIndex = 4;
            this.tbDin.Text = "0";
            // 
            // btnCalc
            // 
            this.btnCalc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCalc.Location = new System.Drawing.Point(15, 110);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(298, 30);
            this.btnCalc.TabIndex = 8;
            this.btnCalc.Text = "Настроить D";
            this.btnCalc.UseVisualStyleBackColor = true;
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // btnMeas0
            // 
            this.btnMeas0.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMeas0.Location = new System.Drawing.Point(15, 58);
            this.btnMeas0.Name = "btnMeas0";
            this.btnMeas0.Size = new System.Drawing.Size(146, 46);
            this.btnMeas0.TabIndex = 9;
            this.btnMeas0.Text = "Замер 0";
            this.btnMeas0.UseVisualStyleBackColor = true;
            this.btnMeas0.Click += new System.EventHandler(this.btnMeas0_Click);
            // 
            // btnMeasD
            // 
            this.btnMeasD.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMeasD.Location = new System.Drawing.Point(167, 58);
            this.btnMeasD.Name = "btnMeasD";
            this.btnMeasD.Size = new System.Drawing.Size(146, 46);
            this.btnMeasD.TabIndex = 10;
            this.btnMeasD.Text = "Замер D";
            this.btnMeasD.UseVisualStyleBackColor = true;
            this.btnMeasD.Click += new System.EventHandler(this.btnMeasD_Click);
            // 
            // calcZero
            // 
            this.calcZero.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.calcZero.Location = new System.Drawing.Point(15, 146);
            this.calcZero.Name = "calcZero";
            this.calcZero.Size = new System.Drawing.Size(298, 30);
            this.calcZero.TabIndex = 11;
            this.calcZero.Text = "Настроить 0";
            this.calcZero.UseVisualStyleBackColor = true;
            this.calcZero.Click += new System.EventHandler(this.button1_Click);
            // 
            // FormCalc0iD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(327, 182);
            this.Controls.Add(this.calcZero);
            this.Controls.Add(this.btnMeasD);
            this.Controls.Add(this.btnMeas0);
            this.Controls.Add(this.btnCalc);
            this.Controls.Add(this.tbDin);
            this.Controls.Add(this.tb0in);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormCalc0iD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройка 0 и D";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb0in;
        private System.Windows.Forms.TextBox tbDin;
        private System.Windows.Forms.Button btnCalc;
        private System.Windows.Forms.Button btnMeas0;
        private System.Windows.Forms.Button btnMeasD;
        private System.Windows.Forms.Button calcZero;
    }
}
