/*
 * MainForm is the main window of a calibration tool for sensors with an analog output. It holds no
 * calibration logic of its own: the controller assigns delegate properties and subscribes to
 * events, and each button, menu item or key press forwards to one of them, then refreshes the
 * grids and button states. Sensor buttons in toolStrip1 are rebuilt from the sensor-count combo
 * and tagged with zero-based indexes; the checked button is the current sensor, and its index
 * matches the sensor's row in dgvCalibrate. Current binds the left panel's controls to one sensor.
 * isSavedProtocol tracks unsaved edits for warnings. A BackgroundWorker polls ADC reads, and a
 * reference sensor on a serial port pushes pressure readings that are marshalled to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Oblador.Controls;
using System.Xml;
using System.Threading;
using log4net;
using Oblador.AnalogCalibrator.Views;

namespace Oblador.AnalogCalibrator
{
    /// <summary>
    /// Я – Главная форма.
    /// Содержу в себе всякие датчики, которые иностранцы зовут сенсорами
    /// </summary>
    public partial class MainForm : Form
    {
        private static readonly ILog LOG = LogManager.GetLogger(typeof(MainForm));

        //Количество дополнительных "штучек" в toolStrip1, помимо датчиков.
        //Можно было бы их перебрать, но тогда они нигде не будут использоваться.
        private const int toolStrip1AnotherCount = 4;

        /// <summary>
        /// Backing field of Current. It is assigned last in the setter, so while the setter runs it
        /// still refers to the previous sensor.
        /// </summary>
        private BaseSensor_ns.ISensor currentSensor;

        /// <summary>
        /// Handed to LogWorkForm in tsmiLogWork_Click; the form itself does nothing else with it.
        /// </summary>
        public SensWorker sw { get; set; }

        /// <summary>
        /// Created in MainForm_Load over a serial port. It stays null when construction throws, and
        /// FormClosing checks for that before calling end.
        /// </summary>
        private ExemplarySens exemplarySens;

        /// <summary>
        /// Starts true. Edits such as load, DV, zero shift, T-data fill or recalc, reset, 0/D calc
        /// and range correction set it false; Restore and a successful save set it true. It only
        /// drives the "not saved" warnings; closing asks isProtocolSave instead.
        /// </summary>
        private bool isSavedProtocol = true;

        /// <summary>
        /// Write-only display of a measured voltage. NaN shows "Vsa=y"; otherwise three decimals
        /// are shown, e.g. 4.98765 becomes "Vsa=4.988".
        /// </summary>
        public double measVsa
        {
            set { tslVsa.Text = "Vsa=" + (double.IsNaN(value) ? "y" : value.ToString("F3")); }
        }

        /// <summary>
        /// From here on, the form's actions are delegates the controller assigns. Most handlers
        /// call them without a null test, so each one must be set before its control is used. Only
        /// SensorsCountChanged and SensorTypeChanged are tested for null.
        /// </summary>
        public Action<bool> setNelin { get; set; }
        public Action<bool> setDV { get; set; }
        public Action invert1isp { get; set; }
        public Action<double> offsetZero { get; set; }
        public Action<int> fillTdata { get; set; }
        public Action<double, double> recalcTdata { get; set; }
        /// <summary>
        /// The bool argument is Sets.Default.isControlSumEx, as passed by the Read button and F5.
        /// </summary>
        public Action<bool> ReadAll { get; set; }
        public Action ReadAllCache { get; set; }
        public Action WriteAll { get; set; }
        public Action WriteAllCache { get; set; }
        public Action ResetZero { get; set; }
        public Action Restore { get; set; }
        public Action PriorCalc { get; set; }
        /// <summary>
        /// The int argument of U0, Um, calculateD and CalibrateZero is the temperature column: 0
        /// low, 1 medium, 2 high. It matches the btT0, btT1 and btT2 button columns.
        /// </summary>
        public Action<int> U0 { get; set; }
        public Action<double> setKPmax { get; set; }
        public Func<LogWorker> getLogWorker { get; set; }

        public Action<int> calculateD { get; set; }
        public Action<int> Um { get; set; }
        public Action<int> CalibrateZero { get; set; }
        public Action<int> SensorsCountChanged { get; set; }
        /// <summary>
        /// Supplies the points that tsmiCalcTPoints_Click passes, together with the current
        /// calculator, to CalcTPointsForm.
        /// </summary>
        public Func<BaseSensor_ns.LogPoint[]> GetLog { get; set; }
        public Action LoadFromDb { get; set; }
        public Action correctDData { get; set; }
        public Action SaveInProtocol { get; set; }
        public Action SensorTypeChanged { get; set; }
        public Func<bool> IsTypeError { get; set; }
        public Action GroupModeChanged { get; set; }
        public Action ShowSettings { get; set; }
        /// <summary>
        /// Receives the dgvCalibrate current row index. A false result keeps that sensor's
        /// temperature buttons disabled.
        /// </summary>
        public Func<int, bool> isReadedSens { get; set; }
        public Func<double[]> getT { get; set; }
        public Action RefreshSets { get; set; }
        public Action resetData { get; set; }
        public Action dataToZero { get; set; }
        public Func<bool[]> getAllEnabled { get; set; }
        /// <summary>
        /// Consulted only in MainForm_FormClosing, independently of the isSavedProtocol field.
        /// </summary>
        public Func<bool> isProtocolSave { get; set; }

        /// <summary>
        /// A public field rather than a property like its neighbours. updateEnabledButtonsTx
        /// disables every temperature button when it returns false.
        /// </summary>
        public Func<bool> isCanCalcTempPoints;

        /// <summary>
        /// Reads the check box, which the Current setter binds to the current sensor's DV property.
        /// </summary>
        public bool isDVSet
        {
            get { return chbDV.Checked; }
        }

        /// <summary>
        /// Датчик, связанный с таблицами
        /// </summary>
        public BaseSensor_ns.ISensor Current
        {
            get { return currentSensor; }
            // Order matters here. The pending TP number is written to the old sensor first, then
            // every bound control is detached and rebound to value, and only then is currentSensor
            // replaced. value must not be null, because FirstTestData is read from it directly.
            set
            {
                // Pushes text typed in the TP box into the outgoing sensor before its binding is
                // cleared; without this, an uncommitted number would be lost on switching.
                EndEdit();
                // Mono leaves a cleared binding on its control's events, where it would go on writing
                // the control into the previous sensor; such a binding is made to write nothing.
                foreach (Control c in new Control[] { textBox1, tbNelin, cbLin, chbDV, chbCoarseOffset })
                    foreach (Binding b in c.DataBindings) b.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                dataGridView1.DataBindings.Clear();
                // The grid binds straight to the sensor's FirstTestData list (Mono's grid takes
                // only a list as its DataSource, not the sensor with a DataMember).
                dataGridView1.DataMember = "";

                dataGridView1.DataSource = value.FirstTestData;

                lbAbs.DataBindings.Clear();
                // AbsString is shown as is in the small label next to the pressure range.
                lbAbs.DataBindings.Add("Text", value, "AbsString");

                textBox1.DataBindings.Clear();
                textBox1.DataBindings.Add("Text", value, "TpNumber");

                tbNelin.DataBindings.Clear();
                tbNelin.DataBindings.Add("Text", value, "Nelin");
                // Index 0 exists because the binding was just added as the only one. "F2" shows
                // Nelin with two decimals, e.g. 0.5 as "0.50".
                tbNelin.DataBindings[0].FormattingEnabled = true;
                tbNelin.DataBindings[0].FormatString = "F2";

                lbPressureMax.DataBindings.Clear();
                lbPressureMax.DataBindings.Add("Text", value, "Pnommax");
                lbPressureMax.DataBindings[0].FormattingEnabled = true;
                // "0.###" drops trailing zeros and keeps at most three decimals, e.g. 1.6 shows
                // "1.6" and 0.0625 shows "0.063".
                lbPressureMax.DataBindings[0].FormatString = "0.###";

                lbPressureMin.DataBindings.Clear();
                lbPressureMin.DataBindings.Add("Text", value, "Pnommin");
                lbPressureMin.DataBindings[0].FormattingEnabled = true;
                lbPressureMin.DataBindings[0].FormatString = "0.###";
                
                cbLin.DataBindings.Clear();
                cbLin.DataBindings.Add("Checked", value, "useNelin");

                // Keeps an already opened info window in step with the newly selected sensor.
                if (infoForm!=null) infoForm.InfoText = value.ToString();

                // Invoking the event needs at least one subscriber, otherwise it throws
                // NullReferenceException. With several subscribers, the last one's value is used.
                var cfo=coarseOffsetValue.Invoke();

                // For example, a value of 3 checks the box and shows "3", and 0 clears it. Both
                // controls are then bound to isCoarseOffset and coarseOffsetValue below, so the
                // sensor's own values take over once the bindings read.
                chbCoarseOffset.Checked = cfo != 0; 
                lbCoarseOffset.Text = cfo.ToString();

                // The box only shows the new sensor's DV here; its change handler would mark the
                // protocol unsaved and the previous sensor's DV as changed.
                chbDV.CheckedChanged -= chbDV_CheckedChanged;
                chbDV.DataBindings.Clear();
                chbDV.DataBindings.Add("Checked", value, "DV");
                chbDV.CheckedChanged += chbDV_CheckedChanged;
                chbCoarseOffset.DataBindings.Clear();
                chbCoarseOffset.DataBindings.Add("Checked", value, "isCoarseOffset");
                lbIsChangedDV.DataBindings.Clear();
                lbIsChangedDV.DataBindings.Add("Visible", value, "isChangedDV");
                lbCoarseOffset.DataBindings.Clear();
                lbCoarseOffset.DataBindings.Add("Text", value, "coarseOffsetValue");

                // Stored only after every binding points at value, so code that reads Current from
                // here on sees the new sensor.
                currentSensor = value;
            }
        }

        /// <summary>
        /// Starts checked in the designer, is restored from Sets.Default.groupMode in OnShown, and
        /// is saved back on closing.
        /// </summary>
        public bool IsGroupMode
        {
            get { return tsbGroupMode.Checked; }
        }

        /// <summary>
        /// The combo is filled by SetCalculators with ICalculator items. Nothing selected gives
        /// null, and callers such as the load handler then dereference it.
        /// </summary>
        public ICalculator GetCalculator()
        {
            return (ICalculator)tscbSensorType.SelectedItem;
        }

        public bool GetUseNelin()
        {
            return cbLin.Checked;
        }

        /// <summary>
        /// Receives the zero-based sensor index, i.e. the Tag of the checked sensor button. It is
        /// raised without a null check.
        /// </summary>
        public event Action<int> SelectSensor;
        public event Action openDACReader;
        /// <summary>
        /// Called on the UI thread for a single read and on the worker thread during auto-read, so
        /// the subscriber is used from both threads. Its string goes into tstbADCdata.
        /// </summary>
        public event Func<string> oneReadClick;
        public event Func<int> coarseOffsetValue;
        public event Action calc0D;
        public event Action calc0DGroup;
        public event Action dumpMemory;

        /// <summary>
        /// n is an item index in toolStrip1, not a sensor index. Callers add
        /// toolStrip1AnotherCount: row 2 becomes item 6, which is button "3" with Tag 2.
        /// PerformClick runs SelectSensor_Click.
        /// </summary>
        public void selectSensorClick(int n)
        {
            this.toolStrip1.Items[n].PerformClick();
        }

        /// <summary>
        /// Я – Конструктор
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            this.Text = this.Text + " " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString();
            
            // The hidden hardware-type combo starts on its first entry.
            tsmbSensHardType.SelectedIndex = 0;
            
            // The lock icon is visible exactly while manual editing (tsbEdit) is switched on.
            pictureBox1.DataBindings.Add("Visible", tsbEdit, "Checked");
            
            // Only the four designer columns, matched by DataPropertyName (Temperature, Rtp, U0,
            // Um), appear. Other properties of the FirstTestData items get no columns.
            dataGridView1.AutoGenerateColumns = false;
            // .NET ignores the designer's ReadOnly on these columns of a read-only grid; Mono keeps
            // it, and the cells would stay read-only with tsbEdit checked.
            foreach (var column in new[] { Column1, Column2, Column3 }) column.ReadOnly = false;

            // The warning is informational only: loading proceeds after OK, and the protocol is
            // then marked unsaved.
            btLoadFromDb.Click += (x, y) =>
                {
                    if (!isSavedProtocol)
                    {
                        MessageBox.Show("Предыдущий протокол не был сохранен. ", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // F6 clicks without leaving the TP box, so a typed number goes into the sensor here.
                    EndEdit();
                    LoadFromDb();
                    isSavedProtocol = false;
                    // With the DV box checked, the sensor flag is cleared and setDV(true) is
                    // applied again to the freshly loaded data.
                    if(chbDV.Checked)
                    {
                        currentSensor.DV = false;
                        setDV(true);
                    }

                    // For these six device types, the first-test data is inverted after loading.
                    // Other types keep it as loaded.
                    if (GetCalculator().deviceType == BaseSensor_ns.DeviceType.PGA414 ||
                        GetCalculator().deviceType == BaseSensor_ns.DeviceType.PGA415 ||
                        GetCalculator().deviceType == BaseSensor_ns.DeviceType.PGA415TA ||
                        GetCalculator().deviceType == BaseSensor_ns.DeviceType.LVel || 
                        GetCalculator().deviceType == BaseSensor_ns.DeviceType.PGA431 ||
                        GetCalculator().deviceType == BaseSensor_ns.DeviceType.PGA440)
                    {
                        invert1isp();
                    }
                    // Puts the calibration grid's current cell back on the selected sensor's row
                    // after the controller has changed data.
                    int i = GetCurrentIndex();
                    dgvCalibrate.CurrentCell = dgvCalibrate[1, i];
                    // Hides the red "not saved" DV label through its binding. UpdateSensorData
                    // then rereads every bound value, and EndEdit writes the TP box back.
                    currentSensor.isChangedDV = false;
                    UpdateSensorData();
                    EndEdit();
                    dataGridView1.Refresh();
                    // The loaded rows are a new list and Pnommin/Pnommax new values, which the
                    // sensor does not announce: binding it again shows them.
                    Current = currentSensor;
                };

            // After settings are changed, the same sensor count is announced again and sensor 0
            // selected, as when the count combo changes.
            настройкаToolStripMenuItem.Click += (x, y) =>
                {
                    ShowSettings();
                    if (SensorsCountChanged != null)
                    {
                        try
                        {
                            // The combo index converts to a count, e.g. index 2, "3 датчика",
                            // gives 3.
                            SensorsCountChanged(tscbSensorsCount.SelectedIndex + 1);
                        }
                        catch (OperationCanceledException ex)
                        {
                            //Порт был закрыт
                            throw new OperationCanceledException();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            // A failure other than cancellation is shown, and sensor 0 is then not
                            // selected.
                            return;
                        }
                    }
                    SelectSensor(0);

                };

            // Reads every sensor, resyncs the grid row and bindings, recomputes button states,
            // then colours the current row.
            tsbRead.Click += (x, y) =>
                {

                    ReadAll(Sets.Default.isControlSumEx);
                    int i = GetCurrentIndex();
                    dgvCalibrate.CurrentCell = dgvCalibrate[1, i];
                    currentSensor.isChangedDV = false;
                    EndEdit();
                    dataGridView1.Refresh();
                    updateEnabledButtonsTx();

                    // Log needs at least four entries. Entry 3 with either flag set paints the row
                    // yellow. Otherwise the row returns to the window colour only for an enabled
                    // sensor, so a disabled sensor keeps its pink.
                    if (currentSensor.Log[3].SetNull || currentSensor.Log[3].SetRange)
                    {
                        this.dgvCalibrate.Rows[currentSensor.Index].DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    else
                    {
                        if (currentSensor.Enabled)
                        {
                            this.dgvCalibrate.Rows[currentSensor.Index].DefaultCellStyle.BackColor = SystemColors.Window;
                        }

                    }
                };
            // Writes every sensor and resyncs the row and the TP binding. It leaves
            // isSavedProtocol untouched.
            tsbWrite.Click += (x, y) => 
                {
                        WriteAll();
                    
                    int i = GetCurrentIndex();
                    dgvCalibrate.CurrentCell = dgvCalibrate[1, i];
                    currentSensor.isChangedDV = false;
                    EndEdit();
                };
            // Warns about an unsaved protocol but still restores, then treats the restored state
            // as saved.
            tsbRestore.Click += (x, y) => 
            {
                if (!isSavedProtocol)
                {
                    MessageBox.Show("Предыдущий протокол не был сохранен. ", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Restore();
                isSavedProtocol = true;
                int i = GetCurrentIndex();
                dgvCalibrate.CurrentCell = dgvCalibrate[1, i];
                dataGridView1.Refresh();
            };
            // Runs the controller's preliminary calculation and reselects the current sensor's
            // row.
            btPriorCalc.Click  += (x, y) => 
                {
                    PriorCalc();
                    int i = GetCurrentIndex();
                    dgvCalibrate.CurrentCell = dgvCalibrate[1, i];
                };

            // Notifies the controller, enables the nonlinearity box only when the new calculator
            // supports it, then recomputes button states.
            tscbSensorType.SelectedIndexChanged += (x, y) =>
            {
                if (SensorTypeChanged != null)
                {
                    SensorTypeChanged();
                }
                cbLin.Enabled=GetCalculator().isCanNelin;
                updateEnabledButtonsTx();
            };

            // Twelve calibration buttons: one column per temperature, each button passing its own
            // column index to the shared action.
            btT0U0.Click += btT0U0_Click;
            btT1U0.Click += btT1U0_Click;
            btT2U0.Click += btT2U0_Click;
            btT0Um.Click += btT0Um_Click;
            btT1Um.Click += btT1Um_Click;
            btT2Um.Click += btT2Um_Click;
            btT0U0set.Click += btT0U0set_Click;
            btT1U0set.Click += btT1U0set_Click;
            btT2U0set.Click += btT2U0set_Click;

            // The caption follows the state. Because the designer starts it checked, restoring
            // false in OnShown fires this handler.
            tsbGroupMode.CheckedChanged += (x, y) =>
            {
                tsbGroupMode.Text = (tsbGroupMode.Checked ? "Групповой режим" : "Одиночный режим");
                GroupModeChanged();
            };

            btT0Ud.Click += btT0Ud_Click;
            btT1Ud.Click += btT1Ud_Click;
            btT2Ud.Click += btT2Ud_Click;

            // Works because KeyPreview is set in the designer, so the form sees F5 and F6 before
            // the focused control does.
            this.KeyDown += new KeyEventHandler(MainForm_KeyDown);
        }

        /// <summary>
        /// Any state that is neither low nor normal, including none checked, is reported as Hi.
        /// </summary>
        public stateT getStateT()
        {
            if (rbLowT.Checked) return stateT.Low;
            if (rbNormalT.Checked) return stateT.Medium;
            else return stateT.Hi;
        }

        void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 and F6 go through PerformClick, so they run exactly the same handlers as the
            // toolbar Read button and the Load button.
            if (e.KeyCode == Keys.F5)
            {
                tsbRead.PerformClick();
                e.Handled = true;
            }
            if (e.KeyCode == Keys.F6)
            {
                btLoadFromDb.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each of these handlers passes its column's temperature index and then recomputes enabled
        /// states, since the action can change what the sensor has done.
        /// </summary>
        private void btT2Um_Click(object sender, EventArgs e)
        {
            Um(2);
            updateEnabledButtonsTx();
        }

        private void btT1Um_Click(object sender, EventArgs e)
        {
            Um(1);
            updateEnabledButtonsTx();
        }

        private void btT0Um_Click(object sender, EventArgs e)
        {
            Um(0);
            updateEnabledButtonsTx();
        }



        /// <summary>
        /// U0 reading for the high-temperature column, index 2.
        /// </summary>
        private void btT2U0_Click(object sender, EventArgs e)
        {
            U0(2);
            updateEnabledButtonsTx();

        }

        private void btT1U0_Click(object sender, EventArgs e)
        {
            U0(1);
            updateEnabledButtonsTx();
        }

        private void btT0U0_Click(object sender, EventArgs e)
        {
            U0(0);
            updateEnabledButtonsTx();
        }

        /// <summary>
        /// Range calculation per temperature. FormatButtons darkens Ud buttons from the matching
        /// Log SetRange flag.
        /// </summary>
        private void btT2Ud_Click(object sender, EventArgs e)
        {
            calculateD(2);
            updateEnabledButtonsTx();
        }

        private void btT1Ud_Click(object sender, EventArgs e)
        {
            calculateD(1);
            updateEnabledButtonsTx();
        }

        private void btT0Ud_Click(object sender, EventArgs e)
        {
            calculateD(0);
            updateEnabledButtonsTx();
        }

        /// <summary>
        /// Zero calibration per temperature. FormatButtons darkens U0set buttons from the matching
        /// Log SetNull flag.
        /// </summary>
        private void btT2U0set_Click(object sender, EventArgs e)
        {
            CalibrateZero(2);
            updateEnabledButtonsTx();
        }

        private void btT1U0set_Click(object sender, EventArgs e)
        {
            CalibrateZero(1);
            updateEnabledButtonsTx();
        }

        private void btT0U0set_Click(object sender, EventArgs e)
        {
            CalibrateZero(0);
            updateEnabledButtonsTx();
        }

        /// <summary>
        /// Finds the first checked ToolStripButton; only sensor buttons are ToolStripButtons in
        /// toolStrip1, so Tag is an int. With no button checked, First throws
        /// InvalidOperationException.
        /// </summary>
        public int GetCurrentIndex()
        {
           return (int)toolStrip1.Items.Cast<ToolStripItem>().
               First(i => i is ToolStripButton && (i as ToolStripButton).Checked).Tag;
        }

        /// <summary>
        /// Log[0..2] are the three temperatures. A darker button marks a step already recorded for
        /// the given sensor.
        /// </summary>
        public void FormatButtons(BaseSensor_ns.ISensor sensor)
        {

            btT0Ud.BackColor = (sensor.Log[0].SetRange ? SystemColors.ControlDark : SystemColors.Control);
            btT1Ud.BackColor = (sensor.Log[1].SetRange ? SystemColors.ControlDark : SystemColors.Control);
            btT2Ud.BackColor = (sensor.Log[2].SetRange ? SystemColors.ControlDark : SystemColors.Control);
            btT0U0set.BackColor = (sensor.Log[0].SetNull ? SystemColors.ControlDark : SystemColors.Control);
            btT1U0set.BackColor = (sensor.Log[1].SetNull ? SystemColors.ControlDark : SystemColors.Control);
            btT2U0set.BackColor = (sensor.Log[2].SetNull ? SystemColors.ControlDark : SystemColors.Control);
        }

        /// <summary>
        /// MainForm_Shown sizes columns 0 to 5 and formats the one named "k Pmax", so the table
        /// bound before the form is shown must provide them.
        /// </summary>
        public void RefreshCalibrateData(DataTable dt, int currentRow)
        {
            dgvCalibrate.DataBindings.Clear();
            dgvCalibrate.DataSource = dt;
            dgvCalibrate.Update();
            dgvCalibrate.Refresh();
        }

        /// <summary>
        /// Установит текущий датчик
        /// </summary>
        public void setSensor(int numRow)
        {
            if (dgvCalibrate.Rows.Count > 0)
            {
                dgvCalibrate.CurrentCell = dgvCalibrate.Rows[numRow].Cells[1];
            }
        }

        /// <summary>
        /// Only the TP number is pushed into the sensor here; this covers a typed number that has
        /// not yet been committed by leaving the box.
        /// </summary>
        public void EndEdit()
        {
            if (textBox1.DataBindings.Count > 0)
            {
                textBox1.DataBindings[0].WriteValue();
            }
        }

        /// <summary>
        /// Rereads the sensor into controls after the controller changed it without notification.
        /// lbAbs and the pressure labels are not refreshed here; the Current setter rebinds them.
        /// </summary>
        public void UpdateSensorData()
        {
            if (textBox1.DataBindings.Count > 0)
            {
                textBox1.DataBindings[0].ReadValue();
            }

            if (tbNelin.DataBindings.Count > 0)
            {
                tbNelin.DataBindings[0].ReadValue();
            }

            if (cbLin.DataBindings.Count > 0)
            {
                cbLin.DataBindings[0].ReadValue();
            }

            if (chbDV.DataBindings.Count > 0)
            {
                chbDV.DataBindings[0].ReadValue();
            }

            if( chbCoarseOffset.DataBindings.Count>0)
            {
                chbCoarseOffset.DataBindings[0].ReadValue();
            }

            if( lbIsChangedDV.DataBindings.Count>0)
            {
                lbIsChangedDV.DataBindings[0].ReadValue();
            }

            if (lbCoarseOffset.DataBindings.Count>0)
            {
                lbCoarseOffset.DataBindings[0].ReadValue();
            }
        }

        private void tscbSensorsCount_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Iterates a copy because items are removed inside the loop. Only sensor buttons carry
            // an int Tag, so the four fixed items stay.
            foreach (var item in toolStrip1.Items.Cast<ToolStripItem>().ToArray())
            {
                if (item.Tag is int)
                {
                    toolStrip1.Items.Remove(item);
                }
            }
            // For SelectedIndex 4, buttons "1" to "5" are added, tagged 0 to 4. Each Name allows
            // lookup by its caption.
            for (var i = 0; i < tscbSensorsCount.SelectedIndex + 1; i++)
            {
                var new_TSButton = new ToolStripButton((i + 1).ToString()) { Name = (i + 1).ToString(), Tag = i };
                new_TSButton.Click += SelectSensor_Click;
                toolStrip1.Items.Add(new_TSButton);
            }

            (toolStrip1.Items["1"] as ToolStripButton).Checked = true;


            // A failure other than cancellation is shown and skips selecting sensor 0.
            if (SensorsCountChanged != null)
            {
                try
                {
                    SensorsCountChanged(tscbSensorsCount.SelectedIndex + 1);
                }
                catch (OperationCanceledException ex)
                {
                    //Порт был закрыт
                    throw new OperationCanceledException();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            SelectSensor(0);
        }


        /// <summary>
        /// Unchecks every button and then checks the sender, leaving exactly one checked, which
        /// GetCurrentIndex relies on. The controller is told before the grid moves to the row.
        /// </summary>
        private void SelectSensor_Click(object sender, EventArgs e)
        {
            var current = (sender as ToolStripButton);
            foreach (var item in toolStrip1.Items.Cast<ToolStripItem>().ToArray())
            {
                if (item is ToolStripButton)
                {
                    (item as ToolStripButton).Checked = false;
                }
            }
            current.Checked = true;
            var newIndex = GetCurrentIndex();
            SelectSensor(newIndex);
            dgvCalibrate.CurrentCell = dgvCalibrate[1, newIndex];

            updateEnabledButtonsTx();
        }



        /// <summary>
        /// DisplayMember is set before DataSource so the items show their descriptions. The saved
        /// CalculatorIndex must be within the array.
        /// </summary>
        public void SetCalculators(ICalculator[] calculators)
        {
            tscbSensorType.ComboBox.DisplayMember = "DeviceTypeDescription";
            tscbSensorType.ComboBox.DataSource = calculators;
            tscbSensorType.SelectedIndex = Sets.Default.CalculatorIndex;
        }


        /// <summary>
        /// base.OnShown raises Shown, so MainForm_Shown has already checked the version and laid
        /// out columns before the sensor count is applied. Setting the count runs
        /// tscbSensorsCount_SelectedIndexChanged.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            try
            {
                base.OnShown(e);
                tscbSensorsCount.SelectedIndex = Sets.Default.SensorsCount - 1;
            }
            catch (Exception ex)
            {
                // A failure there, such as cancellation escaping from the count handler, closes
                // the form.
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
            // Applied after the sensor buttons exist. If the value differs from the designer's
            // checked state, GroupModeChanged is raised.
            tsbGroupMode.Checked = Sets.Default.groupMode;
            updateEnabledButtonsTx();
        }

        private void readerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openDACReader();
        }

        /// <summary>
        /// Also runs when the binding changes the box for a newly selected sensor, so setNelin is
        /// called on sensor switches as well.
        /// </summary>
        private void cbLin_CheckedChanged(object sender, EventArgs e)
        {
            tbNelin.Enabled = cbLin.Checked;
            setNelin(cbLin.Checked);
        }

        /// <summary>
        /// A radio switch raises CheckedChanged on both the old and new button, so button states
        /// are recomputed twice.
        /// </summary>
        private void rbLowT_CheckedChanged(object sender, EventArgs e)
        {
            updateEnabledButtonsTx();
        }

        private void rbNormalT_CheckedChanged(object sender, EventArgs e)
        {
            updateEnabledButtonsTx();
        }

        private void rbHighT_CheckedChanged(object sender, EventArgs e)
        {
            updateEnabledButtonsTx();
        }

        /// <summary>
        /// Compares this build with the "build" attribute of the node named "AnalogCalibrator" in
        /// the configured XML and warns when it is older. Any load or parse error gives one generic
        /// warning.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            int buildNumber = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build;

            XmlDocument doc = new XmlDocument();
            // With no resolver, no external DTDs or entities are fetched while loading.
            doc.XmlResolver = null;

            try
            {
                doc.Load(Sets.Default.progsVersionString);
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.Attributes.GetNamedItem("name").Value.Equals("AnalogCalibrator"))
                    {
                        Int32 buildNumberXML = Convert.ToInt32(node.Attributes.GetNamedItem("build").Value);
                        if (buildNumber < buildNumberXML)
                        {
                            MessageBox.Show("Вы используете устаревшую версию программного обеспечения.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("Не получается проверить версию программного обеспечения.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Columns 0 and 1 are narrow and frozen so they stay visible when the grid scrolls
            // sideways.
            dgvCalibrate.Columns[0].Width = 20;
            dgvCalibrate.Columns[1].Width = 70;
            dgvCalibrate.Columns[0].Frozen = true;
            dgvCalibrate.Columns[1].Frozen = true;

            dgvCalibrate.Columns[2].Width = 60;
            dgvCalibrate.Columns[2].DefaultCellStyle.Format = "F4";

            dgvCalibrate.Columns[3].Width = 60;
            dgvCalibrate.Columns[3].DefaultCellStyle.Format = "F4";
            
            dgvCalibrate.Columns[4].Width = 60;
            dgvCalibrate.Columns[5].Width = 60;

            // The "k Pmax" column is shown with five decimals, e.g. 0.95 as "0.95000".
            dgvCalibrate.Columns["k Pmax"].DefaultCellStyle.Format = "F5";

        }
        
        /// <summary>
        /// Row index plus the four fixed items gives the sensor button: row 0 clicks item 4, button
        /// "1".
        /// </summary>
        private void dgvCalibrate_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            selectSensorClick(e.RowIndex + toolStrip1AnotherCount);
        }

        /// <summary>
        /// Disables all twelve temperature buttons.
        /// </summary>
        private void btTFalse()
        {
            btT0U0.Enabled = false;
            btT0Um.Enabled = false;
            btT0Ud.Enabled = false;
            btT0U0set.Enabled = false;


            btT1U0.Enabled = false;
            btT1Um.Enabled = false;
            btT1Ud.Enabled = false;
            btT1U0set.Enabled = false;



            btT2U0.Enabled = false;
            btT2Um.Enabled = false;
            btT2Ud.Enabled = false;
            btT2U0set.Enabled = false;
        }

        /// <summary>
        /// The order of checks matters: no current row does nothing; a type error or an impossible
        /// type disables all buttons; otherwise only the selected temperature's column is enabled,
        /// and only if the sensor was read.
        /// </summary>
        private void updateEnabledButtonsTx()
        {
            if (dgvCalibrate.CurrentRow == null) return;

            if(IsTypeError())
            {
                // Selecting the last calculator fires SelectedIndexChanged, which calls this
                // method again. When the index is already the last one, no event fires, so the
                // recursion stops.
                tscbSensorType.SelectedIndex = tscbSensorType.Items.Count - 1;
                btTFalse();
                return;
            }
            RefreshSets();
            bool readed = isReadedSens(dgvCalibrate.CurrentRow.Index);
            if (false == isCanCalcTempPoints())
            {
                btTFalse();
                // The wrong-type message appears only for a sensor that has been read; an unread
                // one is silently disabled.
                if (readed) MessageBox.Show("Выбран неверный тип датчика");
                return;
            }


            if (rbHighT.Checked)
            {
                if (readed)
                {
                    btT2U0.Enabled = true;
                    btT2Um.Enabled = true;
                    btT2Ud.Enabled = true;
                    btT2U0set.Enabled = true;
                }
                else
                {
                    btT2U0.Enabled = false;
                    btT2Um.Enabled = false;
                    btT2Ud.Enabled = false;
                    btT2U0set.Enabled = false;
                }
                btT1U0.Enabled = false;
                btT1Um.Enabled = false;
                btT1Ud.Enabled = false;
                btT1U0set.Enabled=false;

                btT0U0.Enabled = false;
                btT0Um.Enabled = false;
                btT0Ud.Enabled = false;
                btT0U0set.Enabled = false;
                return;
            }

            if (rbNormalT.Checked)
            {

                if (readed)
                {
                    btT1U0.Enabled = true;
                    btT1Um.Enabled = true;
                    btT1Ud.Enabled = true;
                    btT1U0set.Enabled = true;
                }
                else
                {
                    btT1U0.Enabled = false;
                    btT1Um.Enabled = false;
                    btT1Ud.Enabled = false;
                    btT1U0set.Enabled = false;
                }


                btT2U0.Enabled = false;
                btT2Um.Enabled = false;
                btT2Ud.Enabled = false;
                btT2U0set.Enabled = false;

                btT0U0.Enabled = false;
                btT0Um.Enabled = false;
                btT0Ud.Enabled = false;
                btT0U0set.Enabled = false;
                return;
            }
            if (rbLowT.Checked)
            {
                if (readed)
                {
                    btT0U0.Enabled = true;
                    btT0Um.Enabled = true;
                    btT0Ud.Enabled = true;
                    btT0U0set.Enabled = true;
                }
                else
                {
                    btT0U0.Enabled = false;
                    btT0Um.Enabled = false;
                    btT0Ud.Enabled = false;
                    btT0U0set.Enabled = false;
                }


                btT1U0.Enabled = false;
                btT1Um.Enabled = false;
                btT1Ud.Enabled = false;
                btT1U0set.Enabled = false;

                btT2U0.Enabled = false;
                btT2Um.Enabled = false;
                btT2Ud.Enabled = false;
                btT2U0set.Enabled = false;
                return;
            }
            // Reached only when no temperature radio button is checked.
            MessageBox.Show("Ошибка выбора температуры. <Code 01>");
        }

        /// <summary>
        /// A TP number of "0" refuses DV: the box is unchecked and the handler returns. That
        /// uncheck re-enters here, takes the same branch, and ends without further change.
        /// </summary>
        private void chbDV_CheckedChanged(object sender, EventArgs e)
        {
            isSavedProtocol = false;
            if (textBox1.Text.Equals("0"))
            {
                chbDV.Checked = false;
                return;
            }
            setDV(chbDV.Checked);
            dataGridView1.Refresh();
            // Shows the red "not saved" label through its binding, then commits the TP box.
            currentSensor.isChangedDV = true;
            EndEdit();
        }

        /// <summary>
        /// InputForm fills a[0] with a value labelled in millivolts. The zero is shifted only on
        /// OK.
        /// </summary>
        private void сдвинутьНаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            double[] a = new double[1];
            InputForm reform = new InputForm(a, "мВ");
            if (reform.ShowDialog() == DialogResult.OK)
            {
                offsetZero(a[0]);
                isSavedProtocol = false;
                dataGridView1.Refresh();
            }
        }

        private void сбросToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unchecking the box first fires chbDV_CheckedChanged, so setDV(false) runs before
            // resetData.
            chbDV.Checked = false;
            resetData();
            isSavedProtocol = false;
            currentSensor.isChangedDV = false;
            UpdateSensorData();
            dataGridView1.Refresh();
        }

        private void заполнитьTданныеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fillTData(0);
            isSavedProtocol = false;
        }

        private void fillTdataM_Click(object sender, EventArgs e)
        {
            fillTData(1);
            isSavedProtocol = false;
        }

        /// <summary>
        /// Reads rows 0 and 2, columns Rtp, U0 and Um, of the first-test grid, so at least three
        /// rows must exist. Any magnitude above 1e-5 counts as existing data, e.g. U0 = 0.012 in
        /// row 2, and asks before overwriting.
        /// </summary>
        private void fillTData(int n)
        {
            double[] tStateData = new double[] {
                    Math.Abs(Convert.ToDouble(dataGridView1.Rows[0].Cells[1].Value)),
                    Math.Abs(Convert.ToDouble(dataGridView1.Rows[2].Cells[1].Value)),
                    Math.Abs(Convert.ToDouble(dataGridView1.Rows[0].Cells[2].Value)),
                    Math.Abs(Convert.ToDouble(dataGridView1.Rows[2].Cells[2].Value)),
                    Math.Abs(Convert.ToDouble(dataGridView1.Rows[0].Cells[3].Value)),
                    Math.Abs(Convert.ToDouble(dataGridView1.Rows[2].Cells[3].Value))
                };

            if (tStateData[0] > 1e-5 || tStateData[1] > 1e-5 || tStateData[2] > 1e-5 || tStateData[3] > 1e-5 || tStateData[4] > 1e-5 || tStateData[5] > 1e-5)
            {
                if (MessageBox.Show("Температурные данные уже есть.\nВы хотите их перезаписать?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
            }
            // n selects the fill variant: 0 for the plain menu item, 1 for the "12П-11М" one and 2
            // for the "-+1" one.
            fillTdata(n);
            dataGridView1.Refresh();
        }

        /// <summary>
        /// reCalcForm edits the array from getT in place; its first two entries go to recalcTdata,
        /// so it needs at least two.
        /// </summary>
        private void tsmiReCalc_Click(object sender, EventArgs e)
        {
            double[] a = getT();
            reCalcForm reform = new reCalcForm(a);
            if (reform.ShowDialog() == DialogResult.OK)
            {
                recalcTdata(a[0], a[1]);
                isSavedProtocol = false;
                dataGridView1.Refresh();
            }
        }

        private void tsmiSaveData_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The "restore factory zero" menu item delegates straight to ResetZero.
        /// </summary>
        private void tsmiLoadData_Click(object sender, EventArgs e)
        {
            ResetZero();
        }



        private void tsbOneRead_Click(object sender, EventArgs e)
        {
            // Ignored while auto-read runs, so reads do not overlap with the worker. A read error
            // is shown as text in the box.
            if (tsbAutoRead.Checked)
            {
                return;
            }
            try
            {
                tstbADCdata.Text = oneReadClick.Invoke();
            }
            catch (Exception ex)
            {
                tstbADCdata.Text = ex.Message;
            }
        }

        private void tsbAutoRead_CheckedChanged(object sender, EventArgs e)
        {
            if (tsbAutoRead.Checked)
            {
                // Switching off only requests cancellation, and the loop sees it between passes,
                // after at most one read plus 300 ms. Switched back on before the loop has
                // finished, it is started again when it completes.
                if (!bwAutoRead.IsBusy)
                    bwAutoRead.RunWorkerAsync();
            }
            else
            {
                bwAutoRead.CancelAsync();
            }
        }

        /// <summary>
        /// Restarts polling when the button was switched back on before the previous loop had
        /// ended.
        /// </summary>
        private void bwAutoRead_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (tsbAutoRead.Checked)
                bwAutoRead.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. Each pass reads once, shows the result on the UI thread via
        /// Invoke, which waits for it, and sleeps 300 ms. Read errors become the shown text, and a
        /// failing Invoke, e.g. while the form closes, is ignored.
        /// </summary>
        private void bwAutoRead_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!bwAutoRead.CancellationPending)
            {
                string readed;
                try
                {
                    readed = oneReadClick();
                }
                catch (Exception ex)
                {
                    readed = ex.Message;
                }
                try
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        tstbADCdata.Text = readed;
                    }));
                }
                catch
                {
                }
                
                Thread.Sleep(300);

            }
        }

        /// <summary>
        /// Opens the current sensor's log modally, titled with its TP number.
        /// </summary>
        private void tsbSensLog_Click(object sender, EventArgs e)
        {
            SensLogForm lf = new SensLogForm(Current.Log, Current.TpNumber);
            lf.ShowDialog();
        }

        /// <summary>
        /// The protocol counts as saved only when SaveInProtocol returns without throwing.
        /// </summary>
        private void tsmiSaveInProtocol_Click(object sender, EventArgs e)
        {
            try
            {
                SaveInProtocol();
                isSavedProtocol = true;
                MessageBox.Show("Данные сохранены", "Готово", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                MessageBox.Show("Проблемы с восстановлением данных из протакола", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The entry must convert to an int equal to the fixed code before memory is cleared.
        /// Convert.ToInt32 rounds the double to the nearest even value, so 2.5 becomes 2, and an
        /// overflow is caught.
        /// </summary>
        private void tsmiDataToZero_Click(object sender, EventArgs e)
        {
            double[] password = new double[1];
            InputForm ifo = new InputForm(password, "пароль");
            if (ifo.ShowDialog() == DialogResult.OK)
            {
                int pass = 0;
                try
                {
                    pass = Convert.ToInt32(password[0]);
                }
                catch
                {
                    MessageBox.Show("Ошибка ввода пароля", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (pass == 12345)
                {
                    dataToZero();
                    MessageBox.Show("Память очищена", "Готово", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Ошибка ввода пароля", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }

        }

        /// <summary>
        /// Same as the toolbar restore, except the row index is taken before Restore runs.
        /// </summary>
        private void восстановитьИзПротаколаToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!isSavedProtocol)
            {
                MessageBox.Show("Предыдущий протокол не был сохранен. ", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            int i = GetCurrentIndex();
            Restore();
            isSavedProtocol = true;
            dgvCalibrate.CurrentCell = dgvCalibrate[1, i];
            dataGridView1.Refresh();
        }

        /// <summary>
        /// Editing opens only Rtp, U0 and Um, which the constructor made writable; the T column
        /// stays read-only.
        /// </summary>
        private void tsbEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (tsbEdit.Checked)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        private void tsbStatistic_Click(object sender, EventArgs e)
        {
            StatisticForm sF = new StatisticForm(currentSensor);
            sF.ShowDialog();
        }

        /// <summary>
        /// A manual edit marks the sensor's protocol unsaved, except for a sensor whose TP number
        /// is 0.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (currentSensor != null && currentSensor.TpNumber != 0)
            {
                currentSensor.isProtocolSave = false;
            }
            
        }

        private void заполнитьTданные1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fillTData(2);
            isSavedProtocol = false;
        }

        /// <summary>
        /// CellMouseDown has already put the row number in item 0. With a selected cell, it is
        /// replaced here by "отключить" or "включить" according to the current sensor.
        /// </summary>
        private void cmsSensEnabled_Opening(object sender, CancelEventArgs e)
        {
            if(dgvCalibrate.SelectedCells.Count>0)
            {
                if (currentSensor.Enabled)
                {
                    cmsSensEnabled.Items[0].Text = "отключить";
                }
                else
                {
                    cmsSensEnabled.Items[0].Text = "включить";

                }

            }
            
        }

        /// <summary>
        /// A right-click on a data row first selects that sensor, so the context menu acts on it.
        /// Header clicks (row -1) are skipped.
        /// </summary>
        private void dgvCalibrate_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                cmsSensEnabled.Items[0].Text = (e.RowIndex+1).ToString();

                dgvCalibrate.CurrentCell = dgvCalibrate[1, e.RowIndex];
                selectSensorClick(e.RowIndex + toolStrip1AnotherCount);

            }
        }

        /// <summary>
        /// The Enabled flag is flipped before the question, so answering No keeps the new state but
        /// leaves the flags and row colour unchanged.
        /// </summary>
        private void sensToolStripMenuItem_Click(object sender, EventArgs e)
        {
            currentSensor.Enabled = !currentSensor.Enabled;
            if(currentSensor.Enabled)
            {
                if (MessageBox.Show("Будут сборошены флаги калибровки на всех температурах у датчика: " + currentSensor.TpNumber.ToString(), "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    if (currentSensor.Log[3].SetNull || currentSensor.Log[3].SetRange)
                    {
                        this.dgvCalibrate.Rows[currentSensor.Index].DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    else
                    {
                        this.dgvCalibrate.Rows[currentSensor.Index].DefaultCellStyle.BackColor = Color.White;
                    }
                    // On re-enabling, the null and range flags of temperatures 0 to 2 are cleared,
                    // so those steps can be done again.
                    currentSensor.Log[0].SetNull = false;
                    currentSensor.Log[0].SetRange = false;
                    currentSensor.Log[1].SetNull = false;
                    currentSensor.Log[1].SetRange = false;
                    currentSensor.Log[2].SetNull = false;
                    currentSensor.Log[2].SetRange = false;
                }
            }
            else
            {
                if (MessageBox.Show("Будут установлены флаги калибровки на всех температурах у датчика: " + currentSensor.TpNumber.ToString(), "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    this.dgvCalibrate.Rows[currentSensor.Index].DefaultCellStyle.BackColor = Color.Pink;
                    // On disabling, every step is marked done, and the row is painted pink.
                    currentSensor.Log[0].SetNull = true;
                    currentSensor.Log[0].SetRange = true;
                    currentSensor.Log[1].SetNull = true;
                    currentSensor.Log[1].SetRange = true;
                    currentSensor.Log[2].SetNull = true;
                    currentSensor.Log[2].SetRange = true;
                }
            }
            updateEnabledButtonsTx();
        }

        /// <summary>
        /// Writes a zero shift of 0 to the reference sensor inside a marquee progress dialog and
        /// reports either the captured error or success.
        /// </summary>
        private void обнулитьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var w = new ProgressWorker();
            w.Style = ProgressBarStyle.Marquee;
            var res = w.RunProgressWork((object sender2, DoWorkEventArgs args) =>
                {
                    w.ReportProgress(0, "Запись параметров");
                    exemplarySens.SetZeroShift(0);
                }, 
                "Запись настроек");
            if (res == ProgressWorkResult.Exeption)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(w.Error.Message);
            }
            else
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Коррекция нуля датчика выполнена успешно");
            }
        }

        private void tsmiCalc0iD_Click(object sender, EventArgs e)
        {
            calc0D();
            isSavedProtocol = false;
        }

        /// <summary>
        /// After the group calculation, sensor 1 (item 4) is selected and disabled rows are
        /// repainted.
        /// </summary>
        private void tsmiCalc0iDGroup_Click(object sender, EventArgs e)
        {
            calc0DGroup();
            selectSensorClick(toolStrip1AnotherCount);
            refreshEnabledColors();
        }

        /// <summary>
        /// Only paints disabled rows pink; enabled rows keep their colour. A length mismatch
        /// between sensors and rows throws.
        /// </summary>
        private void refreshEnabledColors()
        {
            bool[] enableds = getAllEnabled();

            if(enableds.Length != dgvCalibrate.Rows.Count)
            {
                throw new Exception("По какойто причине, количество датчиков не соответствует количеству строк в таблице");
            }
            for (int i = 0; i < enableds.Length; ++i )
            {
                if (!enableds[i])
                {
                    this.dgvCalibrate.Rows[i].DefaultCellStyle.BackColor = Color.Pink;
                }
            }
        }

        private void tsmiDumpMemory_Click(object sender, EventArgs e)
        {
            dumpMemory();
        }

        private void tsmiCorrectD_Click(object sender, EventArgs e)
        {
            correctDData();
            isSavedProtocol = false;
            dataGridView1.Refresh();
        }

        /// <summary>
        /// A single PgaInfo window is reused and shown modeless, owned by this form. The Current
        /// setter keeps its text updated.
        /// </summary>
        private void tsmiInfo_Click(object sender, EventArgs e)
        {
            if (infoForm == null)
            {
                infoForm = new PgaInfo();
            }
            infoForm.InfoText = Current.ToString();
            infoForm.Show(this);
        }

        private PgaInfo infoForm;

        private void tsmiLogWork_Click(object sender, EventArgs e)
        {
            // Opens the action log modally and passes on the sw property.
            var frm = new LogWorkForm(getLogWorker()) { sw = sw };
            frm.ShowDialog();
        }

        /// <summary>
        /// Modeless, so several calculation windows can be open at once.
        /// </summary>
        private void tsmiCalcTPoints_Click(object sender, EventArgs e)
        {
            var frm = new CalcTPointsForm(GetLog(), GetCalculator());
            frm.Show();
        }

        private void tsmiEditSensor_Click(object sender, EventArgs e)
        {
            // Only an enabled sensor with a nonzero TP number may be edited.
            if (currentSensor.Enabled)
            {
                if (currentSensor.TpNumber != 0)
                {
                    var frm = new EditSensorForm(currentSensor, GetCalculator());
                    frm.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Номер датчика 0, а значит он не может быть отредактирован");
                }
            }
            else
            {
                MessageBox.Show("Датчик отключен и не может быть отредактирован");
            }
        }

        private void tsmiKPmax_Click(object sender, EventArgs e)
        {
            double[] t=new double[1];
            var form = new InputForm(t, "");

            if (form.ShowDialog() == DialogResult.OK)
            {
                // The tolerances let typed boundary values such as 0.8 and 1.1 pass despite
                // rounding, while 1.1000002 is rejected.
                if (t[0] > 1.1000001 || t[0] < 0.79999999)
                {
                    MessageBox.Show("Значение k Pmax должно быть в диапазоне от 0,8 до 1,1");
                }
                else
                {
                    var calc = GetCalculator();
                    // Scales the nominal output span: with OUT0nomReal 4, OUTmnomReal 20 and k
                    // 0.9, OUTmnom = 4 + 16 * 0.9 = 18.4.
                    calc.OUTmnom = calc.OUT0nomReal + (calc.OUTmnomReal - calc.OUT0nomReal) * t[0];
                    setKPmax(t[0]);
                }
            }


        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling here keeps the form open and skips stopping the reference sensor and
            // storing settings.
            if (!isProtocolSave())
            {
                if (MessageBox.Show("Есть несохраненный протокол.\n Всеравно закрыть программу?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            if (exemplarySens != null)
            {
                exemplarySens.end();
            }
            // Stores the window position and the selections that OnShown, SetCalculators and the
            // group mode restore next time.
            Sets.Default.MainFormLocation.Save(this);
            Sets.Default.CalculatorIndex = tscbSensorType.SelectedIndex;
            Sets.Default.SensorsCount = tscbSensorsCount.SelectedIndex + 1;
            Sets.Default.groupMode = tsbGroupMode.Checked;
            
        }


        /// <summary>
        /// Restores the window position and starts the reference pressure sensor on its own thread
        /// with fixed port settings. If setup throws, the display shows "NoSens".
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Sets.Default.MainFormLocation.Load(this);
            try
            {
                exemplarySens =
                    new ExemplarySens(new System.IO.Ports.SerialPort("COM43", 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One));
                // A new Thread is a foreground thread by default; FormClosing calls end on the
                // sensor.
                Thread t = new Thread(exemplarySens.run);
                t.Start();
                exemplarySens.newPressure += exemplarySens_newPressure;
            }
            catch
            {
                lbDidgUnit.Text = "";
                lbDidgPressure.Text = "NoSens";
            }

            pressureData = new PressureData();

        }

        /// <summary>
        /// Collects every displayed reference pressure with its time stamp.
        /// </summary>
        private PressureData pressureData;

        /// <summary>
        /// Raised from the sensor's side, so the update is marshalled with Invoke. "{0,8:F4}"
        /// right-aligns to eight characters with four decimals, so 1.5 shows "  1.5000". Failures
        /// are ignored.
        /// </summary>
        private void exemplarySens_newPressure()
        {
            try
            {
                this.Invoke(new Action(() => 
                    { 
                        lbDidgPressure.Text = string.Format("{0,8:F4}",exemplarySens.currentPressure);
                        pressureData.add(exemplarySens.currentPressure, DateTime.Now);
                    }));
            }
            catch
            {
            }
        }
    }
}
