using System.Windows.Forms;

namespace Oblador.AnalogCalibrator.Views
{
    /// <summary>
    /// Modeless; MainForm keeps one instance and shows it again, so closing only hides it.
    /// </summary>
    public partial class PgaInfo : Form
    {
        public PgaInfo()
        {
            InitializeComponent();
        }

        public string InfoText
        {
            set { tbInfo.Text = value; }
        }

        /// <summary>
        /// A second Show(owner) of a visible form throws in WinForms; the window is brought to the
        /// front instead.
        /// </summary>
        public new void Show(IWin32Window owner)
        {
            if (Visible)
                Activate();
            else
                base.Show(owner);
        }

        private void PgaInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
