/*
 * Lets the user edit a PGA sensor's clock configuration, nonlinearity correction and input
 * inversion, and write either those settings or recalculated temperature points to the device. The
 * constructor copies register values into the controls. KlinCalc turns the typed nonlinearity into
 * a kLin coefficient and keeps the last accepted pair in nelin and KLin. btnSaveInSens_Click
 * copies the controls and that pair into the sensor's registers, then sends them with one
 * WriteAllChanges call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseSensor_ns;
using Oblador.PGASensor;
using Oblador.PGASensor.Registers;

namespace Oblador.AnalogCalibrator.Views
{
    public partial class EditSensorForm : Form
    {
        private readonly PgaCalculatorBase calc;
        private double KLin;
        private decimal nelin;
        private readonly PgaSensor sensor;
        private readonly int tempPointsCount = 17;

        public EditSensorForm(ISensor s, ICalculator calc)
        {
            InitializeComponent();

            // Both casts throw InvalidCastException unless the arguments are the PGA sensor and
            // PGA calculator types.
            sensor = (PgaSensor) s;
            this.calc = (PgaCalculatorBase) calc;
            nelin = sensor.Nelin;
            KLin = sensor.Reg3.LinearizationAdjust;

            // The nonlinearity box and its kLin label are enabled only while the checkbox is
            // ticked.
            tbNelin.DataBindings.Add("Enabled", chbNelin, "Checked");
            lbReg3Nelin.DataBindings.Add("Enabled", chbNelin, "Checked");
            lbNumTp.Text = sensor.TpNumber.ToString();

            // The combo index order here must match the switch in btnSaveInSens_Click, which maps
            // the index back to the enum.
            switch (sensor.Reg5.CLK_CFG)
            {
                case CLK_CFG.AutoOn700Off:
                    cbCLK_CFG.SelectedIndex = 0;
                    break;
                case CLK_CFG.AutoOn700OffAutoOn350:
                    cbCLK_CFG.SelectedIndex = 1;
                    break;
                case CLK_CFG.AutoRandomOn700OffAutoRandomOn350:
                    cbCLK_CFG.SelectedIndex = 2;
                    break;
                case CLK_CFG.AutoRandomOn700OffAutoRandomOn350Off:
                    cbCLK_CFG.SelectedIndex = 3;
                    break;
                default:
                    cbCLK_CFG.SelectedIndex = -1;
                    break;
            }
            // These assignments fire CheckedChanged and TextChanged, so KlinCalc runs here and may
            // replace KLin with a value recomputed from Nelin. The following line then shows the
            // register's kLin in the label.
            chbNelin.Checked = sensor.Reg3.EXEN;
            tbNelin.Text = sensor.Nelin.ToString("F3");
            lbReg3Nelin.Text = "kLin: " + sensor.Reg3.LinearizationAdjust.ToString("F5");
            chbInputMux.Checked = sensor.Reg4.InputMux;
        }

        private void btnSaveInSens_Click(object sender, EventArgs e)
        {
            // задаём CLK_CFG
            switch (cbCLK_CFG.SelectedIndex)
            {
                // An unselected combo aborts before any register is touched.
                case -1:
                    MessageBox.Show("Не выбран CLK_CFG");
                    return;
                case 0:
                    sensor.Reg5.CLK_CFG = CLK_CFG.AutoOn700Off;
                    break;
                case 1:
                    sensor.Reg5.CLK_CFG = CLK_CFG.AutoOn700OffAutoOn350;
                    break;
                case 2:
                    sensor.Reg5.CLK_CFG = CLK_CFG.AutoRandomOn700OffAutoRandomOn350;
                    break;
                case 3:
                    sensor.Reg5.CLK_CFG = CLK_CFG.AutoRandomOn700OffAutoRandomOn350Off;
                    break;
                default:
                    MessageBox.Show("Не знаю такого CLK_CFG");
                    return;
            }

            // nelin is set together with KLin, only when that kLin passed the range check.
            sensor.Nelin = nelin;
            sensor.Reg3.EXEN = chbNelin.Checked;

            // записываем или 0 или аппроксимированное значение в зависимости от того, нужно ли нам корректировать нелинейность
            if (sensor.Reg3.EXEN)
                sensor.Reg3.LinearizationAdjust = (float) KLin;
            else
                sensor.Reg3.LinearizationAdjust = 0;

            sensor.Reg4.InputMux = chbInputMux.Checked;

            // The register edits above only change the sensor object. WriteAllChanges sends them
            // to the device, and the cursor is restored on both the success and the error path.
            Cursor = Cursors.WaitCursor;
            try
            {
                sensor.WriteAllChanges();
                Cursor = Cursors.Default;
            }
            catch (Exception ee)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ee.Message);
            }
        }

        private void btnRecalcWriteTPoints_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Writes whatever the sensor object holds, so edits still sitting in the form's
                // controls are not applied unless Save was clicked first.
                calc.CalcPoints(sensor, tempPointsCount);
                sensor.WriteAllChanges();
                Cursor = Cursors.Default;
                MessageBox.Show("Данные записаны успепшно");
            }
            catch (Exception ee)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ee.Message);
            }
        }

        private void tbNelin_TextChanged(object sender, EventArgs e)
        {
            KlinCalc();
        }

        private void chbNelin_CheckedChanged(object sender, EventArgs e)
        {
            KlinCalc();
        }

        /// <summary>
        /// Recomputes kLin from the text box on each edit or checkbox toggle. Example with EXS x1
        /// (0.83), nelin 1, VRef 5, V0max 4 and V0min 0.5: the numerator is 4·0.01·0.83·5 = 0.166
        /// and the denominator is 3.5 − 0.02·4.5 = 3.41, so kLin ≈ 0.0487, which is accepted.
        /// </summary>
        private void KlinCalc() // K[lin] расчитываем
        {
            try
            {
                // decimal.Parse uses the current culture. Unparsable text goes straight to the
                // catch and leaves nelin and KLin unchanged.
                var newNelin = decimal.Parse(tbNelin.Text);
                var nelinPercent = (double) newNelin/100;
                var koefScale = sensor.Reg3.EXS == EXS.x1 ? 0.83 : 0.52;
                double klin = 4*nelinPercent*koefScale*(double)sensor.VRef/(calc.V0max - calc.V0min - 2*nelinPercent*(calc.V0max + calc.V0min));
                // Outside ±0.165, KLin and nelin keep their previous values and the box turns
                // red. A zero denominator gives infinity, which also lands here.
                if (klin > 0.165 || klin < -0.165)
                    throw new Exception("Слишком большая нелинейность: " + newNelin);
                KLin = klin;
                nelin = newNelin;
                lbReg3Nelin.Text = "kLin: " + KLin.ToString("F5");
                tbNelin.BackColor = SystemColors.Window;
            }
            catch
            {
                tbNelin.BackColor = Color.Red;
            }
        }
    }
}
