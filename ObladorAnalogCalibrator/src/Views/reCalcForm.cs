using System;
using System.Globalization;
using System.Windows.Forms;

namespace Oblador.AnalogCalibrator.Views
{
    /// <summary>
    /// Asks the new low and high temperatures for "Пересчитать Т-данные"; temps[0] and temps[1]
    /// are the current ones on entry and the new ones after OK.
    /// </summary>
    public partial class reCalcForm : Form
    {
        private readonly double[] temps;

        public reCalcForm(double[] temps)
        {
            InitializeComponent();
            this.temps = temps;
            tbLowT.Text = temps[0].ToString("F1");
            tbHiT.Text = temps[1].ToString("F1");
        }

        private static bool TryParse(string s, out double v)
        {
            return double.TryParse(s.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double low, hi;
            if (!TryParse(tbLowT.Text, out low) || !TryParse(tbHiT.Text, out hi))
            {
                MessageBox.Show("Введите числа", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            temps[0] = low;
            temps[1] = hi;
            DialogResult = DialogResult.OK;
        }
    }
}
