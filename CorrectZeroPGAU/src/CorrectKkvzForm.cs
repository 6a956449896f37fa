namespace CorrectZeroPGAU
{
  using System;
  using System.Windows.Forms;

  /// <summary>
  /// Shows the sensor's Kkvz (zero-DAC counts per output unit) and writes a new one.
  /// </summary>
  public partial class CorrectKkvzForm : Form
  {
    public CorrectKkvzForm()
    {
      this.InitializeComponent();
    }

    public Action<ushort> writeKkvz { get; set; }

    public Func<ushort> getKkvz { get; set; }

    private void CorrectKkvzForm_Load(object sender, EventArgs e)
    {
      this.nudKkvz.Value = this.getKkvz();
    }

    private void btnWrite_Click(object sender, EventArgs e)
    {
      this.writeKkvz((ushort)this.nudKkvz.Value);
      this.nudKkvz.Value = this.getKkvz();
    }
  }
}
