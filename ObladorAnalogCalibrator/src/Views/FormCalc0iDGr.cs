using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BaseSensor_ns;
using Oblador.Instrument;

namespace Oblador.AnalogCalibrator.Views
{
    /// <summary>
    /// FormCalc0iD for the group: every enabled sensor of the worker that has a TP number, the
    /// preliminary setting and the selected calculator's device type is measured on its own bench
    /// channel and adjusted; the others are listed as skipped.
    /// </summary>
    public partial class FormCalc0iDGr : Form
    {
        private readonly ICalibrateARM arm;
        private bool btn0;
        private bool btnD;
        private readonly double[] in0;
        private readonly double[] inD;
        private readonly ISensor[] sensors;
        private readonly bool[] ready;

        public FormCalc0iDGr(SensWorker sw, ICalibrateARM arm, ICalculator calc)
        {
            InitializeComponent();
            this.arm = arm;
            // Taken once: SensWorker is its own enumerator, so it is not walked again while the
            // form is open.
            sensors = sw.Where(s => s.Enabled).ToArray();
            ready = sensors.Select(s => s.TpNumber > 0 && s.PredvCalibr && s.deviceType == calc.deviceType).ToArray();
            in0 = new double[sensors.Length];
            inD = new double[sensors.Length];
            ShowValues();
        }

        private void ShowValues()
        {
            lbSensors.Items.Clear();
            for (int i = 0; i < sensors.Length; i++)
                lbSensors.Items.Add(string.Format("№{0} (ТП {1}): ", sensors[i].Index + 1, sensors[i].TpNumber) +
                    (ready[i] ? string.Format("0 = {0:F4}   D = {1:F4}", in0[i], inD[i]) : "пропущен: нет предварительной настройки или другой тип"));
        }

        /// <summary>
        /// Measures every ready sensor on its channel, as Do selects it. Stops at the first error,
        /// leaving the measurement flag unset.
        /// </summary>
        private bool Measure(double[] into)
        {
            for (int i = 0; i < sensors.Length; i++)
            {
                if (!ready[i])
                    continue;
                try
                {
                    ((IDigitPsiArm) arm).SelectedSensor = sensors[i].Index;
                    Thread.Sleep(Sets.Default.timeSwitchSensor);
                    into[i] = ((IDigitPsiArm) arm).MeasurePower();
                }
                catch (Exception ex)
                {
                    ShowValues();
                    MessageBox.Show(string.Format("Ошибка датчика №{0} (ТП {1}): {2}", sensors[i].Index + 1, sensors[i].TpNumber, ex.Message));
                    return false;
                }
            }
            ShowValues();
            return true;
        }

        // измерить 0 для 4-20
        private void btnMeas0_Click(object sender, EventArgs e)
        {
            btn0 = Measure(in0);
        }

        // измерить максимум 4-20
        private void btnMeasD_Click(object sender, EventArgs e)
        {
            btnD = Measure(inD);
        }

        // задать 0 и D по замерам
        private void btnCalc_Click(object sender, EventArgs e)
        {
            if (!(btn0 && btnD))
            {
                MessageBox.Show("Сначало замерьте 0 и максимум");
                return;
            }
            for (int i = 0; i < sensors.Length; i++)
            {
                if (!ready[i])
                    continue;
                sensors[i].V0 = in0[i];
                sensors[i].Vm = inD[i];
            }
            // As in FormCalc0iD, the next span setting needs a fresh zero and span measurement.
            btn0 = btnD = false;
        }

        private void calcZero_Click(object sender, EventArgs e)
        {
            if (!btn0)
            {
                MessageBox.Show("Сначало замерьте 0");
                return;
            }
            for (int i = 0; i < sensors.Length; i++)
            {
                if (!ready[i])
                    continue;
                try
                {
                    sensors[i].V0 = in0[i];
                    sensors[i].correct0();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Ошибка датчика №{0} (ТП {1}): {2}", sensors[i].Index + 1, sensors[i].TpNumber, ex.Message));
                }
            }
        }
    }
}
