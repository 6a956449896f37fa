namespace Oblador.AnalogCalibrator.Views
{
    partial class FormCalc0iDGr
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
            this.lbSensors = new System.Windows.Forms.ListBox();
            this.btnCalc = new System.Windows.Forms.Button();
            this.btnMeas0 = new System.Windows.Forms.Button();
            this.btnMeasD = new System.Windows.Forms.Button();
            this.calcZero = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbSensors
            // 
            this.lbSensors.HorizontalScrollbar = true;
            this.lbSensors.Location = new System.Drawing.Point(15, 12);
            this.lbSensors.Name = "lbSensors";
            this.lbSensors.Size = new System.Drawing.Size(420, 134);
            this.lbSensors.TabIndex = 0;
            // 
            // btnCalc
            // 
            this.btnCalc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCalc.Location = new System.Drawing.Point(15, 208);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(420, 30);
            this.btnCalc.TabIndex = 3;
            this.btnCalc.Text = "Настроить D";
            this.btnCalc.UseVisualStyleBackColor = true;
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // btnMeas0
            // 
            this.btnMeas0.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMeas0.Location = new System.Drawing.Point(15, 156);
            this.btnMeas0.Name = "btnMeas0";
            this.btnMeas0.Size = new System.Drawing.Size(207, 46);
            this.btnMeas0.TabIndex = 1;
            this.btnMeas0.Text = "Замер 0";
            this.btnMeas0.UseVisualStyleBackColor = true;
            this.btnMeas0.Click += new System.EventHandler(this.btnMeas0_Click);
            // 
            // btnMeasD
            // 
            this.btnMeasD.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnMeasD.Location = new System.Drawing.Point(228, 156);
            this.btnMeasD.Name = "btnMeasD";
            this.btnMeasD.Size = new System.Drawing.Size(207, 46);
            this.btnMeasD.TabIndex = 2;
            this.btnMeasD.Text = "Замер D";
            this.btnMeasD.UseVisualStyleBackColor = true;
            this.btnMeasD.Click += new System.EventHandler(this.btnMeasD_Click);
            // 
            // calcZero
            // 
            this.calcZero.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.calcZero.Location = new System.Drawing.Point(15, 244);
            this.calcZero.Name = "calcZero";
            this.calcZero.Size = new System.Drawing.Size(420, 30);
            this.calcZero.TabIndex = 4;
            this.calcZero.Text = "Настроить 0";
            this.calcZero.UseVisualStyleBackColor = true;
            this.calcZero.Click += new System.EventHandler(this.calcZero_Click);
            // 
            // FormCalc0iDGr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 286);
            this.Controls.Add(this.calcZero);
            this.Controls.Add(this.btnMeasD);
            this.Controls.Add(this.btnMeas0);
            this.Controls.Add(this.btnCalc);
            this.Controls.Add(this.lbSensors);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormCalc0iDGr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройка 0 и D (группа)";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox lbSensors;
        private System.Windows.Forms.Button btnCalc;
        private System.Windows.Forms.Button btnMeas0;
        private System.Windows.Forms.Button btnMeasD;
        private System.Windows.Forms.Button calcZero;
    }
}
