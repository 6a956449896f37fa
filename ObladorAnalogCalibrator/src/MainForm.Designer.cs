namespace Oblador.AnalogCalibrator
{
    partial class MainForm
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

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.настройкаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.резервированиеДанныхToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLoadData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataToZero = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDumpMemory = new System.Windows.Forms.ToolStripMenuItem();
            this.восстановитьТемпературуToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalc0iDGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.анализToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLogWork = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalcTPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.readerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tscbSensorsCount = new System.Windows.Forms.ToolStripComboBox();
            this.tslVsa = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox2 = new System.Windows.Forms.ToolStripComboBox();
            this.tscbSensorType = new System.Windows.Forms.ToolStripComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbDidgUnit = new System.Windows.Forms.Label();
            this.lbDidgPressure = new System.Windows.Forms.Label();
            this.cmsZero = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.обнулитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbAbs = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbPressureMin = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbPressureMax = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btPriorCalc = new System.Windows.Forms.Button();
            this.lbIsChangedDV = new System.Windows.Forms.Label();
            this.chbDV = new System.Windows.Forms.CheckBox();
            this.lbCoarseOffset = new System.Windows.Forms.Label();
            this.chbCoarseOffset = new System.Windows.Forms.CheckBox();
            this.tbNelin = new System.Windows.Forms.TextBox();
            this.cbLin = new System.Windows.Forms.CheckBox();
            this.btLoadFromDb = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsRecalc = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.сдвинутьНаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCorrectD = new System.Windows.Forms.ToolStripMenuItem();
            this.заполнитьTданныеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillTdataM = new System.Windows.Forms.ToolStripMenuItem();
            this.заполнитьTданные1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCalc0iD = new System.Windows.Forms.ToolStripMenuItem();
            this.сбросToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSaveInProtocol = new System.Windows.Forms.ToolStripMenuItem();
            this.восстановитьИзПротаколаToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbRead = new System.Windows.Forms.ToolStripButton();
            this.tsbWrite = new System.Windows.Forms.ToolStripButton();
            this.tsbRestore = new System.Windows.Forms.ToolStripButton();
            this.tsbStatistic = new System.Windows.Forms.ToolStripButton();
            this.tsbSensLog = new System.Windows.Forms.ToolStripButton();
            this.tsbAutoRead = new System.Windows.Forms.ToolStripButton();
            this.tsbOneRead = new System.Windows.Forms.ToolStripButton();
            this.tstbADCdata = new System.Windows.Forms.ToolStripTextBox();
            this.tsmbSensHardType = new System.Windows.Forms.ToolStripComboBox();
            this.tsbGroupMode = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btT2U0 = new System.Windows.Forms.Button();
            this.btT2Um = new System.Windows.Forms.Button();
            this.btT2Ud = new System.Windows.Forms.Button();
            this.btT2U0set = new System.Windows.Forms.Button();
            this.btT0U0 = new System.Windows.Forms.Button();
            this.btT0Um = new System.Windows.Forms.Button();
            this.btT0Ud = new System.Windows.Forms.Button();
            this.btT0U0set = new System.Windows.Forms.Button();
            this.btT1U0 = new System.Windows.Forms.Button();
            this.btT1Um = new System.Windows.Forms.Button();
            this.btT1Ud = new System.Windows.Forms.Button();
            this.btT1U0set = new System.Windows.Forms.Button();
            this.rbLowT = new System.Windows.Forms.RadioButton();
            this.rbHighT = new System.Windows.Forms.RadioButton();
            this.rbNormalT = new System.Windows.Forms.RadioButton();
            this.dgvCalibrate = new System.Windows.Forms.DataGridView();
            this.cmsSensEnabled = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sensToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditSensor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKPmax = new System.Windows.Forms.ToolStripMenuItem();
            this.bwAutoRead = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.cmsZero.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.cmsRecalc.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalibrate)).BeginInit();
            this.cmsSensEnabled.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.настройкаToolStripMenuItem,
            this.резервированиеДанныхToolStripMenuItem,
            this.tsmiCalc0iDGroup,
            this.анализToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(895, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // настройкаToolStripMenuItem
            // 
            this.настройкаToolStripMenuItem.Name = "настройкаToolStripMenuItem";
            this.настройкаToolStripMenuItem.Size = new System.Drawing.Size(78, 20);
            this.настройкаToolStripMenuItem.Text = "Настройка";
            // 
            // резервированиеДанныхToolStripMenuItem
            // 
            this.резервированиеДанныхToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLoadData,
            this.tsmiDataToZero,
            this.tsmiDumpMemory,
            this.восстановитьТемпературуToolStripMenuItem});
            this.резервированиеДанныхToolStripMenuItem.Name = "резервированиеДанныхToolStripMenuItem";
            this.резервированиеДанныхToolStripMenuItem.Size = new System.Drawing.Size(151, 20);
            this.резервированиеДанныхToolStripMenuItem.Text = "Данные памяти датчика";
            // 
            // tsmiLoadData
            // 
            this.tsmiLoadData.Name = "tsmiLoadData";
            this.tsmiLoadData.Size = new System.Drawing.Size(241, 22);
            this.tsmiLoadData.Text = "Восстановить заводской ноль ";
            this.tsmiLoadData.Click += new System.EventHandler(this.tsmiLoadData_Click);
            // 
            // tsmiDataToZero
            // 
            this.tsmiDataToZero.Name = "tsmiDataToZero";
            this.tsmiDataToZero.Size = new System.Drawing.Size(241, 22);
            this.tsmiDataToZero.Text = "Обнулить датчик";
            this.tsmiDataToZero.Click += new System.EventHandler(this.tsmiDataToZero_Click);
            // 
            // tsmiDumpMemory
            // 
            this.tsmiDumpMemory.Name = "tsmiDumpMemory";
            this.tsmiDumpMemory.Size = new System.Drawing.Size(241, 22);
            this.tsmiDumpMemory.Text = "Дамп памяти";
            this.tsmiDumpMemory.Click += new System.EventHandler(this.tsmiDumpMemory_Click);
            // 
            // восстановитьТемпературуToolStripMenuItem
            // 
            this.восстановитьТемпературуToolStripMenuItem.Name = "восстановитьТемпературуToolStripMenuItem";
            this.восстановитьТемпературуToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.восстановитьТемпературуToolStripMenuItem.Text = "Восстановить температуру";
            this.восстановитьТемпературуToolStripMenuItem.Visible = false;
            // 
            // tsmiCalc0iDGroup
            // 
            this.tsmiCalc0iDGroup.Name = "tsmiCalc0iDGroup";
            this.tsmiCalc0iDGroup.Size = new System.Drawing.Size(108, 20);
            this.tsmiCalc0iDGroup.Text = "Настройка 0 и D";
            this.tsmiCalc0iDGroup.Click += new System.EventHandler(this.tsmiCalc0iDGroup_Click);
            // 
            // анализToolStripMenuItem
            // 
            this.анализToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiInfo,
            this.tsmiLogWork,
            this.tsmiCalcTPoints,
            this.readerToolStripMenuItem});
            this.анализToolStripMenuItem.Name = "анализToolStripMenuItem";
            this.анализToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.анализToolStripMenuItem.Text = "Анализ";
            // 
            // tsmiInfo
            // 
            this.tsmiInfo.Name = "tsmiInfo";
            this.tsmiInfo.Size = new System.Drawing.Size(180, 22);
            this.tsmiInfo.Text = "Info";
            this.tsmiInfo.Click += new System.EventHandler(this.tsmiInfo_Click);
            // 
            // tsmiLogWork
            // 
            this.tsmiLogWork.Name = "tsmiLogWork";
            this.tsmiLogWork.Size = new System.Drawing.Size(180, 22);
            this.tsmiLogWork.Text = "Log действий";
            this.tsmiLogWork.Click += new System.EventHandler(this.tsmiLogWork_Click);
            // 
            // tsmiCalcTPoints
            // 
            this.tsmiCalcTPoints.Name = "tsmiCalcTPoints";
            this.tsmiCalcTPoints.Size = new System.Drawing.Size(180, 22);
            this.tsmiCalcTPoints.Text = "Рассчитать T точки";
            this.tsmiCalcTPoints.Click += new System.EventHandler(this.tsmiCalcTPoints_Click);
            // 
            // readerToolStripMenuItem
            // 
            this.readerToolStripMenuItem.Name = "readerToolStripMenuItem";
            this.readerToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.readerToolStripMenuItem.Text = "Чтение ЦАП";
            this.readerToolStripMenuItem.Click += new System.EventHandler(this.readerToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscbSensorsCount,
            this.tslVsa,
            this.toolStripComboBox1,
            this.toolStripComboBox2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 49);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(895, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tscbSensorsCount
            // 
            this.tscbSensorsCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbSensorsCount.Items.AddRange(new object[] {
            "1 датчик",
            "2 датчика",
            "3 датчика",
            "4 датчика",
            "5 датчиков",
            "6 датчиков",
            "7 датчиков",
            "8 датчиков",
            "9 датчиков",
            "10 датчиков"});
            this.tscbSensorsCount.MaxDropDownItems = 20;
            this.tscbSensorsCount.Name = "tscbSensorsCount";
            this.tscbSensorsCount.Size = new System.Drawing.Size(100, 25);
            this.tscbSensorsCount.SelectedIndexChanged += new System.EventHandler(this.tscbSensorsCount_SelectedIndexChanged);
            // 
            // tslVsa
            // 
            this.tslVsa.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslVsa.AutoSize = false;
            this.tslVsa.Name = "tslVsa";
            this.tslVsa.Size = new System.Drawing.Size(100, 22);
            this.tslVsa.Text = "Vsa=...";
            this.tslVsa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripComboBox1.Items.AddRange(new object[] {
            "Па",
            "кПа",
            "МПа",
            "bar",
            "psi",
            "кгс/см2",
            "мм.рт.ст"});
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(80, 25);
            this.toolStripComboBox1.Visible = false;
            // 
            // toolStripComboBox2
            // 
            this.toolStripComboBox2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripComboBox2.Name = "toolStripComboBox2";
            this.toolStripComboBox2.Size = new System.Drawing.Size(121, 25);
            this.toolStripComboBox2.Visible = false;
            // 
            // tscbSensorType
            // 
            this.tscbSensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbSensorType.Name = "tscbSensorType";
            this.tscbSensorType.Size = new System.Drawing.Size(330, 25);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbDidgUnit);
            this.groupBox1.Controls.Add(this.lbDidgPressure);
            this.groupBox1.Controls.Add(this.lbAbs);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lbPressureMin);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lbPressureMax);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.btPriorCalc);
            this.groupBox1.Controls.Add(this.lbIsChangedDV);
            this.groupBox1.Controls.Add(this.chbDV);
            this.groupBox1.Controls.Add(this.lbCoarseOffset);
            this.groupBox1.Controls.Add(this.chbCoarseOffset);
            this.groupBox1.Controls.Add(this.tbNelin);
            this.groupBox1.Controls.Add(this.cbLin);
            this.groupBox1.Controls.Add(this.btLoadFromDb);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(192, 449);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Аттрибуты датчика";
            // 
            // lbDidgUnit
            // 
            this.lbDidgUnit.AutoSize = true;
            this.lbDidgUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbDidgUnit.Location = new System.Drawing.Point(131, 339);
            this.lbDidgUnit.Name = "lbDidgUnit";
            this.lbDidgUnit.Size = new System.Drawing.Size(58, 26);
            this.lbDidgUnit.TabIndex = 21;
            this.lbDidgUnit.Text = "МПа";
            // 
            // lbDidgPressure
            // 
            this.lbDidgPressure.AutoSize = true;
            this.lbDidgPressure.ContextMenuStrip = this.cmsZero;
            this.lbDidgPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 36.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbDidgPressure.Location = new System.Drawing.Point(0, 285);
            this.lbDidgPressure.Name = "lbDidgPressure";
            this.lbDidgPressure.Size = new System.Drawing.Size(174, 57);
            this.lbDidgPressure.TabIndex = 14;
            this.lbDidgPressure.Text = "00.000";
            // 
            // cmsZero
            // 
            this.cmsZero.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.обнулитьToolStripMenuItem});
            this.cmsZero.Name = "cmsZero";
            this.cmsZero.Size = new System.Drawing.Size(129, 26);
            // 
            // обнулитьToolStripMenuItem
            // 
            this.обнулитьToolStripMenuItem.Name = "обнулитьToolStripMenuItem";
            this.обнулитьToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.обнулитьToolStripMenuItem.Text = "Обнулить";
            this.обнулитьToolStripMenuItem.Click += new System.EventHandler(this.обнулитьToolStripMenuItem_Click);
            // 
            // lbAbs
            // 
            this.lbAbs.AutoSize = true;
            this.lbAbs.Location = new System.Drawing.Point(153, 253);
            this.lbAbs.Name = "lbAbs";
            this.lbAbs.Size = new System.Drawing.Size(12, 13);
            this.lbAbs.TabIndex = 20;
            this.lbAbs.Text = "x";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(105, 253);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "-";
            // 
            // lbPressureMin
            // 
            this.lbPressureMin.AutoSize = true;
            this.lbPressureMin.Location = new System.Drawing.Point(70, 253);
            this.lbPressureMin.Name = "lbPressureMin";
            this.lbPressureMin.Size = new System.Drawing.Size(34, 13);
            this.lbPressureMin.TabIndex = 18;
            this.lbPressureMin.Text = "0.000";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 253);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Давление:";
            // 
            // lbPressureMax
            // 
            this.lbPressureMax.AutoSize = true;
            this.lbPressureMax.Location = new System.Drawing.Point(115, 253);
            this.lbPressureMax.Name = "lbPressureMax";
            this.lbPressureMax.Size = new System.Drawing.Size(34, 13);
            this.lbPressureMax.TabIndex = 16;
            this.lbPressureMax.Text = "0.000";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Oblador.AnalogCalibrator.Properties.Resources.No_Protection;
            this.pictureBox1.ImageLocation = "";
            this.pictureBox1.Location = new System.Drawing.Point(156, 42);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            // 
            // btPriorCalc
            // 
            this.btPriorCalc.Location = new System.Drawing.Point(9, 411);
            this.btPriorCalc.Name = "btPriorCalc";
            this.btPriorCalc.Size = new System.Drawing.Size(171, 32);
            this.btPriorCalc.TabIndex = 15;
            this.btPriorCalc.Text = "Предварительная настройка";
            this.btPriorCalc.UseVisualStyleBackColor = true;
            // 
            // lbIsChangedDV
            // 
            this.lbIsChangedDV.AutoSize = true;
            this.lbIsChangedDV.ForeColor = System.Drawing.Color.Red;
            this.lbIsChangedDV.Location = new System.Drawing.Point(85, 226);
            this.lbIsChangedDV.Name = "lbIsChangedDV";
            this.lbIsChangedDV.Size = new System.Drawing.Size(77, 13);
            this.lbIsChangedDV.TabIndex = 14;
            this.lbIsChangedDV.Text = "Не сохранено";
            // 
            // chbDV
            // 
            this.chbDV.AutoSize = true;
            this.chbDV.Location = new System.Drawing.Point(9, 225);
            this.chbDV.Name = "chbDV";
            this.chbDV.Size = new System.Drawing.Size(79, 17);
            this.chbDV.TabIndex = 13;
            this.chbDV.Text = "датчик ДВ";
            this.chbDV.UseVisualStyleBackColor = true;
            this.chbDV.CheckedChanged += new System.EventHandler(this.chbDV_CheckedChanged);
            // 
            // lbCoarseOffset
            // 
            this.lbCoarseOffset.AutoSize = true;
            this.lbCoarseOffset.Location = new System.Drawing.Point(161, 204);
            this.lbCoarseOffset.Name = "lbCoarseOffset";
            this.lbCoarseOffset.Size = new System.Drawing.Size(13, 13);
            this.lbCoarseOffset.TabIndex = 12;
            this.lbCoarseOffset.Text = "0";
            // 
            // chbCoarseOffset
            // 
            this.chbCoarseOffset.AutoCheck = false;
            this.chbCoarseOffset.AutoSize = true;
            this.chbCoarseOffset.Location = new System.Drawing.Point(9, 202);
            this.chbCoarseOffset.Name = "chbCoarseOffset";
            this.chbCoarseOffset.Size = new System.Drawing.Size(153, 17);
            this.chbCoarseOffset.TabIndex = 11;
            this.chbCoarseOffset.Text = "грубая регулировка нуля";
            this.chbCoarseOffset.UseVisualStyleBackColor = true;
            // 
            // tbNelin
            // 
            this.tbNelin.Enabled = false;
            this.tbNelin.Location = new System.Drawing.Point(148, 177);
            this.tbNelin.MaxLength = 200;
            this.tbNelin.Name = "tbNelin";
            this.tbNelin.Size = new System.Drawing.Size(32, 20);
            this.tbNelin.TabIndex = 10;
            // 
            // cbLin
            // 
            this.cbLin.AutoSize = true;
            this.cbLin.Location = new System.Drawing.Point(9, 179);
            this.cbLin.Name = "cbLin";
            this.cbLin.Size = new System.Drawing.Size(141, 17);
            this.cbLin.TabIndex = 9;
            this.cbLin.Text = "править нелинейность";
            this.cbLin.UseVisualStyleBackColor = true;
            this.cbLin.CheckedChanged += new System.EventHandler(this.cbLin_CheckedChanged);
            // 
            // btLoadFromDb
            // 
            this.btLoadFromDb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btLoadFromDb.Location = new System.Drawing.Point(9, 373);
            this.btLoadFromDb.Name = "btLoadFromDb";
            this.btLoadFromDb.Size = new System.Drawing.Size(171, 32);
            this.btLoadFromDb.TabIndex = 7;
            this.btLoadFromDb.Text = "Загрузить";
            this.btLoadFromDb.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(52, 16);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(128, 20);
            this.textBox1.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "№ТП";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column4,
            this.Column1,
            this.Column2,
            this.Column3});
            this.dataGridView1.ContextMenuStrip = this.cmsRecalc;
            this.dataGridView1.Location = new System.Drawing.Point(9, 69);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new System.Drawing.Size(171, 93);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "Temperature";
            this.Column4.FillWeight = 40.60914F;
            this.Column4.HeaderText = "T";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Rtp";
            dataGridViewCellStyle1.Format = "0.0";
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.FillWeight = 119.797F;
            this.Column1.HeaderText = "Rтп";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "U0";
            dataGridViewCellStyle2.Format = "0.000";
            this.Column2.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column2.FillWeight = 119.797F;
            this.Column2.HeaderText = "U0";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Um";
            dataGridViewCellStyle3.Format = "0.000";
            this.Column3.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column3.FillWeight = 119.797F;
            this.Column3.HeaderText = "Um";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // cmsRecalc
            // 
            this.cmsRecalc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.сдвинутьНаToolStripMenuItem,
            this.tsmiCorrectD,
            this.заполнитьTданныеToolStripMenuItem,
            this.fillTdataM,
            this.заполнитьTданные1ToolStripMenuItem,
            this.tsmiReCalc,
            this.tsmiCalc0iD,
            this.сбросToolStripMenuItem,
            this.toolStripMenuItem1,
            this.tsmiSaveInProtocol,
            this.восстановитьИзПротаколаToolStripMenuItem});
            this.cmsRecalc.Name = "cmsRecalc";
            this.cmsRecalc.Size = new System.Drawing.Size(250, 230);
            // 
            // сдвинутьНаToolStripMenuItem
            // 
            this.сдвинутьНаToolStripMenuItem.Name = "сдвинутьНаToolStripMenuItem";
            this.сдвинутьНаToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.сдвинутьНаToolStripMenuItem.Text = "Сдвинуть 0 на ...";
            this.сдвинутьНаToolStripMenuItem.Click += new System.EventHandler(this.сдвинутьНаToolStripMenuItem_Click);
            // 
            // tsmiCorrectD
            // 
            this.tsmiCorrectD.Name = "tsmiCorrectD";
            this.tsmiCorrectD.Size = new System.Drawing.Size(249, 22);
            this.tsmiCorrectD.Text = "Корректировать диапазон";
            this.tsmiCorrectD.Click += new System.EventHandler(this.tsmiCorrectD_Click);
            // 
            // заполнитьTданныеToolStripMenuItem
            // 
            this.заполнитьTданныеToolStripMenuItem.Name = "заполнитьTданныеToolStripMenuItem";
            this.заполнитьTданныеToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.заполнитьTданныеToolStripMenuItem.Text = "Заполнить T-данные";
            this.заполнитьTданныеToolStripMenuItem.Click += new System.EventHandler(this.заполнитьTданныеToolStripMenuItem_Click);
            // 
            // fillTdataM
            // 
            this.fillTdataM.Name = "fillTdataM";
            this.fillTdataM.Size = new System.Drawing.Size(249, 22);
            this.fillTdataM.Text = "Заполнить T-данные (12П-11М)";
            this.fillTdataM.Click += new System.EventHandler(this.fillTdataM_Click);
            // 
            // заполнитьTданные1ToolStripMenuItem
            // 
            this.заполнитьTданные1ToolStripMenuItem.Name = "заполнитьTданные1ToolStripMenuItem";
            this.заполнитьTданные1ToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.заполнитьTданные1ToolStripMenuItem.Text = "Заполнить T-данные -+1";
            this.заполнитьTданные1ToolStripMenuItem.Click += new System.EventHandler(this.заполнитьTданные1ToolStripMenuItem_Click);
            // 
            // tsmiReCalc
            // 
            this.tsmiReCalc.Name = "tsmiReCalc";
            this.tsmiReCalc.Size = new System.Drawing.Size(249, 22);
            this.tsmiReCalc.Text = "Пересчитать Т-данные";
            this.tsmiReCalc.Click += new System.EventHandler(this.tsmiReCalc_Click);
            // 
            // tsmiCalc0iD
            // 
            this.tsmiCalc0iD.Name = "tsmiCalc0iD";
            this.tsmiCalc0iD.Size = new System.Drawing.Size(249, 22);
            this.tsmiCalc0iD.Text = "Настройка 0 и D";
            this.tsmiCalc0iD.Click += new System.EventHandler(this.tsmiCalc0iD_Click);
            // 
            // сбросToolStripMenuItem
            // 
            this.сбросToolStripMenuItem.Name = "сбросToolStripMenuItem";
            this.сбросToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.сбросToolStripMenuItem.Text = "Сброс";
            this.сбросToolStripMenuItem.Click += new System.EventHandler(this.сбросToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(246, 6);
            // 
            // tsmiSaveInProtocol
            // 
            this.tsmiSaveInProtocol.Name = "tsmiSaveInProtocol";
            this.tsmiSaveInProtocol.Size = new System.Drawing.Size(249, 22);
            this.tsmiSaveInProtocol.Text = "Сохранить в протоколе";
            this.tsmiSaveInProtocol.Click += new System.EventHandler(this.tsmiSaveInProtocol_Click);
            // 
            // восстановитьИзПротаколаToolStripMenuItem
            // 
            this.восстановитьИзПротаколаToolStripMenuItem.Name = "восстановитьИзПротаколаToolStripMenuItem";
            this.восстановитьИзПротаколаToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.восстановитьИзПротаколаToolStripMenuItem.Text = "Восстановить из протокола";
            this.восстановитьИзПротаколаToolStripMenuItem.Click += new System.EventHandler(this.восстановитьИзПротаколаToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Данные первых испытаний";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbEdit,
            this.tsbRead,
            this.tsbWrite,
            this.tsbRestore,
            this.tscbSensorType,
            this.tsbStatistic,
            this.tsbSensLog,
            this.tsbAutoRead,
            this.tsbOneRead,
            this.tstbADCdata,
            this.tsmbSensHardType,
            this.tsbGroupMode});
            this.toolStrip2.Location = new System.Drawing.Point(0, 24);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(895, 25);
            this.toolStrip2.TabIndex = 5;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbEdit
            // 
            this.tsbEdit.CheckOnClick = true;
            this.tsbEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEdit.Image = global::Oblador.AnalogCalibrator.Properties.Resources.Drawing_Warn;
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Margin = new System.Windows.Forms.Padding(0);
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(23, 25);
            this.tsbEdit.Text = "Ручное редактирование данных";
            this.tsbEdit.CheckedChanged += new System.EventHandler(this.tsbEdit_CheckedChanged);
            // 
            // tsbRead
            // 
            this.tsbRead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRead.Image = global::Oblador.AnalogCalibrator.Properties.Resources.readattr;
            this.tsbRead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRead.Name = "tsbRead";
            this.tsbRead.Size = new System.Drawing.Size(23, 22);
            this.tsbRead.Text = "Читать данные(F5)";
            // 
            // tsbWrite
            // 
            this.tsbWrite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWrite.Image = global::Oblador.AnalogCalibrator.Properties.Resources.writeattr;
            this.tsbWrite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWrite.Name = "tsbWrite";
            this.tsbWrite.Size = new System.Drawing.Size(23, 22);
            this.tsbWrite.Text = "Записать данные";
            // 
            // tsbRestore
            // 
            this.tsbRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRestore.Image = global::Oblador.AnalogCalibrator.Properties.Resources._2b9c8bb743641;
            this.tsbRestore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRestore.Name = "tsbRestore";
            this.tsbRestore.Size = new System.Drawing.Size(23, 22);
            this.tsbRestore.Text = "Восстановить данные из протокола";
            // 
            // tsbStatistic
            // 
            this.tsbStatistic.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbStatistic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStatistic.Image = global::Oblador.AnalogCalibrator.Properties.Resources.Charts;
            this.tsbStatistic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStatistic.Name = "tsbStatistic";
            this.tsbStatistic.Size = new System.Drawing.Size(23, 22);
            this.tsbStatistic.Text = "Сбор статистики";
            this.tsbStatistic.Click += new System.EventHandler(this.tsbStatistic_Click);
            // 
            // tsbSensLog
            // 
            this.tsbSensLog.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbSensLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSensLog.Image = global::Oblador.AnalogCalibrator.Properties.Resources.Card;
            this.tsbSensLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSensLog.Name = "tsbSensLog";
            this.tsbSensLog.Size = new System.Drawing.Size(23, 22);
            this.tsbSensLog.Text = "Лог датчика";
            this.tsbSensLog.Click += new System.EventHandler(this.tsbSensLog_Click);
            // 
            // tsbAutoRead
            // 
            this.tsbAutoRead.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbAutoRead.CheckOnClick = true;
            this.tsbAutoRead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAutoRead.Image = global::Oblador.AnalogCalibrator.Properties.Resources.clock;
            this.tsbAutoRead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAutoRead.Name = "tsbAutoRead";
            this.tsbAutoRead.Size = new System.Drawing.Size(23, 22);
            this.tsbAutoRead.Text = "Автоматический съем данных";
            this.tsbAutoRead.CheckedChanged += new System.EventHandler(this.tsbAutoRead_CheckedChanged);
            // 
            // tsbOneRead
            // 
            this.tsbOneRead.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbOneRead.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOneRead.Image = global::Oblador.AnalogCalibrator.Properties.Resources.pointer_finger_hi;
            this.tsbOneRead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOneRead.Name = "tsbOneRead";
            this.tsbOneRead.Size = new System.Drawing.Size(23, 22);
            this.tsbOneRead.Text = "Однократное чтение данных";
            this.tsbOneRead.Click += new System.EventHandler(this.tsbOneRead_Click);
            // 
            // tstbADCdata
            // 
            this.tstbADCdata.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tstbADCdata.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstbADCdata.Name = "tstbADCdata";
            this.tstbADCdata.Size = new System.Drawing.Size(140, 25);
            // 
            // tsmbSensHardType
            // 
            this.tsmbSensHardType.DropDownWidth = 60;
            this.tsmbSensHardType.Items.AddRange(new object[] {
            "PGA",
            "PK",
            "PGA309",
            "PGA900"});
            this.tsmbSensHardType.Name = "tsmbSensHardType";
            this.tsmbSensHardType.Size = new System.Drawing.Size(75, 25);
            this.tsmbSensHardType.Visible = false;
            // 
            // tsbGroupMode
            // 
            this.tsbGroupMode.Checked = true;
            this.tsbGroupMode.CheckOnClick = true;
            this.tsbGroupMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbGroupMode.Image = global::Oblador.AnalogCalibrator.Properties.Resources.shape_group;
            this.tsbGroupMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGroupMode.Name = "tsbGroupMode";
            this.tsbGroupMode.Size = new System.Drawing.Size(128, 22);
            this.tsbGroupMode.Text = "Групповой режим";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.338F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.331F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.331F));
            this.tableLayoutPanel2.Controls.Add(this.btT2U0, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.btT2Um, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.btT2Ud, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.btT2U0set, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.btT0U0, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btT0Um, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.btT0Ud, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.btT0U0set, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.btT1U0, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btT1Um, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.btT1Ud, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.btT1U0set, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.rbLowT, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbHighT, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbNormalT, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(195, 343);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.78125F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.21875F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(697, 180);
            this.tableLayoutPanel2.TabIndex = 12;
            // 
            // btT2U0
            // 
            this.btT2U0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT2U0.Location = new System.Drawing.Point(465, 38);
            this.btT2U0.Margin = new System.Windows.Forms.Padding(1);
            this.btT2U0.Name = "btT2U0";
            this.btT2U0.Size = new System.Drawing.Size(231, 35);
            this.btT2U0.TabIndex = 11;
            this.btT2U0.Text = "U0";
            this.btT2U0.UseVisualStyleBackColor = true;
            // 
            // btT2Um
            // 
            this.btT2Um.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT2Um.Location = new System.Drawing.Point(465, 75);
            this.btT2Um.Margin = new System.Windows.Forms.Padding(1);
            this.btT2Um.Name = "btT2Um";
            this.btT2Um.Size = new System.Drawing.Size(231, 36);
            this.btT2Um.TabIndex = 11;
            this.btT2Um.Text = "Um";
            this.btT2Um.UseVisualStyleBackColor = true;
            // 
            // btT2Ud
            // 
            this.btT2Ud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT2Ud.Location = new System.Drawing.Point(465, 113);
            this.btT2Ud.Margin = new System.Windows.Forms.Padding(1);
            this.btT2Ud.Name = "btT2Ud";
            this.btT2Ud.Size = new System.Drawing.Size(231, 34);
            this.btT2Ud.TabIndex = 19;
            this.btT2Ud.Text = "Настроить диапазон";
            this.btT2Ud.UseVisualStyleBackColor = true;
            // 
            // btT2U0set
            // 
            this.btT2U0set.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT2U0set.Location = new System.Drawing.Point(465, 149);
            this.btT2U0set.Margin = new System.Windows.Forms.Padding(1);
            this.btT2U0set.Name = "btT2U0set";
            this.btT2U0set.Size = new System.Drawing.Size(231, 30);
            this.btT2U0set.TabIndex = 11;
            this.btT2U0set.Text = "Настроить ноль";
            this.btT2U0set.UseVisualStyleBackColor = true;
            // 
            // btT0U0
            // 
            this.btT0U0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT0U0.Location = new System.Drawing.Point(1, 38);
            this.btT0U0.Margin = new System.Windows.Forms.Padding(1);
            this.btT0U0.Name = "btT0U0";
            this.btT0U0.Size = new System.Drawing.Size(230, 35);
            this.btT0U0.TabIndex = 11;
            this.btT0U0.Text = "U0";
            this.btT0U0.UseVisualStyleBackColor = true;
            // 
            // btT0Um
            // 
            this.btT0Um.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT0Um.Location = new System.Drawing.Point(1, 75);
            this.btT0Um.Margin = new System.Windows.Forms.Padding(1);
            this.btT0Um.Name = "btT0Um";
            this.btT0Um.Size = new System.Drawing.Size(230, 36);
            this.btT0Um.TabIndex = 11;
            this.btT0Um.Text = "Um";
            this.btT0Um.UseVisualStyleBackColor = true;
            // 
            // btT0Ud
            // 
            this.btT0Ud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT0Ud.Location = new System.Drawing.Point(1, 113);
            this.btT0Ud.Margin = new System.Windows.Forms.Padding(1);
            this.btT0Ud.Name = "btT0Ud";
            this.btT0Ud.Size = new System.Drawing.Size(230, 34);
            this.btT0Ud.TabIndex = 16;
            this.btT0Ud.Text = "Настроить диапазон";
            this.btT0Ud.UseVisualStyleBackColor = true;
            // 
            // btT0U0set
            // 
            this.btT0U0set.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT0U0set.Location = new System.Drawing.Point(1, 149);
            this.btT0U0set.Margin = new System.Windows.Forms.Padding(1);
            this.btT0U0set.Name = "btT0U0set";
            this.btT0U0set.Size = new System.Drawing.Size(230, 30);
            this.btT0U0set.TabIndex = 11;
            this.btT0U0set.Text = "Настроить ноль";
            this.btT0U0set.UseVisualStyleBackColor = true;
            // 
            // btT1U0
            // 
            this.btT1U0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT1U0.Location = new System.Drawing.Point(233, 38);
            this.btT1U0.Margin = new System.Windows.Forms.Padding(1);
            this.btT1U0.Name = "btT1U0";
            this.btT1U0.Size = new System.Drawing.Size(230, 35);
            this.btT1U0.TabIndex = 12;
            this.btT1U0.Text = "U0";
            this.btT1U0.UseVisualStyleBackColor = true;
            // 
            // btT1Um
            // 
            this.btT1Um.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT1Um.Location = new System.Drawing.Point(233, 75);
            this.btT1Um.Margin = new System.Windows.Forms.Padding(1);
            this.btT1Um.Name = "btT1Um";
            this.btT1Um.Size = new System.Drawing.Size(230, 36);
            this.btT1Um.TabIndex = 12;
            this.btT1Um.Text = "Um";
            this.btT1Um.UseVisualStyleBackColor = true;
            // 
            // btT1Ud
            // 
            this.btT1Ud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT1Ud.Location = new System.Drawing.Point(233, 113);
            this.btT1Ud.Margin = new System.Windows.Forms.Padding(1);
            this.btT1Ud.Name = "btT1Ud";
            this.btT1Ud.Size = new System.Drawing.Size(230, 34);
            this.btT1Ud.TabIndex = 18;
            this.btT1Ud.Text = "Настроить диапазон";
            this.btT1Ud.UseVisualStyleBackColor = true;
            // 
            // btT1U0set
            // 
            this.btT1U0set.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btT1U0set.Location = new System.Drawing.Point(233, 149);
            this.btT1U0set.Margin = new System.Windows.Forms.Padding(1);
            this.btT1U0set.Name = "btT1U0set";
            this.btT1U0set.Size = new System.Drawing.Size(230, 30);
            this.btT1U0set.TabIndex = 12;
            this.btT1U0set.Text = "Настроить ноль";
            this.btT1U0set.UseVisualStyleBackColor = true;
            // 
            // rbLowT
            // 
            this.rbLowT.AutoSize = true;
            this.rbLowT.BackColor = System.Drawing.Color.CornflowerBlue;
            this.rbLowT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbLowT.Location = new System.Drawing.Point(0, 0);
            this.rbLowT.Margin = new System.Windows.Forms.Padding(0);
            this.rbLowT.Name = "rbLowT";
            this.rbLowT.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbLowT.Size = new System.Drawing.Size(232, 37);
            this.rbLowT.TabIndex = 12;
            this.rbLowT.Text = "Нижняя температура";
            this.rbLowT.UseVisualStyleBackColor = false;
            this.rbLowT.CheckedChanged += new System.EventHandler(this.rbLowT_CheckedChanged);
            // 
            // rbHighT
            // 
            this.rbHighT.AutoSize = true;
            this.rbHighT.BackColor = System.Drawing.Color.Coral;
            this.rbHighT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbHighT.Location = new System.Drawing.Point(464, 0);
            this.rbHighT.Margin = new System.Windows.Forms.Padding(0);
            this.rbHighT.Name = "rbHighT";
            this.rbHighT.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbHighT.Size = new System.Drawing.Size(233, 37);
            this.rbHighT.TabIndex = 14;
            this.rbHighT.Text = "верхняя температура";
            this.rbHighT.UseVisualStyleBackColor = false;
            this.rbHighT.CheckedChanged += new System.EventHandler(this.rbHighT_CheckedChanged);
            // 
            // rbNormalT
            // 
            this.rbNormalT.AutoSize = true;
            this.rbNormalT.BackColor = System.Drawing.Color.Green;
            this.rbNormalT.Checked = true;
            this.rbNormalT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbNormalT.Location = new System.Drawing.Point(232, 0);
            this.rbNormalT.Margin = new System.Windows.Forms.Padding(0);
            this.rbNormalT.Name = "rbNormalT";
            this.rbNormalT.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.rbNormalT.Size = new System.Drawing.Size(232, 37);
            this.rbNormalT.TabIndex = 13;
            this.rbNormalT.TabStop = true;
            this.rbNormalT.Text = "Средняя температура";
            this.rbNormalT.UseVisualStyleBackColor = false;
            this.rbNormalT.CheckedChanged += new System.EventHandler(this.rbNormalT_CheckedChanged);
            // 
            // dgvCalibrate
            // 
            this.dgvCalibrate.AllowUserToAddRows = false;
            this.dgvCalibrate.AllowUserToDeleteRows = false;
            this.dgvCalibrate.AllowUserToResizeColumns = false;
            this.dgvCalibrate.AllowUserToResizeRows = false;
            this.dgvCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCalibrate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCalibrate.ContextMenuStrip = this.cmsSensEnabled;
            this.dgvCalibrate.Location = new System.Drawing.Point(195, 77);
            this.dgvCalibrate.MultiSelect = false;
            this.dgvCalibrate.Name = "dgvCalibrate";
            this.dgvCalibrate.ReadOnly = true;
            this.dgvCalibrate.RowHeadersWidth = 24;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvCalibrate.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvCalibrate.Size = new System.Drawing.Size(696, 263);
            this.dgvCalibrate.TabIndex = 13;
            this.dgvCalibrate.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCalibrate_CellClick);
            this.dgvCalibrate.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCalibrate_CellMouseDown);
            // 
            // cmsSensEnabled
            // 
            this.cmsSensEnabled.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sensToolStripMenuItem,
            this.tsmiEditSensor,
            this.tsmiKPmax});
            this.cmsSensEnabled.Name = "cmsSensEnabled";
            this.cmsSensEnabled.Size = new System.Drawing.Size(155, 70);
            this.cmsSensEnabled.Opening += new System.ComponentModel.CancelEventHandler(this.cmsSensEnabled_Opening);
            // 
            // sensToolStripMenuItem
            // 
            this.sensToolStripMenuItem.Name = "sensToolStripMenuItem";
            this.sensToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.sensToolStripMenuItem.Text = "sens";
            this.sensToolStripMenuItem.Click += new System.EventHandler(this.sensToolStripMenuItem_Click);
            // 
            // tsmiEditSensor
            // 
            this.tsmiEditSensor.Name = "tsmiEditSensor";
            this.tsmiEditSensor.Size = new System.Drawing.Size(154, 22);
            this.tsmiEditSensor.Text = "Редактировать";
            this.tsmiEditSensor.Click += new System.EventHandler(this.tsmiEditSensor_Click);
            // 
            // tsmiKPmax
            // 
            this.tsmiKPmax.Name = "tsmiKPmax";
            this.tsmiKPmax.Size = new System.Drawing.Size(154, 22);
            this.tsmiKPmax.Text = "k Pmax";
            this.tsmiKPmax.Click += new System.EventHandler(this.tsmiKPmax_Click);
            // 
            // bwAutoRead
            // 
            this.bwAutoRead.WorkerSupportsCancellation = true;
            this.bwAutoRead.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwAutoRead_DoWork);
            this.bwAutoRead.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwAutoRead_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(895, 523);
            this.Controls.Add(this.dgvCalibrate);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Калибровка датчиков с аналоговым выходом";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.cmsZero.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.cmsRecalc.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalibrate)).EndInit();
            this.cmsSensEnabled.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripComboBox tscbSensorsCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolStripMenuItem настройкаToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox tscbSensorType;
        private System.Windows.Forms.ToolStripButton tsbWrite;
        private System.Windows.Forms.ToolStripButton tsbRead;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbGroupMode;
        private System.Windows.Forms.Button btLoadFromDb;
        private System.Windows.Forms.ToolStripButton tsbRestore;
        private System.Windows.Forms.CheckBox cbLin;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.RadioButton rbLowT;
        private System.Windows.Forms.RadioButton rbNormalT;
        private System.Windows.Forms.RadioButton rbHighT;
        private System.Windows.Forms.DataGridView dgvCalibrate;
        private System.Windows.Forms.TextBox tbNelin;
        private System.Windows.Forms.Button btT1U0set;
        private System.Windows.Forms.Button btT1Ud;
        private System.Windows.Forms.Button btT1Um;
        private System.Windows.Forms.Button btT1U0;
        private System.Windows.Forms.Button btT0U0set;
        private System.Windows.Forms.Button btT0Ud;
        private System.Windows.Forms.Button btT0Um;
        private System.Windows.Forms.Button btT0U0;
        private System.Windows.Forms.Button btT2U0set;
        private System.Windows.Forms.Button btT2Um;
        private System.Windows.Forms.Button btT2Ud;
        private System.Windows.Forms.Button btT2U0;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Label lbCoarseOffset;
        private System.Windows.Forms.CheckBox chbCoarseOffset;
        private System.Windows.Forms.CheckBox chbDV;
        private System.Windows.Forms.Label lbIsChangedDV;
        private System.Windows.Forms.ContextMenuStrip cmsRecalc;
        private System.Windows.Forms.ToolStripMenuItem сдвинутьНаToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem сбросToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem заполнитьTданныеToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillTdataM;
        private System.Windows.Forms.ToolStripMenuItem tsmiReCalc;
        private System.Windows.Forms.ToolStripMenuItem резервированиеДанныхToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiLoadData;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveInProtocol;
        private System.Windows.Forms.ToolStripTextBox tstbADCdata;
        private System.Windows.Forms.ToolStripButton tsbAutoRead;
        private System.Windows.Forms.ToolStripButton tsbOneRead;
        private System.ComponentModel.BackgroundWorker bwAutoRead;
        private System.Windows.Forms.ToolStripButton tsbSensLog;
        private System.Windows.Forms.Button btPriorCalc;
        private System.Windows.Forms.ToolStripMenuItem tsmiDataToZero;
        private System.Windows.Forms.ToolStripMenuItem восстановитьИзПротаколаToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripButton tsbStatistic;
        private System.Windows.Forms.ToolStripLabel tslVsa;
        private System.Windows.Forms.Label lbPressureMax;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbPressureMin;
        private System.Windows.Forms.Label lbAbs;
        private System.Windows.Forms.ToolStripMenuItem заполнитьTданные1ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmsSensEnabled;
        private System.Windows.Forms.ToolStripMenuItem sensToolStripMenuItem;
        private System.Windows.Forms.Label lbDidgPressure;
        private System.Windows.Forms.Label lbDidgUnit;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ContextMenuStrip cmsZero;
        private System.Windows.Forms.ToolStripMenuItem обнулитьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiCalc0iD;
        private System.Windows.Forms.ToolStripMenuItem tsmiCalc0iDGroup;
        private System.Windows.Forms.ToolStripComboBox tsmbSensHardType;
        private System.Windows.Forms.ToolStripMenuItem tsmiDumpMemory;
        private System.Windows.Forms.ToolStripMenuItem tsmiCorrectD;
        private System.Windows.Forms.ToolStripMenuItem анализToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiInfo;
        private System.Windows.Forms.ToolStripMenuItem tsmiLogWork;
        private System.Windows.Forms.ToolStripMenuItem восстановитьТемпературуToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiCalcTPoints;
        private System.Windows.Forms.ToolStripMenuItem readerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditSensor;
        private System.Windows.Forms.ToolStripMenuItem tsmiKPmax;
    }
}
