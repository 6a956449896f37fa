namespace Oblador.AnalogCalibrator.Views
{
    partial class SettingsForm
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
            this.label3 = new System.Windows.Forms.Label();
            this.cbArmType = new System.Windows.Forms.ComboBox();
            this.cbPgaPort = new System.Windows.Forms.ComboBox();
            this.cbAgilentPort = new System.Windows.Forms.ComboBox();
            this.chbSaveToDb = new System.Windows.Forms.CheckBox();
            this.chbEmulator = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Тип стенда:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Порт датчика:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Порт Agilent:";
            // 
            // cbArmType
            // 
            this.cbArmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbArmType.Items.AddRange(new object[] {
            "Ручной",
            "Agilent 34970"});
            this.cbArmType.Location = new System.Drawing.Point(110, 12);
            this.cbArmType.Name = "cbArmType";
            this.cbArmType.Size = new System.Drawing.Size(150, 21);
            this.cbArmType.TabIndex = 1;
            // 
            // cbPgaPort
            // 
            this.cbPgaPort.Location = new System.Drawing.Point(110, 39);
            this.cbPgaPort.Name = "cbPgaPort";
            this.cbPgaPort.Size = new System.Drawing.Size(150, 21);
            this.cbPgaPort.TabIndex = 3;
            // 
            // cbAgilentPort
            // 
            this.cbAgilentPort.Location = new System.Drawing.Point(110, 66);
            this.cbAgilentPort.Name = "cbAgilentPort";
            this.cbAgilentPort.Size = new System.Drawing.Size(150, 21);
            this.cbAgilentPort.TabIndex = 5;
            // 
            // chbSaveToDb
            // 
            this.chbSaveToDb.AutoSize = true;
            this.chbSaveToDb.Location = new System.Drawing.Point(15, 96);
            this.chbSaveToDb.Name = "chbSaveToDb";
            this.chbSaveToDb.Size = new System.Drawing.Size(170, 17);
            this.chbSaveToDb.TabIndex = 6;
            this.chbSaveToDb.Text = "Сохранять данные в БД";
            this.chbSaveToDb.UseVisualStyleBackColor = true;
            // 
            // chbEmulator
            // 
            this.chbEmulator.AutoSize = true;
            this.chbEmulator.Location = new System.Drawing.Point(15, 119);
            this.chbEmulator.Name = "chbEmulator";
            this.chbEmulator.Size = new System.Drawing.Size(170, 17);
            this.chbEmulator.TabIndex = 7;
            this.chbEmulator.Text = "Эмулятор датчика";
            this.chbEmulator.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(104, 148);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "ОК";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(185, 148);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(274, 183);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chbEmulator);
            this.Controls.Add(this.chbSaveToDb);
            this.Controls.Add(this.cbAgilentPort);
            this.Controls.Add(this.cbPgaPort);
            this.Controls.Add(this.cbArmType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройка";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbArmType;
        private System.Windows.Forms.ComboBox cbPgaPort;
        private System.Windows.Forms.ComboBox cbAgilentPort;
        private System.Windows.Forms.CheckBox chbSaveToDb;
        private System.Windows.Forms.CheckBox chbEmulator;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
