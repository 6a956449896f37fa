namespace Oblador.AnalogCalibrator.Views
{
    partial class CalcTPointsForm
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
            this.tbT1 = new System.Windows.Forms.TextBox();
            this.tbKVz1 = new System.Windows.Forms.TextBox();
            this.tbKGf1 = new System.Windows.Forms.TextBox();
            this.tbKGf2 = new System.Windows.Forms.TextBox();
            this.tbKVz2 = new System.Windows.Forms.TextBox();
            this.tbT2 = new System.Windows.Forms.TextBox();
            this.tbKGf3 = new System.Windows.Forms.TextBox();
            this.tbKVz3 = new System.Windows.Forms.TextBox();
            this.tbT3 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCalc = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.tbPointsCount = new System.Windows.Forms.TextBox();
            this.tbKGf4 = new System.Windows.Forms.TextBox();
            this.tbKVz4 = new System.Windows.Forms.TextBox();
            this.tbT4 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tbT1
            // 
            this.tbT1.Location = new System.Drawing.Point(12, 31);
            this.tbT1.Name = "tbT1";
            this.tbT1.Size = new System.Drawing.Size(100, 20);
            this.tbT1.TabIndex = 0;
            // 
            // tbKVz1
            // 
            this.tbKVz1.Location = new System.Drawing.Point(118, 31);
            this.tbKVz1.Name = "tbKVz1";
            this.tbKVz1.Size = new System.Drawing.Size(100, 20);
            this.tbKVz1.TabIndex = 1;
            // 
            // tbKGf1
            // 
            this.tbKGf1.Location = new System.Drawing.Point(224, 31);
            this.tbKGf1.Name = "tbKGf1";
            this.tbKGf1.Size = new System.Drawing.Size(100, 20);
            this.tbKGf1.TabIndex = 2;
            // 
            // tbKGf2
            // 
            this.tbKGf2.Location = new System.Drawing.Point(224, 57);
            this.tbKGf2.Name = "tbKGf2";
            this.tbKGf2.Size = new System.Drawing.Size(100, 20);
            this.tbKGf2.TabIndex = 5;
            // 
            // tbKVz2
            // 
            this.tbKVz2.Location = new System.Drawing.Point(118, 57);
            this.tbKVz2.Name = "tbKVz2";
            this.tbKVz2.Size = new System.Drawing.Size(100, 20);
            this.tbKVz2.TabIndex = 4;
            // 
            // tbT2
            // 
            this.tbT2.Location = new System.Drawing.Point(12, 57);
            this.tbT2.Name = "tbT2";
            this.tbT2.Size = new System.Drawing.Size(100, 20);
            this.tbT2.TabIndex = 3;
            // 
            // tbKGf3
            // 
            this.tbKGf3.Location = new System.Drawing.Point(224, 83);
            this.tbKGf3.Name = "tbKGf3";
            this.tbKGf3.Size = new System.Drawing.Size(100, 20);
            this.tbKGf3.TabIndex = 8;
            // 
            // tbKVz3
            // 
            this.tbKVz3.Location = new System.Drawing.Point(118, 83);
            this.tbKVz3.Name = "tbKVz3";
            this.tbKVz3.Size = new System.Drawing.Size(100, 20);
            this.tbKVz3.TabIndex = 7;
            // 
            // tbT3
            // 
            this.tbT3.Location = new System.Drawing.Point(12, 83);
            this.tbT3.Name = "tbT3";
            this.tbT3.Size = new System.Drawing.Size(100, 20);
            this.tbT3.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "АЦП Т";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(156, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "kVz";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(260, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "kGf";
            // 
            // btnCalc
            // 
            this.btnCalc.Location = new System.Drawing.Point(87, 172);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(167, 23);
            this.btnCalc.TabIndex = 12;
            this.btnCalc.Text = "Расчет";
            this.btnCalc.UseVisualStyleBackColor = true;
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridView1.Location = new System.Drawing.Point(0, 201);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(341, 423);
            this.dataGridView1.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 148);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Количество точек:";
            // 
            // tbPointsCount
            // 
            this.tbPointsCount.Location = new System.Drawing.Point(118, 145);
            this.tbPointsCount.Name = "tbPointsCount";
            this.tbPointsCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tbPointsCount.Size = new System.Drawing.Size(63, 20);
            this.tbPointsCount.TabIndex = 15;
            this.tbPointsCount.Text = "17";
            // 
            // tbKGf4
            // 
            this.tbKGf4.Location = new System.Drawing.Point(224, 109);
            this.tbKGf4.Name = "tbKGf4";
            this.tbKGf4.Size = new System.Drawing.Size(100, 20);
            this.tbKGf4.TabIndex = 18;
            // 
            // tbKVz4
            // 
            this.tbKVz4.Location = new System.Drawing.Point(118, 109);
            this.tbKVz4.Name = "tbKVz4";
            this.tbKVz4.Size = new System.Drawing.Size(100, 20);
            this.tbKVz4.TabIndex = 17;
            // 
            // tbT4
            // 
            this.tbT4.Location = new System.Drawing.Point(12, 109);
            this.tbT4.Name = "tbT4";
            this.tbT4.Size = new System.Drawing.Size(100, 20);
            this.tbT4.TabIndex = 16;
            // 
            // CalcTPointsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 624);
            this.Controls.Add(this.tbKGf4);
            this.Controls.Add(this.tbKVz4);
            this.Controls.Add(this.tbT4);
            this.Controls.Add(this.tbPointsCount);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnCalc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbKGf3);
            this.Controls.Add(this.tbKVz3);
            this.Controls.Add(this.tbT3);
            this.Controls.Add(this.tbKGf2);
            this.Controls.Add(this.tbKVz2);
            this.Controls.Add(this.tbT2);
            this.Controls.Add(this.tbKGf1);
            this.Controls.Add(this.tbKVz1);
            this.Controls.Add(this.tbT1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalcTPointsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Рассчитать Т точки";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbT1;
        private System.Windows.Forms.TextBox tbKVz1;
        private System.Windows.Forms.TextBox tbKGf1;
        private System.Windows.Forms.TextBox tbKGf2;
        private System.Windows.Forms.TextBox tbKVz2;
        private System.Windows.Forms.TextBox tbT2;
        private System.Windows.Forms.TextBox tbKGf3;
        private System.Windows.Forms.TextBox tbKVz3;
        private System.Windows.Forms.TextBox tbT3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCalc;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbPointsCount;
        private System.Windows.Forms.TextBox tbKGf4;
        private System.Windows.Forms.TextBox tbKVz4;
        private System.Windows.Forms.TextBox tbT4;
    }
}
