/*
 * Edits two three-element arrays of doubles in place; the grid labels the values Low, Medium and
 * Hi, with columns U0 and Ud. The constructor keeps references to the caller's arrays and shows
 * each value with four decimals. Each Leave handler writes its box's value back as soon as focus
 * moves away. btnOK_Click parses all six values again before closing with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Oblador.AnalogCalibrator.Views
{
    public partial class CorrectDDataForm : Form
    {
        /// <summary>
        /// This is the same array object as the caller's, so every write here is visible to the
        /// caller without copying back.
        /// </summary>
        private readonly double[] _d;
        private readonly double[] _zero;

        /// <summary>
        /// Both arrays need at least three elements, because indexes 0 to 2 are read here and
        /// written later.
        /// </summary>
        public CorrectDDataForm(ref double[] d, ref double[] zero)
        {
            this.InitializeComponent();

            this._d = d;
            this._zero = zero;

            this.tbLowD.Text = this._d[0].ToString("F4");
            this.tbMediumD.Text = this._d[1].ToString("F4");
            this.tbHiD.Text = this._d[2].ToString("F4");
            
            this.tbLow0.Text = this._zero[0].ToString("F4");
            this.tbMedium0.Text = this._zero[1].ToString("F4");
            this.tbHi0.Text = this._zero[2].ToString("F4");
        }

        /// <summary>
        /// Parses the Ud values Low, Medium and Hi, then the U0 values, and stops at the first
        /// failure. That box turns pink and DialogResult stays unset, so the dialog stays open,
        /// while values parsed before it are already stored in the arrays.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                this._d[0] = Convert.ToDouble(this.tbLowD.Text);
            }
            catch
            {
                this.tbLowD.BackColor = Color.LightPink;
                return;
            }
            try
            {
                this._d[1] = Convert.ToDouble(this.tbMediumD.Text);
            }
            catch
            {
                this. tbMediumD.BackColor = Color.LightPink;
                return;
            }
            try
            {
                this._d[2] = Convert.ToDouble(this.tbHiD.Text);
            }
            catch
            {
                this.tbHiD.BackColor = Color.LightPink;
                return;
            }
            try
            {
                this._zero[0] = Convert.ToDouble(this.tbLow0.Text);
            }
            catch
            {
                this.tbLow0.BackColor = Color.LightPink;
                return;
            }
            try
            {
                this._zero[1] = Convert.ToDouble(this.tbMedium0.Text);
            }
            catch
            {
                this.tbMedium0.BackColor = Color.LightPink;
                return;
            }
            try
            {
                this._zero[2] = Convert.ToDouble(this.tbHi0.Text);
            }
            catch
            {
                this.tbHi0.BackColor = Color.LightPink;
                return;
            }
            // Setting DialogResult closes a modal dialog and reports OK to the caller of
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Stores the value when focus leaves and resets the colour on success; this is the only
        /// way a pink box returns to normal. Because it writes straight into the caller's array, a
        /// value accepted here stays even if the dialog is then cancelled.
        /// </summary>
        private void tbLow_Leave(object sender, EventArgs e)
        {
            try
            {
                this._d[0] = Convert.ToDouble(this.tbLowD.Text);
                this.tbLowD.BackColor = SystemColors.Window;
            }
            catch
            {
                this.tbLowD.BackColor = Color.LightPink;
            }
        }

        private void tbMedium_Leave(object sender, EventArgs e)
        {
            try
            {
                this._d[1] = Convert.ToDouble(this.tbMediumD.Text);
                this.tbMediumD.BackColor = SystemColors.Window;
            }
            catch
            {
                this.tbMediumD.BackColor = Color.LightPink;
            }
        }

        private void tbHi_Leave(object sender, EventArgs e)
        {
            try
            {
                this._d[2] = Convert.ToDouble(this.tbHiD.Text);
                this.tbHiD.BackColor = SystemColors.Window;
            }
            catch
            {
                this.tbHiD.BackColor = Color.LightPink;
            }
        }

        private void tbLow0_Leave(object sender, EventArgs e)
        {
            try
            {
                this._zero[0] = Convert.ToDouble(this.tbLow0.Text);
                this.tbLow0.BackColor = SystemColors.Window;
            }
            catch
            {
                this.tbLow0.BackColor = Color.LightPink;
            }
        }

        private void tbMedium0_Leave(object sender, EventArgs e)
        {
            try
            {
                this._zero[1] = Convert.ToDouble(this.tbMedium0.Text);
                this.tbMedium0.BackColor = SystemColors.Window;
            }
            catch
            {
                this.tbMedium0.BackColor = Color.LightPink;
            }
        }

        private void tbHi0_Leave(object sender, EventArgs e)
        {
            try
            {
                this._zero[2] = Convert.ToDouble(this.tbHi0.Text);
                this.tbHi0.BackColor = SystemColors.Window;
            }
            catch
            {
                this.tbHi0.BackColor = Color.LightPink;
            }
        }
    }
}
