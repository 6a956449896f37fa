namespace Oblador.AnalogCalibrator.Views
{
    partial class EditSensorForm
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
            this.btnSaveInSens = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbCLK_CFG = new System.Windows.Forms.ComboBox();
            this.lbNumTp = new System.Windows.Forms.Label();
            this.btnRecalcWriteTPoints = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chbNelin = new System.Windows.Forms.CheckBox();
            this.lbReg3Nelin = new System.Windows.Forms.Label();
            this.tbNelin = new System.Windows.Forms.TextBox();
            this.chbInputMux = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Номер датчика:";
            // 
            // btnSaveInSens
            // 
            this.btnSaveInSens.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSaveInSens.Location = new System.Drawing.Point(99, 169);
            this.btnSaveInSens.Name = "btnSaveInSens";
            this.btnSaveInSens.Size = new System.Drawing.Size(264, 30);
            this.btnSaveInSens.TabIndex = 2;
            this.btnSaveInSens.Text = "Сохранить в датчик";
            this.btnSaveInSens.UseVisualStyleBackColor = true;
            this.btnSaveInSens.Click += new System.EventHandler(this.btnSaveInSens_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(446, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Схема генератора автокоррекции нуля предварительного PGA и ЦАП грубого сдвига:";
            // 
            // cbCLK_CFG
            // 
            this.cbCLK_CFG.FormattingEnabled = true;
            this.cbCLK_CFG.Items.AddRange(new object[] {
            "автоподстройка 7кГц, грубая ЦАП 3.5кГц",
            "автоподстройка 7кГц, грубая ЦАП off",
            "автоподстройка 7кГц Random, грубая ЦАП 3.5кГц Random",
            "автоподстройка 7кГц, грубая ЦАП 3.5кГц Random"});
            this.cbCLK_CFG.Location = new System.Drawing.Point(79, 64);
            this.cbCLK_CFG.Name = "cbCLK_CFG";
            this.cbCLK_CFG.Size = new System.Drawing.Size(391, 21);
            this.cbCLK_CFG.TabIndex = 4;
            // 
            // lbNumTp
            // 
            this.lbNumTp.AutoSize = true;
            this.lbNumTp.Location = new System.Drawing.Point(96, 20);
            this.lbNumTp.Name = "lbNumTp";
            this.lbNumTp.Size = new System.Drawing.Size(35, 13);
            this.lbNumTp.TabIndex = 5;
            this.lbNumTp.Text = "label3";
            // 
            // btnRecalcWriteTPoints
            // 
            this.btnRecalcWriteTPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnRecalcWriteTPoints.Location = new System.Drawing.Point(12, 223);
            this.btnRecalcWriteTPoints.Name = "btnRecalcWriteTPoints";
            this.btnRecalcWriteTPoints.Size = new System.Drawing.Size(514, 40);
            this.btnRecalcWriteTPoints.TabIndex = 6;
            this.btnRecalcWriteTPoints.Text = "Пересчитать и записать в датчик температурные точки";
            this.btnRecalcWriteTPoints.UseVisualStyleBackColor = true;
            this.btnRecalcWriteTPoints.Click += new System.EventHandler(this.btnRecalcWriteTPoints_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbInputMux);
            this.groupBox1.Controls.Add(this.chbNelin);
            this.groupBox1.Controls.Add(this.lbReg3Nelin);
            this.groupBox1.Controls.Add(this.tbNelin);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lbNumTp);
            this.groupBox1.Controls.Add(this.btnSaveInSens);
            this.groupBox1.Controls.Add(this.cbCLK_CFG);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(515, 205);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ручное редактирование";
            // 
            // chbNelin
            // 
            this.chbNelin.AutoSize = true;
            this.chbNelin.Location = new System.Drawing.Point(9, 91);
            this.chbNelin.Name = "chbNelin";
            this.chbNelin.Size = new System.Drawing.Size(102, 17);
            this.chbNelin.TabIndex = 9;
            this.chbNelin.Text = "Нелинейность:";
            this.chbNelin.UseVisualStyleBackColor = true;
            this.chbNelin.CheckedChanged += new System.EventHandler(this.chbNelin_CheckedChanged);
            // 
            // lbReg3Nelin
            // 
            this.lbReg3Nelin.AutoSize = true;
            this.lbReg3Nelin.Location = new System.Drawing.Point(223, 92);
            this.lbReg3Nelin.Name = "lbReg3Nelin";
            this.lbReg3Nelin.Size = new System.Drawing.Size(30, 13);
            this.lbReg3Nelin.TabIndex = 8;
            this.lbReg3Nelin.Text = "kLin:";
            // 
            // tbNelin
            // 
            this.tbNelin.Location = new System.Drawing.Point(117, 89);
            this.tbNelin.Name = "tbNelin";
            this.tbNelin.Size = new System.Drawing.Size(100, 20);
            this.tbNelin.TabIndex = 7;
            this.tbNelin.TextChanged += new System.EventHandler(this.tbNelin_TextChanged);
            // 
            // chbInputMux
            // 
            this.chbInputMux.AutoSize = true;
            this.chbInputMux.Location = new System.Drawing.Point(9, 114);
            this.chbInputMux.Name = "chbInputMux";
            this.chbInputMux.Size = new System.Drawing.Size(204, 17);
            this.chbInputMux.TabIndex = 8;
            this.chbInputMux.Text = "Инвертирование входного сигнала";
            this.chbInputMux.UseVisualStyleBackColor = true;
            // 
            // EditSensorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 275);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnRecalcWriteTPoints);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditSensorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Редактирование данных датчика";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSaveInSens;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbCLK_CFG;
        private System.Windows.Forms.Label lbNumTp;
        private System.Windows.Forms.Button btnRecalcWriteTPoints;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbNelin;
        private System.Windows.Forms.Label lbReg3Nelin;
        private System.Windows.Forms.CheckBox chbNelin;
        private System.Windows.Forms.CheckBox chbInputMux;
    }
}
