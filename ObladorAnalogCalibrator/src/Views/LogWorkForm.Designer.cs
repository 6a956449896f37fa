namespace Oblador.AnalogCalibrator.Views
{
    partial class LogWorkForm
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
            this.nudCount = new System.Windows.Forms.NumericUpDown();
            this.btnLast = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbTpNum = new System.Windows.Forms.TextBox();
            this.btnByTp = new System.Windows.Forms.Button();
            this.btnCompare = new System.Windows.Forms.Button();
            this.dgvActions = new System.Windows.Forms.DataGridView();
            this.tbAction = new System.Windows.Forms.TextBox();
            this.tbSensData = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActions)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Последние:";
            // 
            // nudCount
            // 
            this.nudCount.Location = new System.Drawing.Point(81, 12);
            this.nudCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCount.Name = "nudCount";
            this.nudCount.Size = new System.Drawing.Size(60, 20);
            this.nudCount.TabIndex = 1;
            this.nudCount.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // btnLast
            // 
            this.btnLast.Location = new System.Drawing.Point(147, 10);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(75, 23);
            this.btnLast.TabIndex = 2;
            this.btnLast.Text = "Показать";
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(240, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Номер ТП:";
            // 
            // tbTpNum
            // 
            this.tbTpNum.Location = new System.Drawing.Point(307, 12);
            this.tbTpNum.Name = "tbTpNum";
            this.tbTpNum.Size = new System.Drawing.Size(80, 20);
            this.tbTpNum.TabIndex = 4;
            // 
            // btnByTp
            // 
            this.btnByTp.Location = new System.Drawing.Point(393, 10);
            this.btnByTp.Name = "btnByTp";
            this.btnByTp.Size = new System.Drawing.Size(75, 23);
            this.btnByTp.TabIndex = 5;
            this.btnByTp.Text = "Найти";
            this.btnByTp.UseVisualStyleBackColor = true;
            this.btnByTp.Click += new System.EventHandler(this.btnByTp_Click);
            // 
            // btnCompare
            // 
            this.btnCompare.Location = new System.Drawing.Point(560, 10);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new System.Drawing.Size(130, 23);
            this.btnCompare.TabIndex = 6;
            this.btnCompare.Text = "Сравнить записи";
            this.btnCompare.UseVisualStyleBackColor = true;
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // dgvActions
            // 
            this.dgvActions.AllowUserToAddRows = false;
            this.dgvActions.AllowUserToDeleteRows = false;
            this.dgvActions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvActions.Location = new System.Drawing.Point(12, 40);
            this.dgvActions.MultiSelect = false;
            this.dgvActions.Name = "dgvActions";
            this.dgvActions.ReadOnly = true;
            this.dgvActions.RowHeadersVisible = false;
            this.dgvActions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActions.Size = new System.Drawing.Size(380, 370);
            this.dgvActions.TabIndex = 7;
            this.dgvActions.SelectionChanged += new System.EventHandler(this.dgvActions_SelectionChanged);
            // 
            // tbAction
            // 
            this.tbAction.Location = new System.Drawing.Point(400, 40);
            this.tbAction.Multiline = true;
            this.tbAction.Name = "tbAction";
            this.tbAction.ReadOnly = true;
            this.tbAction.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbAction.Size = new System.Drawing.Size(290, 175);
            this.tbAction.TabIndex = 8;
            this.tbAction.WordWrap = false;
            // 
            // tbSensData
            // 
            this.tbSensData.Location = new System.Drawing.Point(400, 223);
            this.tbSensData.Multiline = true;
            this.tbSensData.Name = "tbSensData";
            this.tbSensData.ReadOnly = true;
            this.tbSensData.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbSensData.Size = new System.Drawing.Size(290, 187);
            this.tbSensData.TabIndex = 9;
            this.tbSensData.WordWrap = false;
            // 
            // LogWorkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(702, 422);
            this.Controls.Add(this.tbSensData);
            this.Controls.Add(this.tbAction);
            this.Controls.Add(this.dgvActions);
            this.Controls.Add(this.btnCompare);
            this.Controls.Add(this.btnByTp);
            this.Controls.Add(this.tbTpNum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.nudCount);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogWorkForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Журнал работы";
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudCount;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbTpNum;
        private System.Windows.Forms.Button btnByTp;
        private System.Windows.Forms.Button btnCompare;
        private System.Windows.Forms.DataGridView dgvActions;
        private System.Windows.Forms.TextBox tbAction;
        private System.Windows.Forms.TextBox tbSensData;
    }
}
