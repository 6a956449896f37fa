// Stand-in for the maker's Oblador.Instrument library (not in this repository): the manual bench.
// For each measurement the operator reads the meter and types the value in a small dialog.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Oblador.Instrument
{
    public class ManualARM : ICalibrateARM, IDigitPsiArm
    {
        public ManualARM()
        {
            Ask = AskOperator;
        }

        /// <summary>
        /// Owner of the dialog; the dialog is shown on its thread.
        /// </summary>
        public Form OwnerForm { get; set; }

        /// <summary>
        /// Takes the prompt, returns the value the meter shows; Cancel throws. The dialog by
        /// default; a test may put its own readings here.
        /// </summary>
        public Func<string, float> Ask { get; set; }

        public int SelectedSensor { get; set; }
        public SensorPower PowerVolts { get; set; }
        public SensorOutputMode OutputMode { get; set; }

        /// <summary>
        /// The operator connects the meter themself; the prompts name the sensor.
        /// </summary>
        public void MonitorOutput(int sensorIndex)
        {
        }

        public float MeasureSelected()
        {
            return Ask(string.Format("Датчик №{0}: введите показание прибора на выходе датчика.", SelectedSensor + 1));
        }

        public float MeasurePowerFrmoCable()
        {
            return Ask(string.Format("Датчик №{0}: введите напряжение питания на кабеле датчика, В.", SelectedSensor + 1));
        }

        public double MeasurePower()
        {
            return Ask(string.Format("Датчик №{0}: введите показание прибора в цепи питания датчика.", SelectedSensor + 1));
        }

        /// <summary>
        /// Called from a worker thread, the dialog is shown through OwnerForm.Invoke. The cancel
        /// is thrown here, on the caller's thread (Mono wraps exceptions that cross Invoke).
        /// </summary>
        private float AskOperator(string prompt)
        {
            Form owner = OwnerForm;
            float? value = owner != null && owner.InvokeRequired
                               ? (float?)owner.Invoke(new Func<string, float?>(ShowReadingDialog), prompt)
                               : ShowReadingDialog(prompt);
            if (value == null)
                throw new OperationCanceledException("Измерение отменено оператором");
            return value.Value;
        }

        /// <summary>
        /// Null when the operator cancels. A point or a comma is taken as the decimal separator.
        /// </summary>
        private float? ShowReadingDialog(string prompt)
        {
            Form owner = OwnerForm;
            using (var form = new Form
                {
                    Text = "Ручное измерение",
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    MinimizeBox = false,
                    MaximizeBox = false,
                    ShowInTaskbar = false,
                    StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent,
                    ClientSize = new Size(360, 112)
                })
            {
                var label = new Label { Text = prompt, Left = 10, Top = 10, Width = 340, Height = 34 };
                var box = new TextBox { Left = 10, Top = 48, Width = 150 };
                var ok = new Button { Text = "OK", Left = 194, Top = 80, Width = 75 };
                var cancel = new Button { Text = "Отмена", Left = 275, Top = 80, Width = 75, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { label, box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                float value = 0;
                ok.Click += (s, e) =>
                    {
                        if (float.TryParse(box.Text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                            form.DialogResult = DialogResult.OK;
                        else
                            MessageBox.Show(form, "Введите число, например 4.0012", "Ручное измерение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    };
                return form.ShowDialog(owner) == DialogResult.OK ? value : (float?)null;
            }
        }
    }
}
