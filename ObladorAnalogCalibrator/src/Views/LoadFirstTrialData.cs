using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;
using BaseSensor_ns;
using Oblador.AnalogCalibrator.TpDataBase;

namespace Oblador.AnalogCalibrator.Views
{
    /// <summary>
    /// Loads a sensor's first-trial data from the TP database (Midaus2004). Sensor.tp_num gives
    /// the sensor, Trials.id_sensor its trials; a trial is a first trial when its TrialLimits row
    /// refers to a FirstTrialLimit. The chosen trial's TempTrials rows give the three temperature
    /// rows. Unless the dialog ends with OK, the properties stay null and NaN.
    /// </summary>
    public partial class LoadFirstTrialData : Form
    {
        private readonly string tpNumber;
        private List<TrialDb> trials;

        public LoadFirstTrialData(string tpNumber)
        {
            InitializeComponent();
            this.tpNumber = tpNumber;
            Text = "Данные первых испытаний, ТП " + tpNumber;
            PminNom = PmaxNom = double.NaN;
        }

        public FirstTestDataRow[] FirstTestData { get; private set; }
        public double PminNom { get; private set; }
        public double PmaxNom { get; private set; }

        private DataContext OpenDb()
        {
            return Oblador.SqlServer.LocalSqlServer.Open(Sets.Default.TpDataConnectionString);
        }

        /// <summary>
        /// Fills trials with the sensor's first trials, newest first; returns what to tell the
        /// operator when there are none.
        /// </summary>
        private string FindTrials()
        {
            using (var db = OpenDb())
            {
                var sensorIds = db.GetTable<SensorDb>().Where(s => s.Tp_Num == tpNumber).Select(s => s.ID).ToList();
                if (sensorIds.Count == 0)
                    return "Датчик с номером ТП " + tpNumber + " не найден в базе";
                trials = (from t in db.GetTable<TrialDb>()
                          join tl in db.GetTable<TrialLimitsDb>() on t.id_trial_limits equals tl.id_trial_limits
                          join fl in db.GetTable<FirstTrialLimitDb>() on tl.id_first_trial_limit equals fl.id_first_trial_limit
                          where sensorIds.Contains(t.id_sensor)
                          orderby t.trial_date descending
                          select t).ToList();
            }
            return trials.Count == 0 ? "У датчика с номером ТП " + tpNumber + " нет первых испытаний" : null;
        }

        private void LoadFirstTrialData_Shown(object sender, EventArgs e)
        {
            string refusal;
            try
            {
                refusal = FindTrials();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            if (refusal != null)
            {
                MessageBox.Show(refusal, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }
            foreach (var t in trials)
                lbTrials.Items.Add(t.trial_date.ToString("dd.MM.yyyy HH:mm") + "   Pном: " + (t.dPnom.HasValue ? t.dPnom.Value.ToString("0.###") : "-"));
            lbTrials.SelectedIndex = 0;
        }

        /// <summary>
        /// The trial's rows are taken in ascending temperature: low, normal, high. A trial without
        /// exactly three rows is refused and another one can be chosen. Each row keeps its
        /// id_temp_code as the row's Temperature tag.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lbTrials.SelectedIndex < 0)
                return;
            var trial = trials[lbTrials.SelectedIndex];
            List<TempTrialDb> temps;
            try
            {
                using (var db = OpenDb())
                {
                    temps = db.GetTable<TempTrialDb>().Where(tt => tt.id_trials == trial.id_trials)
                        .OrderBy(tt => tt.temperatureValue).ToList();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (temps.Count != 3)
            {
                MessageBox.Show("Испытание содержит " + temps.Count + " температурных точек вместо 3", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Voltages and pressures pair by suffix: U0p/Pmeas0 are the lower end, U2p..U4p and
            // Pmeas2..Pmeas4 the quarter points, UM/PmeasM the upper end.
            FirstTestData = temps.Select(tt => new FirstTestDataRow(tt.id_temp_code)
            {
                TemperatureValue = tt.temperatureValue ?? 0,
                Rtp = tt.Rm ?? 0,
                U0 = tt.U0p ?? 0,
                U2 = tt.U2p ?? 0,
                U3 = tt.U3p ?? 0,
                U4 = tt.U4p ?? 0,
                Um = tt.Um ?? 0,
                Pmin = tt.Pmeas0 ?? 0,
                P14 = tt.Pmeas2 ?? 0,
                P24 = tt.Pmeas3 ?? 0,
                P34 = tt.Pmeas4 ?? 0,
                Pizm = tt.PmeasM ?? 0,
                id_trial_limits = trial.id_trial_limits
            }).ToArray();
            // The nominal range: the lower end measured at the normal temperature, and the trial's
            // nominal pressure, or the measured upper end when the trial has none.
            PminNom = FirstTestData[1].Pmin;
            PmaxNom = trial.dPnom ?? FirstTestData[1].Pizm;
            DialogResult = DialogResult.OK;
        }
    }
}
