/*
 * Shows the logged actions for one numTp in a grid, and beside it an HTML view that compares one
 * action's sensor settings with a reference action chosen by id. The constructor loads the actions
 * and sorts them. It decodes the reference into firstData and the newest action into currentData,
 * then binds the remaining actions to the grid and renders. Clicking a row decodes that row's
 * action into currentData and calls ShowData again, so firstData must be filled before any render.
 * ShowData prints each value as plain text when both sensors agree, and as red HTML, usually
 * followed by the reference value in parentheses, when they differ.
 */
namespace Oblador.AnalogCalibrator.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Oblador.PGASensor;
    using Registers = Oblador.PGASensor.Registers;

    public partial class SeachLogForm : Form
    {
        /// <summary>
        /// Render mode passed in by the caller; ShowData draws only when it is 0, so any other
        /// value leaves the browser empty.
        /// </summary>
        private readonly int state;

        /// <summary>
        /// LogWorker
        /// </summary>
        private LogWorker lw;
        /// <summary>
        /// Sensor decoded from the action being viewed; each row click overwrites it, and ShowData
        /// reads it as the current side of every comparison.
        /// </summary>
        private readonly PgaSensor currentData = new PgaSensor(0);
        /// <summary>
        /// Reference sensor, decoded once in the constructor from the action whose id was passed
        /// in; every red mark in ShowData means currentData differs from it.
        /// </summary>
        private readonly PgaSensor firstData = new PgaSensor(0);
        /// <summary>
        /// Actions bound to the grid, newest first and without the reference action; row clicks
        /// look ids up in this list.
        /// </summary>
        private readonly List<LogWorkData> actions;

        /// <summary>
        /// numTp selects which actions are loaded and id picks the reference among them; the whole
        /// view is built and rendered before the constructor returns.
        /// </summary>
        public SeachLogForm(LogWorker lw, int numTp, int id, int state)
        {
            this.InitializeComponent();
            this.state = state;
            this.lw = lw;

            this.actions = lw.getActionsByNumTp(numTp);
            // Newest first: a later date sorts ahead, so actions.First() below is the latest logged
            // action. Equal dates keep no guaranteed order, since List.Sort is not stable.
            this.actions.Sort((d1, d2) =>
            {
                if (d1.date > d2.date)
                {
                    return -1;
                }

                if (d1.date < d2.date)
                {
                    return 1;
                }

                return 0;
            });

            // First throws InvalidOperationException if no loaded action has this id. If the
            // reference is itself the newest action, both sensors decode the same string and the
            // first render shows nothing in red.
            this.firstData.RestoreFromString(this.actions.Where(dd => dd.id == id).First().dSens);
            this.currentData.RestoreFromString(this.actions.First().dSens);

            // The reference is removed only after both sensors are decoded, because both lookups
            // above search the full list; the grid therefore never offers the reference as a row.
            this.actions = this.actions.Where(dd => dd.id != id).ToList();
            this.dgvLog.DataSource = this.actions;
            // These names come from the columns generated from LogWorkData's members, in their
            // case (Mono's indexer is case-sensitive). A renamed member makes the indexer return
            // null and throws here.
            this.dgvLog.Columns["id"].Visible = false;
            this.dgvLog.Columns["longDate"].Visible = false;
            this.dgvLog.Columns["dSens"].Visible = false;
            this.dgvLog.Columns["sensor"].Visible = false;
            this.dgvLog.Columns["dCal"].Visible = false;
            this.dgvLog.Columns["sg"].Visible = false;
            this.dgvLog.Columns["whoA"].Visible = false;
            this.dgvLog.Columns["tpNum"].Visible = false;
            // Date, w and st are moved to the front in that order, whatever order the generated
            // columns had.
            this.dgvLog.Columns["date"].DisplayIndex = 0;
            this.dgvLog.Columns["w"].DisplayIndex = 1;
            this.dgvLog.Columns["st"].DisplayIndex = 2;
            this.dgvLog.Columns["date"].Width = 90;
            this.dgvLog.Columns["st"].Width = 50;
            // First render compares the newest action with the reference.
            this.ShowData();
        }

        /// <summary>
        /// Rebuilds the whole HTML document from currentData and firstData on every call and
        /// replaces what the browser showed; nothing is kept between calls.
        /// </summary>
        private void ShowData()
        {
            if (this.state == 0)
            {
                // Doubles count as equal within 0.0001 and print to five decimals. For example,
                // 0.12345 against 0.12349 differ by 0.00004 and print plainly, while 0.1235
                // against 0.1240 print a red 0.12350 followed by (0.12400).
                var stkLin = Math.Abs(this.currentData.Reg3.LinearizationAdjust - this.firstData.Reg3.LinearizationAdjust) < 0.0001 ? this.currentData.Reg3.LinearizationAdjust.ToString("F5") : "<span style='color: red'>" + this.currentData.Reg3.LinearizationAdjust.ToString("F5") + "</span>(" + this.firstData.Reg3.LinearizationAdjust.ToString("F5") + ")";
                // A differing flag shows only the current state in red; with a boolean the
                // reference is simply the opposite state, so no parentheses are added.
                var stkExen = this.currentData.Reg3.EXEN == this.firstData.Reg3.EXEN ? this.currentData.Reg3.EXEN ? "Вкл." : "Выкл." : "<span style='color: red'>" + (this.currentData.Reg3.EXEN ? "Вкл." : "Выкл.") + "</span>";
                // Nelin is a decimal, hence the 0.0001m literal; it uses the same tolerance but
                // prints four decimals, so 1.0001 against 1.0000 differ by exactly 0.0001 and are
                // marked red.
                var stkNelin = Math.Abs(this.currentData.Nelin - this.firstData.Nelin) < 0.0001m ? this.currentData.Nelin.ToString("F4") : "<span style='color: red'>" + this.currentData.Nelin.ToString("F4") + "</span>(" + this.firstData.Nelin.ToString("F4") + ")";

                // The four log entries Log[0] to Log[3] are compared field by field with exact
                // equality. A differing number shows the current value in red and the reference in
                // parentheses on the next line.
                var stkIndex1 = this.currentData.Log[0].Index == this.firstData.Log[0].Index ? this.firstData.Log[0].Index.ToString() : "<span style='color: red'>" + this.currentData.Log[0].Index.ToString() + "</span></br>(" + this.firstData.Log[0].Index.ToString() + ")";
                var stkZero1 = this.currentData.Log[0].ZeroAdjustmentDAC == this.firstData.Log[0].ZeroAdjustmentDAC ? this.firstData.Log[0].ZeroAdjustmentDAC.ToString() : "<span style='color: red'>" + this.currentData.Log[0].ZeroAdjustmentDAC.ToString() + "</span></br>(" + this.firstData.Log[0].ZeroAdjustmentDAC.ToString() + ")";
                var stkGain1 = this.currentData.Log[0].GainAdjustmentDAC == this.firstData.Log[0].GainAdjustmentDAC ? this.firstData.Log[0].GainAdjustmentDAC.ToString() : "<span style='color: red'>" + this.currentData.Log[0].GainAdjustmentDAC.ToString() + "</span></br>(" + this.firstData.Log[0].GainAdjustmentDAC.ToString() + ")";
                var stkSetNull1 = this.currentData.Log[0].SetNull == this.firstData.Log[0].SetNull ? this.currentData.Log[0].SetNull ? "+" : "-" : "<span style='color: red'>" + (this.currentData.Log[0].SetNull ? "+" : "-") + "</span>";
                var stkSetRange1 = this.currentData.Log[0].SetRange == this.firstData.Log[0].SetRange ? this.currentData.Log[0].SetRange ? "+" : "-" : "<span style='color: red'>" + (this.currentData.Log[0].SetRange ? "+" : "-") + "</span>";

                var stkIndex2 = this.currentData.Log[1].Index == this.firstData.Log[1].Index ? this.firstData.Log[1].Index.ToString() : "<span style='color: red'>" + this.currentData.Log[1].Index.ToString() + "</span></br>(" + this.firstData.Log[1].Index.ToString() + ")";
                var stkZero2 = this.currentData.Log[1].ZeroAdjustmentDAC == this.firstData.Log[1].ZeroAdjustmentDAC ? this.firstData.Log[1].ZeroAdjustmentDAC.ToString() : "<span style='color: red'>" + this.currentData.Log[1].ZeroAdjustmentDAC.ToString() + "</span></br>(" + this.firstData.Log[1].ZeroAdjustmentDAC.ToString() + ")";
                var stkGain2 = this.currentData.Log[1].GainAdjustmentDAC == this.firstData.Log[1].GainAdjustmentDAC ? this.firstData.Log[1].GainAdjustmentDAC.ToString() : "<span style='color: red'>" + this.currentData.Log[1].GainAdjustmentDAC.ToString() + "</span></br>(" + this.firstData.Log[1].GainAdjustmentDAC.ToString() + ")";
                var stkSetNull2 = this.currentData.Log[1].SetNull == this.firstData.Log[1].SetNull ? this.currentData.Log[1].SetNull ? "+" : "-" : "<span style='color: red'>" + (this.currentData.Log[1].SetNull ? "+" : "-") + "</span>";
                var stkSetRange2 = this.currentData.Log[1].SetRange == this.firstData.Log[1].SetRange ? this.currentData.Log[1].SetRange ? "+" : "-" : "<span style='color: red'>" + (this.currentData.Log[1].SetRange ? "+" : "-") + "</span>";

                var stkIndex3 = this.currentData.Log[2].Index == this.firstData.Log[2].Index ? this.firstData.Log[2].Index.ToString() : "<span style='color: red'>" + this.currentData.Log[2].Index.ToString() + "</span></br>(" + this.firstData.Log[2].Index.ToString() + ")";
                var stkZero3 = this.currentData.Log[2].ZeroAdjustmentDAC == this.firstData.Log[2].ZeroAdjustmentDAC ? this.firstData.Log[2].ZeroAdjustmentDAC.ToString() : "<span style='color: red'>" + this.currentData.Log[2].ZeroAdjustmentDAC.ToString() + "</span></br>(" + this.firstData.Log[2].ZeroAdjustmentDAC.ToString() + ")";
                var stkGain3 = this.currentData.Log[2].GainAdjustmentDAC == this.firstData.Log[2].GainAdjustmentDAC ? this.firstData.Log[2].GainAdjustmentDAC.ToString() : "<span style='color: red'>" + this.currentData.Log[2].GainAdjustmentDAC.ToString() + "</span></br>(" + this.firstData.Log[2].GainAdjustmentDAC.ToString() + ")";
                var stkSetNull3 = this.currentData.Log[2].SetNull == this.firstData.Log[2].SetNull ? this.currentData.Log[2].SetNull ? "+" : "-" : "<span style='color: red'>" + (this.currentData.Log[2].SetNull ? "+" : "-") + "</span>";
                var stkSetRange3 = this.currentData.Log[2].SetRange == this.firstData.Log[2].SetRange ? this.currentData.Log[2].SetRange ? "+" : "-" : "<span style='color: red'>" + (this.currentData.Log[2].SetRange ? "+" : "-") + "</span>";

                var stkIndex4 = this.currentData.Log[3].Index == this.firstData.Log[3].Index ? this.firstData.Log[3].Index.ToString() : "<span style='color: red'>" + this.currentData.Log[3].Index.ToString() + "</span></br>(" + this.firstData.Log[3].Index.ToString() + ")";
                var stkZero4 = this.currentData.Log[3].ZeroAdjustmentDAC == this.firstData.Log[3].ZeroAdjustmentDAC ? this.firstData.Log[3].ZeroAdjustmentDAC.ToString() : "<span style='color: red'>" + this.currentData.Log[3].ZeroAdjustmentDAC.ToString() + "</span></br>(" + this.firstData.Log[3].ZeroAdjustmentDAC.ToString() + ")";
                var stkGain4 = this.currentData.Log[3].GainAdjustmentDAC == this.firstData.Log[3].GainAdjustmentDAC ? this.firstData.Log[3].GainAdjustmentDAC.ToString() : "<span style='color: red'>" + this.currentData.Log[3].GainAdjustmentDAC.ToString() + "</span></br>(" + this.firstData.Log[3].GainAdjustmentDAC.ToString() + ")";
                var stkSetNull4 = this.currentData.Log[3].SetNull == this.firstData.Log[3].SetNull ? this.currentData.Log[3].SetNull ? "+" : "-" : "<span style='color: red'>" + (this.currentData.Log[3].SetNull ? "+" : "-") + "</span>";
                var stkSetRange4 = this.currentData.Log[3].SetRange == this.firstData.Log[3].SetRange ? this.currentData.Log[3].SetRange ? "+" : "-" : "<span style='color: red'>" + (this.currentData.Log[3].SetRange ? "+" : "-") + "</span>";
                // Each log entry becomes one table row with cells in the order index, zero DAC,
                // gain DAC, SetNull, SetRange; the table has no header row.
                var tblLogr = "<tr><td>" + stkIndex1 + "</td><td>" + stkZero1 + "</td><td>" + stkGain1 + "</td><td>" + stkSetNull1 + "</td><td>" + stkSetRange1 + "</td></tr>" +
                    "<tr><td>" + stkIndex2 + "</td><td>" + stkZero2 + "</td><td>" + stkGain2 + "</td><td>" + stkSetNull2 + "</td><td>" + stkSetRange2 + "</td></tr>" +
                    "<tr><td>" + stkIndex3 + "</td><td>" + stkZero3 + "</td><td>" + stkGain3 + "</td><td>" + stkSetNull3 + "</td><td>" + stkSetRange3 + "</td></tr>" +
                    "<tr><td>" + stkIndex4 + "</td><td>" + stkZero4 + "</td><td>" + stkGain4 + "</td><td>" + stkSetNull4 + "</td><td>" + stkSetRange4 + "</td></tr>";

                // Vref counts as unchanged only when both REN and RS match. RS is read only when
                // REN is INV_SRC, so with an external source a change in RS alone still marks the
                // external label red. No reference value is appended here.
                var stkVref = this.currentData.Reg3.REN == this.firstData.Reg3.REN && this.currentData.Reg3.RS == this.firstData.Reg3.RS ?
                    this.currentData.Reg3.REN == Registers.REN.INV_SRC ?
                    this.currentData.Reg3.RS == Registers.InternalVref.IntVREF_Frac_2_5 ?
                    "внутреннее 2.5В" :
                    "внутреннее 4.096В" :
                    "внешнее" :
                    this.currentData.Reg3.REN == Registers.REN.INV_SRC ?
                    this.currentData.Reg3.RS == Registers.InternalVref.IntVREF_Frac_2_5 ?
                    "<span style = 'color: red'>внутреннее 2.5В</span>" :
                    "<span style = 'color: red'>внутреннее 4.096В</span>" :
                    "<span style = 'color: red'>внешнее</span>";
                // Label for the reference's EXS, used only as the parenthesized reference in
                // stkKexc2.
                var stkKexc = this.firstData.Reg3.EXS == Registers.EXS.I_Range1 ? "0.83 Range1:0.166" : "0.52 Range2:0.124";
                var stkKexc2 = this.currentData.Reg3.EXS == this.firstData.Reg3.EXS ?
                    this.currentData.Reg3.EXS == Registers.EXS.I_Range1 ?
                    "0.83 Range1:0.166" :
                    "0.52 Range2:0.124" :
                    this.currentData.Reg3.EXS == Registers.EXS.I_Range1 ?
                    "<span style = 'color: red'>0.83 Range1:0.166</span>(" + stkKexc + ")" :
                    "<span style = 'color: red'>0.52 Range2:0.124</span>(" + stkKexc + ")";
                // The input inversion line follows the flag pattern: an on or off label, red when
                // InputMux differs.
                var stkInv = this.currentData.Reg4.InputMux == this.firstData.Reg4.InputMux ?
                    this.currentData.Reg4.InputMux ? "Включена" : "Выключена" :
                    this.currentData.Reg4.InputMux ? "<span style = 'color: red'>Включена</span>" : "<span style = 'color: red'>Выключена</span>";
                // The gain line is assembled as GL + DAC term + G0, followed by = and the total.
                // Each part turns red, with the reference in parentheses, when it differs.
                var stkK = this.currentData.Reg4.GL == this.firstData.Reg4.GL ? this.currentData.Reg4.GL.ToString() + " " : "<span style = 'color: red'>" + this.currentData.Reg4.GL.ToString() + "</span>(" + this.firstData.Reg4.GL.ToString() + ")";
                // The DAC term is GainDAC * 0.666666666666 / 65536 + 0.3333333333, printed to five
                // decimals: GainDAC 0 gives 0.33333 and 32768 gives 0.66667.
                stkK += " + " + (this.currentData.Reg2.GainDAC == this.firstData.Reg2.GainDAC ? (this.currentData.Reg2.GainDAC * 0.666666666666 / 65536 + 0.3333333333).ToString("F5") + " " : "<span style = 'color: red'>" + (this.currentData.Reg2.GainDAC * 0.666666666666 / 65536 + 0.3333333333).ToString("F5") + "</span>(" + (this.firstData.Reg2.GainDAC * 0.666666666666 / 65536 + 0.3333333333).ToString("F5") + ")");
                stkK += " + " + (this.currentData.Reg4.G0 == this.firstData.Reg4.G0 ? this.currentData.Reg4.G0.ToString() + " " : "<span style = 'color: red'>" + this.currentData.Reg4.G0.ToString() + "</span>(" + this.firstData.Reg4.G0.ToString() + ")");

                // The factor is read from the enum members' Value attributes. When G0 is G1, the
                // factor is 1 and GL is not used at all.
                var k1 = (this.currentData.Reg2.GainDAC * 0.666666666666 / 65536 + 0.3333333333) * (this.currentData.Reg4.G0 == Registers.GO.G1 ? 1 : Convert.ToDouble(Registers.EnumAttributeTools.GetValue(this.currentData.Reg4.G0)) * Convert.ToDouble(Registers.EnumAttributeTools.GetValue(this.currentData.Reg4.GL)));
                // Same total for the reference, computed the same way so that both totals can be
                // compared.
                var k2 = (this.firstData.Reg2.GainDAC * 0.666666666666 / 65536 + 0.3333333333) * (this.firstData.Reg4.G0 == Registers.GO.G1 ? 1 : Convert.ToDouble(Registers.EnumAttributeTools.GetValue(this.firstData.Reg4.G0)) * Convert.ToDouble(Registers.EnumAttributeTools.GetValue(this.firstData.Reg4.GL)));
                // Totals are compared within 0.001 but printed to two decimals, so a red total can
                // print the same number as its reference: 2.004 against 2.002 differ by 0.002 and
                // show a red 2.00 followed by (2.00).
                stkK += " = " + (Math.Abs(k1 - k2) < 0.001 ? k1.ToString("F2") : "<span style = 'color: red'>" + k1.ToString("F2") + "</span>(" + k2.ToString("F2") + ")");
                // The sections and the table are joined into one HTML string with no html or body
                // wrapper, and assigning it replaces the browser's previous document.
                this.webBrowser1.DocumentText = "<b>Nelin: </b>" + stkExen + "  " + stkNelin + " kLin: " + stkLin + "<br/><b>Vref: </b> " + stkVref + "<br/><b>Kexc: </b> " + stkKexc2 + "<br/><b>Инверсия входного сигнала:</b> " + stkInv + "<br/><b>Усиление:</b> " + stkK + "<table border='1px'>" + tblLogr + "</table>";
            }
        }

        private void dgvLog_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void dgvLog_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The id is read from the hidden Id column of the current row. The lookup uses actions,
            // which never contains the reference, so firstData stays unchanged.
            var id = (int)this.dgvLog.Rows[this.dgvLog.CurrentRow.Index].Cells["Id"].Value;
            // First throws InvalidOperationException if the id is not in actions.
            this.currentData.RestoreFromString(this.actions.Where(dd => dd.id == id).First().dSens);
            // Re-renders the clicked action against the same reference.
            this.ShowData();
        }
    }
}
