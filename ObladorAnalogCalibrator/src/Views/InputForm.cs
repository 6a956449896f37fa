using System;
using System.Globalization;
using System.Windows.Forms;

namespace Oblador.AnalogCalibrator.Views
{
    public partial class InputForm : Form
    {
        /// <summary>
        /// The caller's array; values[0] is written only on OK.
        /// </summary>
        private readonly double[] values;

        public InputForm(double[] values, string caption)
        {
            InitializeComponent();
            this.values = values;
            lbCaption.Text = caption;
            tbValue.UseSystemPasswordChar = caption == "пароль";
        }

        /// <summary>
        /// Both ',' and '.' are taken as the decimal separator. A non-number keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            double v;
            if (!double.TryParse(tbValue.Text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            {
                MessageBox.Show("Введите число", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            values[0] = v;
            DialogResult = DialogResult.OK;
        }
    }
}
