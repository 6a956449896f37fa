using System;
using System.Windows.Forms;
using BaseSensor_ns;

namespace Oblador.AnalogCalibrator.Views
{
    /// <summary>
    /// Live readout of the sensor's TIndex, Zero DAC and Gain DAC, once or by timer.
    /// </summary>
    public partial class DACReader : Form
    {
        private readonly ISensor sensor;

        public DACReader(ISensor s)
        {
            InitializeComponent();
            sensor = s;
        }

        /// <summary>
        /// Read errors are shown in the form; the timer keeps running.
        /// </summary>
        private void ReadOnce()
        {
            try
            {
                tbTindex.Text = sensor.readTindex().ToString();
                tbZeroDAC.Text = sensor.readZeroDAC().ToString();
                tbGainDAC.Text = sensor.readGainDAC().ToString();
                lbError.Text = "";
            }
            catch (Exception ex)
            {
                lbError.Text = ex.Message;
            }
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            ReadOnce();
        }

        private void chbAuto_CheckedChanged(object sender, EventArgs e)
        {
            timer.Enabled = chbAuto.Checked;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopped while reading, so a slow read does not pile up ticks.
            timer.Stop();
            ReadOnce();
            timer.Enabled = chbAuto.Checked;
        }

        private void DACReader_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A closed modal form is not disposed, so its timer would keep reading.
            chbAuto.Checked = false;
        }
    }
}
