/*
 * Lets an operator choose a serial port, read a sensor's stored zero data, and write a zero
 * correction, but holds no device logic itself. Every device action goes through delegate
 * properties (ReadAll, initSens, AutoCorrectZero, checkZero, setDTR, setRTS and others) that the
 * owner assigns after construction and before the buttons are used. Name/value pairs come from
 * config.xml into the datas dictionary at construction, the chosen port is written back into
 * datas, and datas is written back to config.xml on closing. The 5 V or 12 V supply choice is kept
 * in application Settings and drives DTR, the measured-value choice drives RTS, and the key
 * sequence K, K, V, Z calls redactKkvz.
 */
namespace CorrectZeroPGAU
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Globalization;
  using System.IO.Ports;
  using System.Reflection;
  using System.Windows.Forms;
  using System.Xml;

  using BaseSensor_ns;
  using CorrectZeroPGAU.Properties;
  using Oblador.AnalogCalibrator;

  /// <summary>
  /// The form 2.
  /// </summary>
  public class Form2 : Form
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Form2"/> class.
    /// </summary>
    public Form2()
    {
      this.InitializeComponent();

      var doc = new XmlDocument();
      try
      {
        doc.Load("config.xml");

        foreach (XmlNode node in doc.DocumentElement.ChildNodes)
        {
          var name = node.Attributes.GetNamedItem("name").Value;
          var data = node.Attributes.GetNamedItem("value").Value;
          // Each child of the root needs both name and value attributes, or GetNamedItem returns
          // null and reading Value throws. A repeated name makes Add throw. Either way the loop
          // stops, the pairs already added stay, and the message below is shown.
          this.datas.Add(name, data);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show("Ошибка чтения config.xml" + ex.Message);
      }

      this.Text = this.Text + " " + Assembly.GetExecutingAssembly().GetName().Version.Major + "."
                  + Assembly.GetExecutingAssembly().GetName().Version.Minor + "."
                  + Assembly.GetExecutingAssembly().GetName().Version.Revision;

      // KeyPreview lets the form see keystrokes before the focused control does, which the key
      // sequence in Form2_KeyDown needs.
      this.KeyPreview = true;
      this.KeyDown += this.Form2_KeyDown;

      var ports = SerialPort.GetPortNames();
      this.cbComPort.Items.AddRange(ports);

      // Setting SelectedIndex raises cbComPort_SelectedIndexChanged. IndexOf gives -1 when the
      // saved port is no longer present, or config.xml names none, which leaves nothing selected.
      string savedPort;
      this.datas.TryGetValue("comPort", out savedPort);
      this.cbComPort.SelectedIndex = Array.IndexOf(ports, savedPort);
      // Set explicitly because no change event fires when the index stays at -1.
      this.comPort = savedPort;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the COM port.
    /// </summary>
    public string comPort { get; set; }

    /// <summary>
    /// Gets or sets the check num tp.
    /// </summary>
    public Func<bool> checkNumTp { get; set; }

    /// <summary>
    /// Gets or sets the check zero.
    /// </summary>
    public Func<bool> checkZero { get; set; }

    /// <summary>
    /// Gets or sets the read.
    /// </summary>
    public Action ReadAll { get; set; }

    /// <summary>
    /// Gets or sets the init sens.
    /// </summary>
    public Action initSens { get; set; }

    /// <summary>
    /// Gets or sets the auto correct zero.
    /// </summary>
    public Action<double> AutoCorrectZero { get; set; }

    /// <summary>
    /// Gets or sets the reset zero.
    /// </summary>
    public Action ResetZero { get; set; }

    /// <summary>
    /// Gets or sets the t vsa.
    /// </summary>
    public Action<double> tVsa { get; set; }

    /// <summary>
    /// Gets or sets the needed val.
    /// </summary>
    public Action<double> neededVal { get; set; }

    /// <summary>
    /// Gets or sets the redact kkvz.
    /// </summary>
    public Action redactKkvz { get; set; }

    /// <summary>
    /// Gets or sets the get state of cd.
    /// </summary>
    public Func<bool[]> getStateOfCD { get; set; }

    /// <summary>
    /// Gets or sets the set DTR
    /// </summary>
    public Action<bool> setDTR { get; set; }

    /// <summary>
    /// Gets or sets the set RTS
    /// </summary>
    public Action<bool> setRTS { get; set; }

    /// <summary>
    /// Gets or sets the OUT 0 nom real.
    /// </summary>
    public double OUT0nomReal { get; set; }

    #endregion

    #region Fields

    /// <summary>
    ///   Хранилище настроек.
    /// </summary>
    private readonly Dictionary<string, string> datas = new Dictionary<string, string>();

    /// <summary>
    /// Keys pressed so far for the KKVZ sequence.
    /// </summary>
    private Keys[] kkvzPass = new Keys[4];
               
    #endregion

    #region Methods

    /// <summary>
    /// The form 2_ key down.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void Form2_KeyDown(object sender, KeyEventArgs e)
    {
      // The slots fill in the order K, K, V, and a Z that arrives when exactly those three are
      // held calls redactKkvz. Any other key, or a key out of order, replaces the array with a new
      // one, all Keys.None. Example: K K V Z triggers, and K V resets.
      if (e.KeyCode == Keys.K)
      {
        if (this.kkvzPass[0] == Keys.None && this.kkvzPass[1] == Keys.None && this.kkvzPass[2] == Keys.None
            && this.kkvzPass[3] == Keys.None)
        {
          this.kkvzPass[0] = e.KeyCode;
        }
        else
        {
          if (this.kkvzPass[0] == Keys.K && this.kkvzPass[1] == Keys.None && this.kkvzPass[2] == Keys.None
              && this.kkvzPass[3] == Keys.None)
          {
            this.kkvzPass[1] = e.KeyCode;
          }
          else
          {
            // A third K in a row lands here, so K K K V Z does not trigger and the sequence must
            // start over.
            this.kkvzPass = new Keys[4];
          }
        }
      }
      else if (e.KeyCode == Keys.V)
      {
        if (this.kkvzPass[0] == Keys.K && this.kkvzPass[1] == Keys.K && this.kkvzPass[2] == Keys.None && this.kkvzPass[3] == Keys.None)
        {
          this.kkvzPass[2] = e.KeyCode;
        }
        else
        {
          this.kkvzPass = new Keys[4];
        }
      }
      else if (e.KeyCode == Keys.Z)
      {
        if (this.kkvzPass[0] == Keys.K && this.kkvzPass[1] == Keys.K && this.kkvzPass[2] == Keys.V && this.kkvzPass[3] == Keys.None)
        {
          this.kkvzPass = new Keys[4];
          // The array is cleared before the call, so the next sequence starts empty whatever
          // redactKkvz does.
          this.redactKkvz();
        }
        else
        {
          this.kkvzPass = new Keys[4];
        }
      }
      else
      {
        this.kkvzPass = new Keys[4];
      }
    }

    /// <summary>
    /// The show data.
    /// </summary>
    /// <param name="ps">
    /// The ps.
    /// </param>
    public void ShowData(PgaSensor ps)
    {
      // The sensor type text is the DescriptionAttribute on the DeviceType enum member, found by
      // reflection through the field that has the member's name.
      var att = (DescriptionAttribute)Attribute.GetCustomAttribute(
        ps.DeviceType.GetType().GetField(ps.DeviceType.ToString()), 
        typeof(DescriptionAttribute));

      this.lbTPnum.Text = "Номер ТП: " + ps.TpNumber;
      this.lbSensorType.Text = "Тип датчика: " + att.Description;
      this.lbZeroCount.Text = "Количество обнулений: " + ps.zeroCount;

      var time = string.Empty;
      try
      {
        // ps.date is read as a Windows file time. A value outside DateTime's range throws, and the
        // label then shows the file-time epoch, FromFileTime(0), in local time.
        time = DateTime.FromFileTime(ps.date).ToString();
      }
      catch
      {
        time = DateTime.FromFileTime(0).ToString();
      }

      this.lbLastZero.Text = "Последнее обнуление: " + time;
      // Elements 0 and 2 of getZeros form the "possible" text as "a +b", and element 1 is the
      // current correction. All three are shown with three decimals.
      var zeros = PgaCalculator.getZeros(ps);
      this.lbZeroCorrect.Text = "Возможная корректировка нуля: " + zeros[0].ToString("F3") + " +"
                                + zeros[2].ToString("F3");

      // PGA415031, PGA415032 and PGA415033 are shown in mA, and every other type in V.
      this.lbZeroCorrect.Text += " "
                                 + (ps.DeviceType == DeviceType.PGA415031 || ps.DeviceType == DeviceType.PGA415032 || ps.DeviceType == DeviceType.PGA415033
                                      ? "мA"
                                      : "В");

      this.lbCurrentZeroCorrect.Text = "Текущая корректировка нуля: " + zeros[1].ToString("F3");

      this.lbCurrentZeroCorrect.Text += " "
                                        + (ps.DeviceType == DeviceType.PGA415031 || ps.DeviceType == DeviceType.PGA415032
                                           || ps.DeviceType == DeviceType.PGA415033
                                             ? "мA"
                                             : "В");
      // Both are enabled only here and disabled in ClearData, so restoring and correcting the zero
      // need a sensor to have been shown first.
      this.btnCalcFirstData.Enabled = true;
      this.gbCorrectZero.Enabled = true;
    }

    /// <summary>
    ///   Очищает все данные.
    /// </summary>
    public void ClearData()
    {
      this.lbTPnum.Text = "Номер ТП: ";
      this.lbSensorType.Text = "Тип датчика: ";
      this.lbZeroCount.Text = "Количество обнулений: ";
      this.lbLastZero.Text = "Последнее обнуление: ";
      this.lbZeroCorrect.Text = "Возможная корректировка нуля: ";
      this.lbCurrentZeroCorrect.Text = "Текущая корректировка нуля: ";
      this.btnCalcFirstData.Enabled = false;
      this.gbCorrectZero.Enabled = false;
    }

    /// <summary>
    /// The btn calc first data_ click.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void btnCalcFirstData_Click(object sender, EventArgs e)
    {
      this.ResetZero();
    }

    /// <summary>
    /// The btn read_ click.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void btnRead_Click(object sender, EventArgs e)
    {
      this.ReadAll();
      // When this changes the index, cbUp_SelectedIndexChanged runs, so a saved 12 V choice brings
      // up the warning again and may fall back to 5 V. Proporc also gates the supply-voltage
      // input.
      this.cbUp.SelectedIndex = Settings.Default.CurrentV == 12 ? 1 : 0;
      this.label7.Enabled = Settings.Default.Proporc;
      this.tbtVsa.Enabled = Settings.Default.Proporc;
    }

    /// <summary>
    /// The btn correct_ click.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void btnCorrect_Click(object sender, EventArgs e)
    {
      if (!this.checkNumTp())
      {
        if (MessageBox.Show(
          "Номер ТП подключенного датчика не соответствует номеру ТП в программе. \n Вы уверены что хотите продолжить?", 
          "Внимание", 
          MessageBoxButtons.YesNo, 
          MessageBoxIcon.Exclamation) == DialogResult.No)
        {
          return;
        }
      }

      var separator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
      var current = Convert.ToDouble(
        separator.Equals(".") ? this.tbCurrent.Text.Replace(",", separator) : this.tbCurrent.Text.Replace(".", separator));
      var needed = Convert.ToDouble(
        separator.Equals(".") ? this.tbNecessary.Text.Replace(",", separator) : this.tbNecessary.Text.Replace(".", separator));


      if (Settings.Default.Proporc)
      {
        var unfactVsa = Convert.ToDouble(
             separator.Equals(".") ? this.tbtVsa.Text.Replace(",", separator) : this.tbtVsa.Text.Replace(".", separator));

        this.tVsa(unfactVsa);
        this.neededVal(needed);
        // The formula reduces to (needed − current) × Voltage / unfactVsa. Example: needed 0.5,
        // current 0.52, Voltage 5 and supply 4.8 give −0.02 × 5 / 4.8 ≈ −0.020833. tVsa and
        // neededVal are passed before AutoCorrectZero.
        var correction =needed- current -(needed - current) * (1 - Settings.Default.Voltage / unfactVsa);
        this.AutoCorrectZero(correction);
      }
      else
      {
        // Without Proporc the sign follows the supply choice. With current 0.52 and needed 0.5, 12
        // V (index 1) sends 0.02 and 5 V sends −0.02.
        if (this.cbUp.SelectedIndex == 1)
        {
          this.AutoCorrectZero(current - needed);
        }
        else
        {
          this.AutoCorrectZero(needed - current);
        }
      }
      // checkZero runs after the write, and only a false result is reported.
      if (!this.checkZero())
      {
        MessageBox.Show("Ошибка записи нуля");
      }

    }

    /// <summary>
    /// The cb com port_ selected index changed.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void cbComPort_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The port goes into datas as well as comPort so that closing saves it to config.xml.
      // initSens is checked because the constructor selects a port before the owner can assign the
      // delegate.
      this.comPort = this.datas["comPort"] = this.cbComPort.Text;
      if (this.initSens != null)
      {
        this.initSens();
      }
    }

    /// <summary>
    /// The button 1_ click.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void button1_Click(object sender, EventArgs e)
    {
      // The list is rebuilt from the ports present at this moment.
      this.cbComPort.Items.Clear();
      var ports = SerialPort.GetPortNames();
      this.cbComPort.Items.AddRange(ports);
    }

    /// <summary>
    /// The form 2_ shown.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void Form2_Shown(object sender, EventArgs e)
    {
      try
      {
        // getStateOfCD is read after initSens. Element 0 feeds cbUp and element 1 feeds cbOutput,
        // and any exception from either call is only shown in a message box.
        this.initSens();
        var currentSettings = this.getStateOfCD();

        // A port just opened has DTR low; the saved 12 V choice is offered again (with the
        // warning) instead of being overwritten with 5 V by the change event.
        this.cbUp.SelectedIndex = currentSettings[0] || Settings.Default.CurrentV == 12 ? 1 : 0;
        // A change here runs cbOutput_SelectedIndexChanged, which sends the same state back
        // through setRTS.
        this.cbOutput.SelectedIndex = currentSettings[1] ? 1 : 0;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// The form 2_ form closing_1.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void Form2_FormClosing_1(object sender, FormClosingEventArgs e)
    {
      var doc = new XmlDocument();
      try
      {
        doc.Load("config.xml");

        // Only nodes already in config.xml are updated, and datas entries without a node are not
        // added. A node whose name is missing from datas throws KeyNotFoundException and stops the
        // loop, but the nodes already updated are still saved below.
        foreach (XmlNode node in doc.DocumentElement.ChildNodes)
        {
          var name = node.Attributes.GetNamedItem("name").Value;
          node.Attributes.GetNamedItem("value").Value = this.datas[name];
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show("Ошибка записи в config.xml: " + ex.Message);
      }

      // A config.xml that could not be read leaves no document to save.
      if (doc.DocumentElement != null)
      {
        doc.Save("config.xml");
      }
    }

    /// <summary>
    /// The cb up_ selected index changed.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void cbUp_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Declining 12 V sets the index back to 0, which runs this handler again through the else
      // branch (5 V, Save, setDTR(false)). Then this outer call finishes with the same Save and
      // setDTR(false).
      if (this.cbUp.SelectedIndex == 1)
      {
        if (MessageBox.Show(
          "Переключить на 12В?\nЕсли подключен датчик 5В, то он будет повреждён", 
          "Внимание!", 
          MessageBoxButtons.YesNo, 
          MessageBoxIcon.Warning) == DialogResult.Yes)
        {
          Settings.Default.CurrentV = 12;
        }
        else
        {
          Settings.Default.CurrentV = 5;
          this.cbUp.SelectedIndex = 0;
        }
      }
      else
      {
        Settings.Default.CurrentV = 5;
      }

      // The choice is saved on every change, and DTR is raised only for 12 V (index 1).
      Settings.Default.Save();
      this.setDTR(this.cbUp.SelectedIndex != 0);
    }

    /// <summary>
    /// The cb output_ selected index changed.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void cbOutput_SelectedIndexChanged(object sender, EventArgs e)
    {
      // RTS is raised for index 1, the output signal, and lowered for index 0, the supply voltage.
      this.setRTS(this.cbOutput.SelectedIndex != 0);
    }
/// <summary>
/// The tb tvsa_ text changed.
/// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void tbtVsa_TextChanged(object sender, EventArgs e)
    {
      // An empty box leaves tbNecessary as it is.
      if (this.tbtVsa == null || this.tbtVsa.Text.Length ==0)
      {
        return;
      }
      double result;
      if (double.TryParse(this.tbtVsa.Text, out result))
      {
        // The suggested target follows the entered supply. For example, OUT0nomReal 0.5 and a
        // supply of 4.8 give 0.5 / 5 * 4.8 = 0.48. Text that does not parse leaves tbNecessary
        // unchanged.
        this.tbNecessary.Text = (this.OUT0nomReal / 5 * double.Parse(this.tbtVsa.Text)).ToString();
      }
    }

    #endregion

    /// <summary>
    /// InitializeComponent adds nothing to this container, so it stays null and Dispose skips it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// true if managed resources should be disposed; otherwise, false.
    /// </param>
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
      this.btnCorrect = new System.Windows.Forms.Button();
      this.lbSensorType = new System.Windows.Forms.Label();
      this.tbCurrent = new System.Windows.Forms.TextBox();
      this.lbZeroCorrect = new System.Windows.Forms.Label();
      this.lbLastZero = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.lbZeroCount = new System.Windows.Forms.Label();
      this.lbTPnum = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.btnRead = new System.Windows.Forms.Button();
      this.tbNecessary = new System.Windows.Forms.TextBox();
      this.btnCalcFirstData = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.lbCurrentZeroCorrect = new System.Windows.Forms.Label();
      this.gbCorrectZero = new System.Windows.Forms.GroupBox();
      this.tbtVsa = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.cbComPort = new System.Windows.Forms.ComboBox();
      this.button1 = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.cbUp = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.cbOutput = new System.Windows.Forms.ComboBox();
      this.label5 = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.groupBox1.SuspendLayout();
      this.gbCorrectZero.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnCorrect
      // 
      this.btnCorrect.Location = new System.Drawing.Point(18, 98);
      this.btnCorrect.Name = "btnCorrect";
      this.btnCorrect.Size = new System.Drawing.Size(124, 23);
      this.btnCorrect.TabIndex = 16;
      this.btnCorrect.Text = "Установить";
      this.btnCorrect.UseVisualStyleBackColor = true;
      this.btnCorrect.Click += new System.EventHandler(this.btnCorrect_Click);
      // 
      // lbSensorType
      // 
      this.lbSensorType.AutoSize = true;
      this.lbSensorType.Location = new System.Drawing.Point(15, 33);
      this.lbSensorType.Name = "lbSensorType";
      this.lbSensorType.Size = new System.Drawing.Size(72, 13);
      this.lbSensorType.TabIndex = 24;
      this.lbSensorType.Text = "Тип датчика:";
      // 
      // tbCurrent
      // 
      this.tbCurrent.Location = new System.Drawing.Point(246, 46);
      this.tbCurrent.Name = "tbCurrent";
      this.tbCurrent.Size = new System.Drawing.Size(100, 20);
      this.tbCurrent.TabIndex = 15;
      this.tbCurrent.Text = "0,5";
      // 
      // lbZeroCorrect
      // 
      this.lbZeroCorrect.AutoSize = true;
      this.lbZeroCorrect.Location = new System.Drawing.Point(15, 75);
      this.lbZeroCorrect.Name = "lbZeroCorrect";
      this.lbZeroCorrect.Size = new System.Drawing.Size(175, 13);
      this.lbZeroCorrect.TabIndex = 23;
      this.lbZeroCorrect.Text = "Возможная корректировка нуля:";
      // 
      // lbLastZero
      // 
      this.lbLastZero.AutoSize = true;
      this.lbLastZero.Location = new System.Drawing.Point(15, 61);
      this.lbLastZero.Name = "lbLastZero";
      this.lbLastZero.Size = new System.Drawing.Size(122, 13);
      this.lbLastZero.TabIndex = 22;
      this.lbLastZero.Text = "Последнее обнуление:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(15, 49);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(217, 13);
      this.label1.TabIndex = 14;
      this.label1.Text = "Укажите текущее показание датчика (В):";
      // 
      // lbZeroCount
      // 
      this.lbZeroCount.AutoSize = true;
      this.lbZeroCount.Location = new System.Drawing.Point(15, 47);
      this.lbZeroCount.Name = "lbZeroCount";
      this.lbZeroCount.Size = new System.Drawing.Size(125, 13);
      this.lbZeroCount.TabIndex = 21;
      this.lbZeroCount.Text = "Количество обнулений:";
      // 
      // lbTPnum
      // 
      this.lbTPnum.AutoSize = true;
      this.lbTPnum.Location = new System.Drawing.Point(15, 19);
      this.lbTPnum.Name = "lbTPnum";
      this.lbTPnum.Size = new System.Drawing.Size(62, 13);
      this.lbTPnum.TabIndex = 19;
      this.lbTPnum.Text = "Номер ТП:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(15, 71);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(129, 13);
      this.label2.TabIndex = 17;
      this.label2.Text = "Необходимое значение:";
      // 
      // btnRead
      // 
      this.btnRead.Location = new System.Drawing.Point(16, 115);
      this.btnRead.Name = "btnRead";
      this.btnRead.Size = new System.Drawing.Size(124, 23);
      this.btnRead.TabIndex = 20;
      this.btnRead.Text = "Читать";
      this.btnRead.UseVisualStyleBackColor = true;
      this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
      // 
      // tbNecessary
      // 
      this.tbNecessary.Location = new System.Drawing.Point(246, 68);
      this.tbNecessary.Name = "tbNecessary";
      this.tbNecessary.Size = new System.Drawing.Size(100, 20);
      this.tbNecessary.TabIndex = 18;
      this.tbNecessary.Text = "0,5";
      // 
      // btnCalcFirstData
      // 
      this.btnCalcFirstData.Enabled = false;
      this.btnCalcFirstData.Location = new System.Drawing.Point(15, 12);
      this.btnCalcFirstData.Name = "btnCalcFirstData";
      this.btnCalcFirstData.Size = new System.Drawing.Size(139, 35);
      this.btnCalcFirstData.TabIndex = 25;
      this.btnCalcFirstData.Text = "Восстановить заводской нуль";
      this.btnCalcFirstData.UseVisualStyleBackColor = true;
      this.btnCalcFirstData.Click += new System.EventHandler(this.btnCalcFirstData_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.lbCurrentZeroCorrect);
      this.groupBox1.Controls.Add(this.lbZeroCount);
      this.groupBox1.Controls.Add(this.btnRead);
      this.groupBox1.Controls.Add(this.lbTPnum);
      this.groupBox1.Controls.Add(this.lbSensorType);
      this.groupBox1.Controls.Add(this.lbLastZero);
      this.groupBox1.Controls.Add(this.lbZeroCorrect);
      this.groupBox1.Location = new System.Drawing.Point(12, 146);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(363, 153);
      this.groupBox1.TabIndex = 26;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Чтение данных";
      // 
      // lbCurrentZeroCorrect
      // 
      this.lbCurrentZeroCorrect.AutoSize = true;
      this.lbCurrentZeroCorrect.Location = new System.Drawing.Point(15, 89);
      this.lbCurrentZeroCorrect.Name = "lbCurrentZeroCorrect";
      this.lbCurrentZeroCorrect.Size = new System.Drawing.Size(161, 13);
      this.lbCurrentZeroCorrect.TabIndex = 25;
      this.lbCurrentZeroCorrect.Text = "Текущая корректировка нуля:";
      // 
      // gbCorrectZero
      // 
      this.gbCorrectZero.Controls.Add(this.tbtVsa);
      this.gbCorrectZero.Controls.Add(this.label7);
      this.gbCorrectZero.Controls.Add(this.label1);
      this.gbCorrectZero.Controls.Add(this.tbNecessary);
      this.gbCorrectZero.Controls.Add(this.label2);
      this.gbCorrectZero.Controls.Add(this.btnCorrect);
      this.gbCorrectZero.Controls.Add(this.tbCurrent);
      this.gbCorrectZero.Enabled = false;
      this.gbCorrectZero.Location = new System.Drawing.Point(12, 305);
      this.gbCorrectZero.Name = "gbCorrectZero";
      this.gbCorrectZero.Size = new System.Drawing.Size(363, 130);
      this.gbCorrectZero.TabIndex = 27;
      this.gbCorrectZero.TabStop = false;
      this.gbCorrectZero.Text = "Коррекция";
      // 
      // tbtVsa
      // 
      this.tbtVsa.Enabled = false;
      this.tbtVsa.Location = new System.Drawing.Point(246, 23);
      this.tbtVsa.Name = "tbtVsa";
      this.tbtVsa.Size = new System.Drawing.Size(100, 20);
      this.tbtVsa.TabIndex = 22;
      this.tbtVsa.Text = "0,5";
      this.tbtVsa.TextChanged += new System.EventHandler(this.tbtVsa_TextChanged);
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Enabled = false;
      this.label7.Location = new System.Drawing.Point(15, 26);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(183, 13);
      this.label7.TabIndex = 21;
      this.label7.Text = "Значение напряжения питания (В):";
      // 
      // cbComPort
      // 
      this.cbComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbComPort.FormattingEnabled = true;
      this.cbComPort.Location = new System.Drawing.Point(248, 12);
      this.cbComPort.Name = "cbComPort";
      this.cbComPort.Size = new System.Drawing.Size(92, 21);
      this.cbComPort.TabIndex = 28;
      this.cbComPort.SelectedIndexChanged += new System.EventHandler(this.cbComPort_SelectedIndexChanged);
      // 
      // button1
      // 
      this.button1.BackgroundImage = global::CorrectZeroPGAU.Properties.Resources.workflow2;
      this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.button1.Location = new System.Drawing.Point(346, 8);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(26, 26);
      this.button1.TabIndex = 29;
      this.button1.Tag = "обн";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(181, 15);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(57, 13);
      this.label3.TabIndex = 30;
      this.label3.Text = "Com-порт:";
      // 
      // cbUp
      // 
      this.cbUp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbUp.FormattingEnabled = true;
      this.cbUp.Items.AddRange(new object[] {
            "5 В",
            "12 В"});
      this.cbUp.Location = new System.Drawing.Point(146, 19);
      this.cbUp.Name = "cbUp";
      this.cbUp.Size = new System.Drawing.Size(166, 21);
      this.cbUp.TabIndex = 31;
      this.cbUp.SelectedIndexChanged += new System.EventHandler(this.cbUp_SelectedIndexChanged);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(12, 22);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(118, 13);
      this.label4.TabIndex = 32;
      this.label4.Text = "Напряжение питания:";
      // 
      // cbOutput
      // 
      this.cbOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbOutput.FormattingEnabled = true;
      this.cbOutput.Items.AddRange(new object[] {
            "U питания",
            "Выходной сигнал"});
      this.cbOutput.Location = new System.Drawing.Point(146, 46);
      this.cbOutput.Name = "cbOutput";
      this.cbOutput.Size = new System.Drawing.Size(166, 21);
      this.cbOutput.TabIndex = 33;
      this.cbOutput.SelectedIndexChanged += new System.EventHandler(this.cbOutput_SelectedIndexChanged);
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(11, 49);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(126, 13);
      this.label5.TabIndex = 34;
      this.label5.Text = "Измеряемое значение:";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.cbOutput);
      this.groupBox2.Controls.Add(this.label5);
      this.groupBox2.Controls.Add(this.cbUp);
      this.groupBox2.Controls.Add(this.label4);
      this.groupBox2.Location = new System.Drawing.Point(12, 62);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(363, 78);
      this.groupBox2.TabIndex = 26;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Управление УС-412";
      // 
      // Form2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(389, 441);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.cbComPort);
      this.Controls.Add(this.gbCorrectZero);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.btnCalcFirstData);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "Form2";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Коррекция нуля";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing_1);
      this.Shown += new System.EventHandler(this.Form2_Shown);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.gbCorrectZero.ResumeLayout(false);
      this.gbCorrectZero.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// The designer creates these controls in InitializeComponent. cbUp index 0 means 5 V and index
    /// 1 means 12 V. cbOutput index 0 is the supply voltage and index 1 is the output signal.
    /// </summary>
    private System.Windows.Forms.Button btnCorrect;
    private System.Windows.Forms.Label lbSensorType;
    private System.Windows.Forms.TextBox tbCurrent;
    private System.Windows.Forms.Label lbZeroCorrect;
    private System.Windows.Forms.Label lbLastZero;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lbZeroCount;
    private System.Windows.Forms.Label lbTPnum;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnRead;
    private System.Windows.Forms.TextBox tbNecessary;
    private System.Windows.Forms.Button btnCalcFirstData;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox gbCorrectZero;
    private System.Windows.Forms.ComboBox cbComPort;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label lbCurrentZeroCorrect;
    private System.Windows.Forms.ComboBox cbUp;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox cbOutput;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.TextBox tbtVsa;
    private System.Windows.Forms.Label label7;

    #endregion
  }
}
