/*
 * Reads the sensor's TIndex, Zero DAC and Gain DAC the chosen number of times, one triple per
 * pass, on the UI thread. It then shows a table with the minimum, maximum, mean and sample
 * deviation of each quantity. Any read error shows a message box and leaves the previous table as
 * it was.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BaseSensor_ns;

namespace Oblador.AnalogCalibrator.Views
{
    /// <summary>
    /// Reads TIndex, Zero DAC and Gain DAC N times in a row and shows the spread of each.
    /// </summary>
    public partial class StatisticForm : Form
    {
        private readonly ISensor sensor;

        public StatisticForm(ISensor s)
        {
            InitializeComponent();
            sensor = s;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // The designer limits nudCount to 2..1000, so Line never divides by x.Length - 1 = 0.
            int n = (int) nudCount.Value;
            var t = new double[n];
            var zero = new double[n];
            var gain = new double[n];
            Cursor = Cursors.WaitCursor;
            try
            {
                for (int i = 0; i < n; i++)
                {
                    t[i] = sensor.readTindex();
                    zero[i] = sensor.readZeroDAC();
                    gain[i] = sensor.readGainDAC();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The finally block still restores the cursor before this return takes effect.
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // The header widths 10, 10, 10, 12 and 12 match those in Line's format, so the columns
            // line up.
            tbResult.Text = string.Format("{0,-10}{1,10}{2,10}{3,12}{4,12}", "", "мин", "макс", "среднее", "СКО") + Environment.NewLine +
                            Line("TIndex", t) + Line("Zero DAC", zero) + Line("Gain DAC", gain);
        }

        /// <summary>
        /// Standard deviation of the sample (n - 1 in the denominator).
        /// </summary>
        private static string Line(string name, double[] x)
        {
            double mean = x.Average();
            // For example, x = {1, 2, 3} gives a mean of 2 and squared deviations summing to 2, so
            // sd = sqrt(2 / 2) = 1.
            double sd = Math.Sqrt(x.Sum(v => (v - mean) * (v - mean)) / (x.Length - 1));
            return string.Format("{0,-10}{1,10}{2,10}{3,12:F2}{4,12:F3}", name, x.Min(), x.Max(), mean, sd) + Environment.NewLine;
        }
    }
}
