/*
 * Takes zero and full-scale readings from the measuring instrument and stores them on the sensor.
 * Each measure button records a reading, shows it and sets a flag. btnCalc_Click requires both
 * flags and sets V0 and Vm from the text boxes. button1_Click needs only the zero flag, sets V0
 * and calls correct0.
 */
using System;
using System.Windows.Forms;
using BaseSensor_ns;
using Oblador.Instrument;

namespace Oblador.AnalogCalibrator.Views
{
    public partial class FormCalc0iD : Form
    {
        private readonly ICalibrateARM arm;
        private bool btn0;
        private bool btnD;
        private double in0;
        private double inD;
        private ushort inDAC0;
        private ushort inDACD;
        private readonly ISensor sensor;

        public FormCalc0iD(ISensor s)
        {
            InitializeComponent();
            sensor = s;
            // The arm is cast to IDigitPsiArm in both measure handlers, which throws for any other
            // implementation.
            arm = Factory.GetArm(this);
        }

        // задать 0 и D по замерам
        private void btnCalc_Click(object sender, EventArgs e)
        {
            if (!(btn0 && btnD))
            {
                MessageBox.Show("Сначало замерьте 0 и максимум");
                return;
            }
            try
            {
                // Values are parsed back from the F4 text, so a measured 4.01236 becomes 4.0124.
                sensor.V0 = Convert.ToDouble(tb0in.Text);
            }
            catch
            {
                MessageBox.Show("Ошибка преобразования: in0");
                return;
            }

            try
            {
                // If this conversion fails, V0 has already been set and both flags stay true.
                sensor.Vm = Convert.ToDouble(tbDin.Text);
            }
            catch
            {
                MessageBox.Show("Ошибка преобразования: inD");
                return;
            }

            // Clearing the flags forces fresh measurements before the next D setup, while
            // button1_Click leaves btn0 set.
            btn0 = btnD = false;
        }

        // измерить 0 для 4-20
        private void btnMeas0_Click(object sender, EventArgs e)
        {
            in0 = ((IDigitPsiArm) arm).MeasurePower();
            inDAC0 = sensor.readZeroDAC();
            tb0in.Text = in0.ToString("F4");
            btn0 = true;
        }

        // измерить максимум 4-20
        private void btnMeasD_Click(object sender, EventArgs e)
        {
            inD = ((IDigitPsiArm) arm).MeasurePower();
            inDACD = sensor.readZeroDAC();
            tbDin.Text = inD.ToString("F4");
            btnD = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (!btn0)
            {
                MessageBox.Show("Сначало замерьте 0");
                return;
            }
            try
            {
                sensor.V0 = Convert.ToDouble(tb0in.Text);
            }
            catch
            {
                MessageBox.Show("Ошибка преобразования: in0");
                return;
            }
            sensor.correct0();
        }
    }
}
