/*
 * Lets the user edit four log points, each an index with a zero adjustment DAC value and a gain
 * adjustment DAC value, and turn them into a list of points shown in a grid. The constructor
 * copies the first four entries of the given log into twelve text boxes. btnCalc_Click parses the
 * boxes back, builds a new PgaSensor whose Log holds them, and passes it with the requested point
 * count to the calculator. The results are read from the sensor's TempPoints and copied into the
 * shared DataTable that the grid displays. The caller's log is only read, never written.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using BaseSensor_ns;

namespace Oblador.AnalogCalibrator.Views
{
    public partial class CalcTPointsForm : Form
    {
        /// <summary>
        /// Kept as the interface, but btnCalc_Click uses it only after a cast to CalculatorBase. An
        /// implementation of another type fails that cast, and the failure is caught there and
        /// shown as a message.
        /// </summary>
        private readonly ICalculator calc;
        /// <summary>
        /// Built once with three UInt16 columns and reused by every calculation. Each run clears
        /// only its rows, so the column names the grid formatting relies on stay in place.
        /// </summary>
        private readonly DataTable  dt = new DataTable();

        /// <summary>
        /// The log must hold at least four entries, because indexes 0 to 3 are read without a check
        /// and fewer throws before the form is shown.
        /// </summary>
        public CalcTPointsForm(LogPoint[] log, ICalculator calc)
        {
            this.InitializeComponent();

            this.calc = calc;

            // These column names must match the strings used when filling rows and when formatting
            // the grid columns in btnCalc_Click.
            this.dt.Columns.Add(new DataColumn("Index", typeof (UInt16)));
            this.dt.Columns.Add(new DataColumn("ZAdj", typeof (UInt16)));
            this.dt.Columns.Add(new DataColumn("GAdj", typeof (UInt16)));

            this.tbT1.Text = log[0].Index.ToString();
            this.tbKVz1.Text = log[0].ZeroAdjustmentDAC.ToString();
            this.tbKGf1.Text = log[0].GainAdjustmentDAC.ToString();
            this.tbT2.Text = log[1].Index.ToString();
            this.tbKVz2.Text = log[1].ZeroAdjustmentDAC.ToString();
            this.tbKGf2.Text = log[1].GainAdjustmentDAC.ToString();
            this.tbT3.Text = log[2].Index.ToString();
            this.tbKVz3.Text = log[2].ZeroAdjustmentDAC.ToString();
            this.tbKGf3.Text = log[2].GainAdjustmentDAC.ToString();
            this.tbT4.Text = log[3].Index.ToString();
            this.tbKVz4.Text = log[3].ZeroAdjustmentDAC.ToString();
            this.tbKGf4.Text = log[3].GainAdjustmentDAC.ToString();
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            // count stays 0 when parsing fails, and the range check below then rejects it.
            var count = 0;
            var error = false;
            try
            {
                // Convert.ToUInt16 throws on empty text, non-digits or values above 65535. On
                // success the text is rewritten in its plain form, so "017" becomes "17".
                count = Convert.ToUInt16(this.tbPointsCount.Text);
                this.tbPointsCount.Text = count.ToString();
                this.tbPointsCount.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                this.tbPointsCount.BackColor = Color.Pink;
            }

            // This check also runs after a parse failure, so an unreadable count shows this range
            // message and the method returns before any other field is checked. For example, "1"
            // parses to 1 and is rejected, while "30" passes.
            if ((count < 2) || (count > 30))
            {
                MessageBox.Show("Количество точек должно быть от 2 до 30 включительно");
                return;
            }
            UInt16 t1;
            try
            {
                // Each of the twelve fields is parsed in its own try block, and a failure only
                // sets error and highlights that box. So every bad field is marked pink in one
                // pass instead of stopping at the first.
                t1 = Convert.ToUInt16(this.tbT1.Text);
                this.tbT1.Text = t1.ToString();
                this.tbT1.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                t1 = 0;
                this.tbT1.BackColor = Color.Pink;
            }
            UInt16 t2;
            try
            {
                t2 = Convert.ToUInt16(this.tbT2.Text);
                this.tbT2.Text = t2.ToString();
                this.tbT2.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                t2 = 0;
                this.tbT2.BackColor = Color.Pink;
            }
            UInt16 t3;
            try
            {
                t3 = Convert.ToUInt16(this.tbT3.Text);
                this.tbT3.Text = t3.ToString();
                this.tbT3.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                t3 = 0;
                this.tbT3.BackColor = Color.Pink;
            }
            UInt16 t4;
            try
            {
                t4 = Convert.ToUInt16(this.tbT4.Text);
                this.tbT4.Text = t4.ToString();
                this.tbT4.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                t4 = 0;
                this.tbT4.BackColor = Color.Pink;
            }
            UInt16 v1;
            try
            {
                v1 = Convert.ToUInt16(this.tbKVz1.Text);
                this.tbKVz1.Text = v1.ToString();
                this.tbKVz1.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                v1 = 0;
                this.tbKVz1.BackColor = Color.Pink;
            }
            UInt16 v2;
            try
            {
                v2 = Convert.ToUInt16(this.tbKVz2.Text);
                this.tbKVz2.Text = v2.ToString();
                this.tbKVz2.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                v2 = 0;
                this.tbKVz2.BackColor = Color.Pink;
            }
            UInt16 v3;
            try
            {
                v3 = Convert.ToUInt16(this.tbKVz3.Text);
                this.tbKVz3.Text = v3.ToString();
                this.tbKVz3.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                v3 = 0;
                this.tbKVz3.BackColor = Color.Pink;
            }
            UInt16 v4;
            try
            {
                v4 = Convert.ToUInt16(this.tbKVz4.Text);
                this.tbKVz4.Text = v4.ToString();
                this.tbKVz4.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                v4 = 0;
                this.tbKVz4.BackColor = Color.Pink;
            }
            UInt16 f1;
            try
            {
                f1 = Convert.ToUInt16(this.tbKGf1.Text);
                this.tbKGf1.Text = f1.ToString();
                this.tbKGf1.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                f1 = 0;
                this.tbKGf1.BackColor = Color.Pink;
            }
            UInt16 f2;
            try
            {
                f2 = Convert.ToUInt16(this.tbKGf2.Text);
                this.tbKGf2.Text = f2.ToString();
                this.tbKGf2.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                f2 = 0;
                this.tbKGf2.BackColor = Color.Pink;
            }
            UInt16 f3;
            try
            {
                f3 = Convert.ToUInt16(this.tbKGf3.Text);
                this.tbKGf3.Text = f3.ToString();
                this.tbKGf3.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                f3 = 0;
                this.tbKGf3.BackColor = Color.Pink;
            }
            UInt16 f4;
            try
            {
                f4 = Convert.ToUInt16(this.tbKGf4.Text);
                this.tbKGf4.Text = f4.ToString();
                this.tbKGf4.BackColor = SystemColors.Window;
            }
            catch
            {
                error = true;
                f4 = 0;
                this.tbKGf4.BackColor = Color.Pink;
            }
            // Any bad field clears the grid, so results from an earlier run are not shown next to
            // input that failed to parse.
            if (error)
            {
                this.dataGridView1.DataSource = null;
                this.dataGridView1.Refresh();
                return;
            }
            // The log is rebuilt from the parsed text, so the values in the boxes drive the
            // calculation, not the log passed to the constructor.
            var log = new LogPoint[]
                          {
                              new LogPoint {Index = t1, ZeroAdjustmentDAC = v1, GainAdjustmentDAC = f1},
                              new LogPoint {Index = t2, ZeroAdjustmentDAC = v2, GainAdjustmentDAC = f2},
                              new LogPoint {Index = t3, ZeroAdjustmentDAC = v3, GainAdjustmentDAC = f3},
                              new LogPoint {Index = t4, ZeroAdjustmentDAC = v4, GainAdjustmentDAC = f4}
                          };
            // A new sensor on each click keeps points from earlier runs out of this one.
            var sensor = new PgaSensor(1);
            sensor.Log = log;
            // The cast and the calculation share this try, so a wrong calculator type and a
            // failing calculation both end with a message and leave the grid as it was.
            try
            {
                ((CalculatorBase)this.calc).CalcPoints(sensor, count);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // Clearing before filling stops new rows being appended to those of the last run.
            this.dt.Clear();
            foreach (var p in sensor.TempPoints)
            {
                var dr = this.dt.NewRow();
                dr["Index"] = p.Index;
                dr["ZAdj"] = p.ZeroAdjustmentDAC;
                dr["GAdj"] = p.GainAdjustmentDAC;
                this.dt.Rows.Add(dr);
            }
            this.dataGridView1.DataSource = this.dt;
            // "00000" pads each value to five digits, so 42 shows as 00042. Five digits cover the
            // whole UInt16 range up to 65535.
            this.dataGridView1.Columns["Index"].DefaultCellStyle.Format = "00000";
            // Sorting is turned off so rows stay in the order TempPoints yields them.
            this.dataGridView1.Columns["Index"].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridView1.Columns["ZAdj"].DefaultCellStyle.Format = "00000";
            this.dataGridView1.Columns["ZAdj"].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridView1.Columns["GAdj"].DefaultCellStyle.Format = "00000";
            this.dataGridView1.Columns["GAdj"].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridView1.Refresh();
        }
    }
}
