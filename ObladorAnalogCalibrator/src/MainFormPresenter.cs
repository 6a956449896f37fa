/*
 * Presenter that binds MainForm's callbacks and events to handlers working on the sensors held in
 * a SensWorker. Instruments are reached through Factory.GetArm(View), and the per-sensor readings
 * go into the DataTable dt, which the view displays. Most batch operations pass a per-sensor
 * lambda to Do. Do runs it inside a ProgressWorker for each enabled sensor, reaches the form only
 * through View.Invoke, offers Abort/Retry/Ignore when a sensor fails and adds a LogWorker entry
 * for every attempt. Rows of dt are addressed by sensor Index, so SensorsCountChanged must build
 * them before any measurement writes to the table. CalibrateZero requires calcD to have set range
 * flags first, and both use the V0/Vm values stored by U0 and Um.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using log4net;
using System.Windows.Forms;
using System.Data;
using System.Data.Linq;
using System.Drawing;
using Oblador.AnalogCalibrator.Views;
using Oblador.PGASensor;
using Oblador.Instrument;
using Oblador.Controls;
using System.Threading;

namespace Oblador.AnalogCalibrator {
    class MainFormPresenter {
        /// <summary>
        /// Taken from the current culture's number format when the presenter is constructed.
        /// </summary>
        string decimalSeparator;        
          private static readonly ILog LOG = LogManager.GetLogger(typeof(MainFormPresenter));
        readonly LogWorker logWorker;
        readonly SensWorker sWorker;
        /// <summary>
        /// Results table with one row per sensor. Its column names are used as string keys in the
        /// measurement lambdas, so renaming a column here means renaming it there too.
        /// SensorTypeChanged reads "k Pmax" from row 0.
        /// </summary>
        public DataTable dt = new DataTable();
        readonly MainForm View;
        /// <summary>
        /// Delegates assigned with "=" replace whatever the view held before, while the "+=" lines
        /// add handlers. SensorTypeChanged is deliberately not bound here; View_Shown binds it only
        /// after its first run.
        /// </summary>
        public MainFormPresenter(MainForm view) {
            sWorker = new SensWorker();
            logWorker = new LogWorker();
            View = view;
            View.sw  = sWorker;
            View.ReadAll = ReadAll;
            View.WriteAll = WriteAll;
            View.Restore = Restore;
            View.ResetZero = ResetZero;
            View.SensorsCountChanged = SensorsCountChanged;
            View.SelectSensor += View_SelectSensor;
            View.PriorCalc = PriorCalc;
            View.calc0D +=View_calc0D;
            View.calc0DGroup += View_calc0DGroup;
            View.U0 = U0;
            View.Um = Um;
            View.RefreshSets = RefreshSet;
            View.resetData = resetData;
            View.dataToZero = dataToZero;
            View.calculateD = calcD;
            View.CalibrateZero = CalibrateZero;
            // Bound to the method of this particular sWorker instance, so the view always queries
            // the same collection the presenter uses.
            View.isReadedSens = sWorker.isReadedSensor;
            View.isCanCalcTempPoints = sWorker.isCanCalcTempPoints;
            // The lambda calls allEnabled on each invocation, so the view gets the current state
            // rather than a value captured at construction.
            View.getAllEnabled = () => sWorker.allEnabled();
            View.correctDData = correctDData;
            View.LoadFromDb = LoadFromDb;
            View.SaveInProtocol = SaveInProtocol;
            View.fillTdata = fillTdata;
            View.recalcTdata = recalcTdata;
            View.ShowSettings = ShowSettings;
            View.GroupModeChanged =GroupModeChanged;
            View.setNelin = setNelin;
            View.setDV = setDV;
            View.invert1isp = invert1isp;
            View.offsetZero = offsetZero;
            View.getT = getT;
            View.GetLog = GetLog;
            View.isProtocolSave = isProtocolSave;
            View.getLogWorker = getLogWorker;
            View.IsTypeError = IsTypeError;
            View.openDACReader += openDACReader;
            View.oneReadClick += View_oneReadClick;
            View.coarseOffsetValue += View_coarseOffsetValue;
            View.dumpMemory += View_dumpMemory;
            View.setKPmax += setKPmax;
            View.Shown += View_Shown;
            // The table starts with columns only. Rows are added by SensorsCountChanged, so this
            // first refresh shows an empty grid.
            dt.Columns.Add(new DataColumn("id", typeof(Int32)));
            dt.Columns.Add(new DataColumn("numTP", typeof(UInt32)));
            dt.Columns.Add(new DataColumn("Imin", typeof(Double)));
            dt.Columns.Add(new DataColumn("Imax", typeof(Double)));
            dt.Columns.Add(new DataColumn("I0", typeof(Double)));
            dt.Columns.Add(new DataColumn("I0.25", typeof(Double)));
            dt.Columns.Add(new DataColumn("I_", typeof(Double)));
            dt.Columns.Add(new DataColumn("k Pmax", typeof(Double)));
            View.RefreshCalibrateData(dt,1);
           decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        public LogWorker getLogWorker() {
            return logWorker;
        }

        /// <summary>
        /// Arrays are ordered low, medium, high, so index 0 is the low point. The dialog edits
        /// them, and only on OK are they applied to the current sensor and written back into the
        /// settings. Cancel leaves both the sensor and the settings untouched.
        /// </summary>
        private void correctDData() {
            double[] d = { Sets.Default.correctDLow, Sets.Default.correctDMedium, Sets.Default.correctDHi };
            double[] t = { Sets.Default.correct0Low, Sets.Default.correct0Medium, Sets.Default.correct0Hi };
            CorrectDDataForm f = new CorrectDDataForm(ref d, ref t);
            if (f.ShowDialog() == DialogResult.OK) {
                sWorker.Current.CorrectDFirsTestData(d, t);
                Sets.Default.correctDLow = d[0];
                Sets.Default.correctDMedium = d[1];
                Sets.Default.correctDHi = d[2];
                Sets.Default.correct0Low = t[0];
                Sets.Default.correct0Medium = t[1];
                Sets.Default.correct0Hi = t[2];
            }
        }

        /// <summary>
        /// Shows the memory dump of the currently selected sensor only, taken once when the dialog
        /// is created.
        /// </summary>
        void View_dumpMemory() {
            DumpMemoryForm dm = new DumpMemoryForm() { dump = sWorker.Current.dumpMemory() };
            dm.ShowDialog();
        }

        /// <summary>
        /// The group form receives the whole worker, the connected arm and the selected calculator,
        /// so it can act on every sensor, unlike View_calc0D.
        /// </summary>
        void View_calc0DGroup() {
            FormCalc0iDGr f = new FormCalc0iDGr(sWorker, Factory.GetArm(View), View.GetCalculator());
            f.ShowDialog();
        }

        /// <summary>
        /// Two guards run before the single-sensor form opens. A TP number of zero or less means
        /// the sensor data was not read, and PredvCalibr must already be true for the current
        /// sensor.
        /// </summary>
        void View_calc0D() {
            if (sWorker.Current.TpNumber<=0) {
                MessageBox.Show("Некорректный номер ТП. Вы считали данные с датчика?");
                return;
            }
            if (!sWorker.Current.PredvCalibr) { 
                MessageBox.Show("Сначало выполните предварительную настройку датчика: " +
                                    sWorker.Current.TpNumber.ToString()
                                );
                return;
            }
            FormCalc0iD f = new FormCalc0iD(sWorker.Current);
            f.ShowDialog();
            
        }

        /// <summary>
        /// Returns the coarse offset of the current sensor only.
        /// </summary>
        int View_coarseOffsetValue() {
            return sWorker.Current.CoarseOffset;
        }

        /// <summary>
        /// Three readings from the current sensor, in order: temperature index, zero DAC and gain
        /// DAC, separated by two spaces.
        /// </summary>
        string View_oneReadClick() {
            return String.Format("{0}  {1}  {2}",
                                sWorker.Current.readTindex(),
                                sWorker.Current.readZeroDAC(),
                                sWorker.Current.readGainDAC());
        }

        void openDACReader() {
            DACReader f = new DACReader(sWorker.Current);
            f.ShowDialog();
        }

        void View_SelectSensor(int obj) {
            SelectSensor(obj);
        }

        /// <summary>
        /// Runs once when the form is first shown. InitArm blocks until an arm can be obtained, and
        /// then the calculator list is registered. SensorTypeChanged is called once before being
        /// bound, so that device type and supply are set for the initial selection.
        /// </summary>
        void View_Shown(object sender, EventArgs e) {
            MessageBox.Show("Сейчас начнется тестирование арма.");
            InitArm();
            View.SetCalculators(new ICalculator[] {
            new Pga420CalibrateCalculator(),
            new Pga420dephCalibrateCalculator(),
            new Pga42011MCalibrateCalculator(),
            new Pga15_052_054_CalibrateCalculator(),
            new Pga15_052_CalibrateCalculator(),
            new Pga15_057_CalibrateCalculator(),
            new Pga15_059_CalibrateCalculator(),
            new Pga15_051_054_CalibrateCalculator(),
            new Pga15_051_CalibrateCalculator(),
            new Pga15_055_CalibrateCalculator(),
            new Pga15_058_CalibrateCalculator(),
            new Pga13_078_16V_CalibrateCalculator(),
            new Pga13_078_0545V_CalibrateCalculator(),
            new Pga13_078_15V_CalibrateCalculator(),
            new Pga13_078_05V_CalibrateCalculator(),
            new Pga13_078_010V_CalibrateCalculator(),
            new Pga13_0545V_CalibrateCalculator(),
            new ErrorCalc()
            });
            // A connection failure surfaces as a new NotCanConnectedARM thrown from here. In that
            // case the line below is skipped and the view's SensorTypeChanged stays unbound.
            try {
                SensorTypeChanged();
            } catch (NotCanConnectedARM) {
                throw new NotCanConnectedARM();
            }
            View.SensorTypeChanged = SensorTypeChanged;
        }

        /// <summary>
        /// Нужно для проверки нужно ли уведомлять об ошибках датчика
        /// </summary>
        /// <returns>Факт сохранения протокола</returns>
        bool isProtocolSave() {
            // Returns false at the first sensor without a saved protocol. An empty collection
            // yields true.
            foreach (var item in sWorker) {
                if (!item.isProtocolSave) return false;
            }
            return true;
        }

        /** log - функции **/
        BaseSensor_ns.LogPoint[] GetLog() { return sWorker.Current.Log; }

        /// <summary>
        /// Entries 0 and 2 of the first-test data are the points fillTdata sets to -40 and 80, i.e.
        /// the low and high temperature points.
        /// </summary>
        double[] getT() {
            var sens = sWorker.Current;
            return new double[] { sens.FirstTestData[0].TemperatureValue, sens.FirstTestData[2].TemperatureValue };
        }

        /// <summary>
        /// On any failure the arm type is set to Manual and the settings form opens with Agilent
        /// preselected. The method then calls itself again, so it keeps prompting until GetArm
        /// succeeds.
        /// </summary>
        private void InitArm() {
            try {
                Factory.GetArm(View);
            }
            catch (Exception) {
                Sets.Default.ArmType = ArmType.Manual;
                new SettingsForm() {
                    SelectedArmType = ArmType.Agilent
                }.ShowDialog();
                InitArm();
            }
        }

        /// <summary>
        /// Core batch runner. action runs once per enabled sensor in collection order; caption
        /// labels the progress window; wrk tags every log entry. When Do returns, every attempt has
        /// been logged, whatever the outcome.
        /// </summary>
        private void Do(Action<BaseSensor_ns.ISensor> action,string caption,work wrk) {
            View.EndEdit();
            // Obtained once per run for sensor switching. The actions call GetArm again for their
            // own measurements.
            ICalibrateARM arm = Factory.GetArm(View);    
            ProgressWorker pw = new ProgressWorker();
            pw.OwnerForm = View;
            pw.startPosition = FormStartPosition.Manual;
            // Client point (150, 380) of the main form is converted to screen coordinates to place
            // the progress window.
            Point p = View.PointToScreen(new Point(150,380));
            pw.positionTop = p.Y;
            pw.positionLeft = p.X;
            pw.WorkerSupportsCancellation = true;
            if (pw.RunProgressWork(
                        (x, y) => {
                            DialogResult dres;
                            // i counts every sensor, including disabled ones. With 4 sensors the
                            // reported progress is 0, 25, 50 and 75 percent. Because i is
                            // incremented before the refresh, RefreshCalibrateData receives the
                            // 1-based position of the sensor just processed.
                            var i = 0;
                            foreach (var sens in sWorker) {
                                pw.ReportProgress(100 * (i++) / sWorker.SensCount, "");
                                View.Invoke((MethodInvoker)(() => {
                                    // The view switches to each sensor in turn, including sensors
                                    // that are skipped because they are disabled.
                                    View.setSensor(sens.Index);
                                }));
                                if (sens.Enabled)
                                    do {
                                        // Reset on every attempt, so a successful action ends the
                                        // retry loop and only a Retry answer repeats it.
                                        dres = DialogResult.Ignore;

                                        try {
                                            // Sensor selection is skipped only for actions whose
                                            // method name starts with "<Restore>". Every other
                                            // action casts the arm to IDigitPsiArm, so with a
                                            // different arm type the cast throws and the failure
                                            // reaches the Abort/Retry/Ignore prompt.
                                            if (!action.Method.Name.StartsWith("<Restore>")) ((IDigitPsiArm)arm).SelectedSensor = sens.Index;
                                            // The pause (milliseconds, from settings) happens even
                                            // when selection was skipped.
                                            Thread.Sleep(Sets.Default.timeSwitchSensor);
                                            action(sens);
                                            View.Invoke((MethodInvoker)(() =>
                                                View.RefreshCalibrateData(dt, i)));
                                        }
                                        catch (Exception exp) {
                                            // The error is logged and appended to tmpString, so
                                            // the log entry written in finally carries it. The
                                            // user then chooses on the UI thread: Retry repeats
                                            // this sensor, Ignore moves on, and Abort leaves the
                                            // whole work lambda, skipping the remaining sensors.
                                            LOG.Error(exp.Message, exp);
                                            sens.tmpString += "\nОШИБКА: " + exp.Message;
                                            View.Invoke((MethodInvoker)(() =>
                                            {
                                                dres = MessageBox.Show(View,
                                                   String.Format("Ошибка датчика №{0} (ТП {1}): {2}", sens.Index + 1, sens.TpNumber, exp.Message),
                                                  "", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                                            }));
                                            if (dres == DialogResult.Abort) {
                                                return;
                                            }
                                        }finally {
                                            // Runs for every attempt, including failed, retried
                                            // and aborted ones. It stores the operation kind, the
                                            // view's temperature state, group or single mode, the
                                            // TP number, the serialized sensor and the accumulated
                                            // tmpString.
                                            LogWorkData ld = new LogWorkData();
                                            ld.w = wrk;
                                            ld.st = View.getStateT();
                                            ld.sg = View.IsGroupMode ? stateG.Group : stateG.Single;
                                            ld.tpNum = (int)sens.TpNumber;
                                            ld.dSens = sens.Serialize();
                                            ld.dCal = sens.tmpString;
                                            logWorker.Add(ld);
                                        }
                                    } while (dres == DialogResult.Retry);
                            }
                        }, caption) == ProgressWorkResult.COMPLETED_WITH_ERROR) {
                // Only exceptions that escape the work lambda land here. Errors thrown by an
                // action are already handled per sensor above.
                MessageBox.Show(View, pw.Error.Message);
                LOG.Error(pw.Error.Message, pw.Error);
            }

            // Refreshes the view from the current sensor whether the run completed, aborted or
            // failed.
            View.UpdateSensorData();
            View.FormatButtons(sWorker.Current);
        }

        /// <summary>
        /// Does nothing unless SaveToDb is enabled in the settings. A database error is shown in a
        /// message box and swallowed, so the calibration step that called it still completes.
        /// </summary>
        private void SaveToDb(Stream eeprom) {
            if (Sets.Default.SaveToDb) {
                try {
                    using (DataContext db = Oblador.SqlServer.LocalSqlServer.Open(Sets.Default.ConnectionString)) {
                        db.GetTable<PGA309SensorRecord>().InsertOnSubmit(new PGA309SensorRecord(eeprom));
                        db.SubmitChanges();
                    }
                }
                catch (System.Exception exp) {
                    MessageBox.Show(exp.Message);
                }
            }
        }

        /// <summary>
        /// Derives points 0 and 2 from point 1 using fixed offsets per variant, then sets their
        /// temperatures to -40 and 80. For example, in variant 0 with point 1 at Rtp 1000, point 0
        /// gets Rtp 500 and point 2 gets Rtp 1500. A variant other than 0–2 only clears
        /// isProtocolSave.
        /// </summary>
        void fillTdata(int variant) {
            var s = sWorker.Current;
            s.isProtocolSave = false;
            switch (variant) {
                case 0:                 
                    s.FirstTestData[0].Rtp = s.FirstTestData[1].Rtp - 500;
                    s.FirstTestData[0].U0 = s.FirstTestData[1].U0 - 1;
                    s.FirstTestData[0].Um = s.FirstTestData[1].Um + 1;

                    s.FirstTestData[2].Rtp = s.FirstTestData[1].Rtp + 500;
                    s.FirstTestData[2].U0 =  s.FirstTestData[1].U0 +1;
                    s.FirstTestData[2].Um =  s.FirstTestData[1].Um - 1;

                    s.FirstTestData[0].TemperatureValue =  -40;
                    s.FirstTestData[2].TemperatureValue =  80;
                    return;
                // Asymmetric variant: Rtp moves -400 and +800, and Um moves +0.5 and -2 around
                // point 1.
                case 1:
                    s.FirstTestData[0].Rtp = s.FirstTestData[1].Rtp - 400;
                    s.FirstTestData[0].U0 = s.FirstTestData[1].U0 - 0.5f;
                    s.FirstTestData[0].Um = s.FirstTestData[1].Um + 0.5f;

                    s.FirstTestData[2].Rtp = s.FirstTestData[1].Rtp + 800;
                    s.FirstTestData[2].U0 =  s.FirstTestData[1].U0 + 1;
                    s.FirstTestData[2].Um =  s.FirstTestData[1].Um - 2;

                    s.FirstTestData[0].TemperatureValue = -40;
                    s.FirstTestData[2].TemperatureValue = 80;
                    return;
                // Same Rtp and U0 offsets as variant 0, but with a wider Um spread of ±2.5.
                case 2:
                    s.FirstTestData[0].Rtp = s.FirstTestData[1].Rtp - 500;
                    s.FirstTestData[0].U0 = s.FirstTestData[1].U0 - 1;
                    s.FirstTestData[0].Um = s.FirstTestData[1].Um + 2.5f;

                    s.FirstTestData[2].Rtp = s.FirstTestData[1].Rtp + 500;
                    s.FirstTestData[2].U0 = s.FirstTestData[1].U0 + 1;
                    s.FirstTestData[2].Um = s.FirstTestData[1].Um - 2.5f;

                    s.FirstTestData[0].TemperatureValue = -40;
                    s.FirstTestData[2].TemperatureValue = 80;
                    return;
            }
        }

        /// <summary>
        /// Moves the outer points to new temperatures lT and hT. Each Rtp distance from point 1 is
        /// scaled by the ratio of the new to the old temperature gap. Example: T1=20, T2=80, hT=60
        /// gives kh=40/60; with Rtp1=1000 and Rtp2=1300, the new Rtp2 is 1000+300·0.667=1200. If T1
        /// equals T0 or T2, the divisor is zero and kl or kh becomes infinite or NaN.
        /// </summary>
        void recalcTdata(double lT, double hT) {
            var s = sWorker.Current;
            s.isProtocolSave = false;
            double kh = (hT - s.FirstTestData[1].TemperatureValue) / (s.FirstTestData[2].TemperatureValue - s.FirstTestData[1].TemperatureValue);
            double kl = (s.FirstTestData[1].TemperatureValue - lT) / (s.FirstTestData[1].TemperatureValue - s.FirstTestData[0].TemperatureValue);
            // The coefficients are computed before any Rtp changes, so they describe the original
            // three points.
            var coefs = s.calcCoefs();
            // Math.Abs keeps point 0 below and point 2 above point 1's Rtp, whatever order the
            // stored values had.
            s.FirstTestData[0].Rtp = s.FirstTestData[1].Rtp - (float)(Math.Abs(s.FirstTestData[1].Rtp - s.FirstTestData[0].Rtp) * kl);
            s.FirstTestData[2].Rtp = s.FirstTestData[1].Rtp + (float)(Math.Abs(s.FirstTestData[2].Rtp - s.FirstTestData[1].Rtp) * kh);

            // U0 and Um at the new Rtp come from the quadratics a·R²+b·R+c, with coefs[0] for U0
            // and coefs[1] for Um.
            s.FirstTestData[0].U0 = (float)(coefs[0][0] * Math.Pow(s.FirstTestData[0].Rtp, 2) + coefs[0][1] * s.FirstTestData[0].Rtp + coefs[0][2]);
            s.FirstTestData[2].U0 = (float)(coefs[0][0] * Math.Pow(s.FirstTestData[2].Rtp, 2) + coefs[0][1] * s.FirstTestData[2].Rtp + coefs[0][2]);

            s.FirstTestData[0].Um = (float)(coefs[1][0] * Math.Pow(s.FirstTestData[0].Rtp, 2) + coefs[1][1] * s.FirstTestData[0].Rtp + coefs[1][2]);
            s.FirstTestData[2].Um = (float)(coefs[1][0] * Math.Pow(s.FirstTestData[2].Rtp, 2) + coefs[1][1] * s.FirstTestData[2].Rtp + coefs[1][2]);

            s.FirstTestData[0].TemperatureValue = (float)(lT);
            s.FirstTestData[2].TemperatureValue = (float)(hT);
                }

        void setNelin(bool b) {
            sWorker.Current.useNelin = b;
        }

        /// <summary>
        /// Inverts the first-test data only when the flag actually changes; setting the same value
        /// again leaves the points alone. For each of the three points, U0 is negated and Um is
        /// rebuilt as the new U0 plus the Ud read before the change. Example: U0=1, Ud=4 becomes
        /// U0=-1, Um=3.
        /// </summary>
        void setDV(bool b) {
            var s = sWorker.Current;
            s.isProtocolSave = false;

            if (s.DV != b) {
                for (int i = 0; i < 3; i++) {
                    var ud = s.FirstTestData[i].Ud;
                    s.FirstTestData[i].U0 = -s.FirstTestData[i].U0;
                    s.FirstTestData[i].Um = s.FirstTestData[i].U0 + ud;
                }
                s.isProtocolSave = false;
            }

            s.DV = b;
        }

        /// <summary>
        /// Same inversion as setDV but unconditional, so calling it twice restores the original U0
        /// values. The DV flag is not touched.
        /// </summary>
        void invert1isp() {
            var s = sWorker.Current;
            s.isProtocolSave = false;
            for (int i = 0; i < 3; i++) {
                var ud = s.FirstTestData[i].Ud;
                s.FirstTestData[i].U0 = -s.FirstTestData[i].U0;
                s.FirstTestData[i].Um = s.FirstTestData[i].U0 + ud;
            }
            s.isProtocolSave = false;
        }

        /// <summary>
        /// Shifts U0 and Um of all three points by the same d, leaving their difference unchanged.
        /// </summary>
        void offsetZero(double d) {
            sWorker.Current.isProtocolSave = false;
            for (int i = 0; i < 3; i++) {
                sWorker.Current.FirstTestData[i].U0 += (float)d;
                sWorker.Current.FirstTestData[i].Um += (float)d;
            }
        }


        void GroupModeChanged()
        {
            View.FormatButtons(sWorker.Current);
            sWorker.isGroupMode = View.IsGroupMode;
        }

        /// <summary>
        /// InitArm runs after the dialog so a newly chosen arm type is connected before further
        /// work.
        /// </summary>
        void ShowSettings()
        {
             new SettingsForm().ShowDialog();
             InitArm();
        }

        /// <summary>
        /// Error is the device type SensorTypeChanged assigns when setting power or output mode
        /// fails.
        /// </summary>
        public bool IsTypeError() {
            return sWorker.currentDeviceType == BaseSensor_ns.DeviceType.Error;
        }

        /// <summary>
        /// Applies the selected calculator to the arm. Re-throws connection failures as
        /// NotCanConnectedARM.
        /// </summary>
        private void SensorTypeChanged()
        {
            ICalibrateARM arm;
            try
            {
                arm = Factory.GetArm(View);
            }
            catch (NotCanConnectedARM)
            {
                throw new NotCanConnectedARM();

            }

            ICalculator calc = View.GetCalculator();
            // Nominal max output is scaled by row 0's "k Pmax", or by 1 when the table has no
            // rows. Example: OUT0nomReal 4, OUTmnomReal 20, k 0.5 gives 4+16·0.5=12.
            calc.OUTmnom = calc.OUT0nomReal + (calc.OUTmnomReal - calc.OUT0nomReal) *
               (dt.Rows.Count > 0 ? Convert.ToDouble(dt.Rows[0]["k Pmax"]) : 1);
            // Only an Agilent arm gets supply voltage and output mode set, and a failure there
            // marks the device type as Error. A manual arm just takes the calculator's device
            // type. Any other arm type leaves currentDeviceType unchanged.
            if (arm is Agilent34970ARM) {
                ProgressWorker pw = new ProgressWorker();
                pw.OwnerForm = View;
                pw.Style = ProgressBarStyle.Marquee;
                if (pw.RunProgressWork(
                            (x, y) => {
                                try {
                                    ((IDigitPsiArm)arm).PowerVolts = calc.PowerType;
                                    arm.OutputMode = calc.OutputMode;
                                    sWorker.currentDeviceType = calc.deviceType;
                                }
                                catch (Exception exp) {
                                    MessageBox.Show(exp.Message);
                                    sWorker.currentDeviceType = BaseSensor_ns.DeviceType.Error;
                                }
                            }, "Установка питания") == ProgressWorkResult.COMPLETED_WITH_ERROR) {
                    MessageBox.Show(View, pw.Error.Message);
                }
            }
            else if (arm is ManualARM) {
                (arm as ManualARM).OwnerForm = View;
                sWorker.currentDeviceType = calc.deviceType;
            }

        }
        /// <summary>
        /// Marks the protocol as saved and asks for data for the current sensor's TP number. On OK
        /// the loaded data replaces the sensor's first-test data and nominal pressures, and a
        /// snapshot is taken for resetData. The Do pass afterwards only writes a text summary for
        /// each enabled sensor into the log.
        /// </summary>
        private void LoadFromDb() {
            var currentSens = sWorker.Current;
            currentSens.isProtocolSave =true;
            LoadFirstTrialData f = new LoadFirstTrialData(currentSens.TpNumber.ToString());
            if (f.ShowDialog(View) == DialogResult.OK) {
                currentSens.FirstTestData = f.FirstTestData;
                currentSens.Pnommin = f.PminNom;
                currentSens.Pnommax = f.PmaxNom;
                // Snapshot restored later by resetData through RestoreFirstTestData.
                currentSens.SaveOriginalFTD();
                currentSens.CalcNelin();
                Do((BaseSensor_ns.ISensor sens) => {
                    sens.tmpString = "Номер ТП: " + sens.TpNumber + "\nтип датчика: " +

                        sens.deviceType + "\n";
                    sens.tmpString += "Pmin: " + sens.FirstTestData[1].Pmin + "\n" +
                        "Pizm: " + sens.FirstTestData[0].Pizm + "\n" +
                        "Промежуточные точки давления: " + sens.FirstTestData[0].P14 + " - " + sens.FirstTestData[0].P24 + " - " + sens.FirstTestData[0].P34 + "\n" +
                        "Расчетная нелинейность: " + sens.Nelin.ToString("F6") + "\n";
                    // Positive temperatures get an extra space, so "T : 20.0" and "T: -40.0" line
                    // up to the same width.
                    sens.tmpString += (sens.FirstTestData[0].TemperatureValue > 0 ? "T : " : "T: ") + sens.FirstTestData[0].TemperatureValue.ToString("F1") +
                        " Rtp: " + sens.FirstTestData[0].Rtp.ToString("F1") +
                        " U: " + sens.FirstTestData[0].U0.ToString("00.000") +
                        " _ " + sens.FirstTestData[0].U2.ToString("00.000") +
                        " _ " + sens.FirstTestData[0].U3.ToString("00.000") +
                        " _ " + sens.FirstTestData[0].U4.ToString("00.000") +
                        " _ " + sens.FirstTestData[0].Um.ToString("00.000") +
                        " Ud: " + sens.FirstTestData[0].Ud.ToString("00.000") + "\n";

                    sens.tmpString += (sens.FirstTestData[1].TemperatureValue > 0 ? "T : " : "T: ") + sens.FirstTestData[1].TemperatureValue.ToString("F1") +
                        " Rtp: " + sens.FirstTestData[1].Rtp.ToString("F1") +
                        " U: " + sens.FirstTestData[1].U0.ToString("00.000") +
                        " _ " + sens.FirstTestData[1].U2.ToString("00.000") +
                        " _ " + sens.FirstTestData[1].U3.ToString("00.000") +
                        " _ " + sens.FirstTestData[1].U4.ToString("00.000") +
                        " _ " + sens.FirstTestData[1].Um.ToString("00.000") +
                        " Ud: " + sens.FirstTestData[1].Ud.ToString("00.000") + "\n";

                    sens.tmpString += (sens.FirstTestData[2].TemperatureValue > 0 ? "T : " : "T: ") + sens.FirstTestData[2].TemperatureValue.ToString("F1") +
                        " Rtp: " + sens.FirstTestData[2].Rtp.ToString("F1") +
                        " U: " + sens.FirstTestData[2].U0.ToString("00.000") +
                        " _ " + sens.FirstTestData[2].U2.ToString("00.000") +
                        " _ " + sens.FirstTestData[2].U3.ToString("00.000") +
                        " _ " + sens.FirstTestData[2].U4.ToString("00.000") +
                        " _ " + sens.FirstTestData[2].Um.ToString("00.000") +
                        " Ud: " + sens.FirstTestData[2].Ud.ToString("00.000") + "\n";
                }, "Загрузка данных ТП из БД", work.LoadFromDb);
                View.EndEdit();
                
            }
        }
        /// <summary>
        /// Runs zero recovery on each enabled sensor and shows a message box for every sensor, on
        /// success and on failure.
        /// </summary>
        private void ResetZero() {
            Do(sens => {
                Thread.Sleep(500);
                if (sens.recoveryZero())
                    MessageBox.Show("Восстановление нуля прошло успешно", "Сообщение",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                else MessageBox.Show("Ошибка восстановления нуля", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
                , "Восстановление заводского нуля",work.ResetZero);
        }

        /// <summary>
        /// Measures full-scale output for temperature point Ti. When the calculator is
        /// supply-proportional, the reading is normalised to the nominal supply: a raw 4.9 with VSA
        /// 5 and a measured supply of 4.9 gives Vm 5.0.
        /// </summary>
        private void Um(int Ti) {
            PgaCalculatorBase calculator = (PgaCalculatorBase)View.GetCalculator();
            Do(
                sens => {
                    double VMmax;
                    float power = float.NaN;
                    ICalibrateARM arm = Factory.GetArm(View);
                    if (calculator.isProporc) {
                        power = ((IDigitPsiArm)arm).MeasurePowerFrmoCable();
                    }
                    // VMmax keeps the raw reading for the log text, while sens.Vm is checked and
                    // corrected below.
                    VMmax = sens.Vm = arm.MeasureSelected();

                    // Readings below a quarter of the span above nominal zero become NaN and are
                    // refused below with the other Um errors.
                    if ((sens.Vm < ((calculator.OUTd / 4) + calculator.OUT0nom))) {
                        sens.Vm = Double.NaN;
                    }

                    // Supply readings below 1 are rejected before they are used as a divisor.
                    if ((calculator.isProporc) && (power < 1)) throw new Exception("Um() error: power=" + power);
                    if (calculator.isProporc) sens.Vm *= calculator.VSA / power;

                    // This check runs after supply correction. The VSA check on the next line
                    // applies to every calculator, proportional or not.
                    if (sens.Vm < 0.2 || Double.IsNaN(sens.Vm)) throw new Exception("Um() error: Vm=" + sens.Vm);
                    if (calculator.VSA<1) throw new Exception("Um() error: Vsa=" + calculator.VSA);
                    dt.Rows[sens.Index]["Imax"] = sens.Vm;
                    sens.Log[Ti].GainAdjustmentDAC = sens.readGainDAC();
                    // measVsa receives NaN when the calculator is not supply-proportional.
                    View.measVsa = power;
                    sens.tmpString = "Номер ТП: " + sens.TpNumber + "\nтип датчика: " +

                        sens.deviceType + "\n";
                    sens.tmpString += "Um = " + sens.Vm.ToString("F4") + "\n";
                    sens.tmpString += "TIndex = " + sens.Log[Ti].Index + "\n";
                    sens.tmpString += "ZeroAdjustmentDAC = " + sens.Log[Ti].ZeroAdjustmentDAC + "\n";
                    sens.tmpString += "GainAdjustmentDAC = " + sens.Log[Ti].GainAdjustmentDAC + "\n";
                    sens.tmpString += "Пропорциональность питанию: " + (calculator.isProporc ? "Да" : "Нет");
                    if (calculator.isProporc) {
                        sens.tmpString +=
                                "\n power = " + power.ToString("F4") +
                                "\nUm без корректировки = " + VMmax.ToString("F4") +
                                "\nVSA = " + calculator.VSA.ToString("F4");
                    }
                }, "Измерение выходного сигнала", work.Um);
        }

        /// <summary>
        /// The button refresh is skipped when no sensor is selected.
        /// </summary>
        private void RefreshSet() {
            if (!(sWorker.Current == null)) {
                View.FormatButtons(sWorker.Current);
            }
        }


        /// <summary>
        /// Brings back the first-test data saved by SaveOriginalFTD and marks the protocol as
        /// saved.
        /// </summary>
        private void resetData() {
            var s = sWorker.Current;
            s.isProtocolSave = true;
            s.RestoreFirstTestData();
        }

        /// <summary>
        /// Every row gets the same k, although SensorTypeChanged reads only row 0.
        /// </summary>
        void setKPmax(double k) {
            for (int i = 0; i < dt.Rows.Count; i++) dt.Rows[i]["k Pmax"] = k;
            View.RefreshCalibrateData(dt, 0);
        }

        /// <summary>
        /// If every sensor already has the range set at tempIndex, the user is offered a cancel,
        /// which clears both the zero and range flags. With an empty collection, All is true and
        /// the cancel branch is taken. Otherwise each sensor gets range calibration through Step1,
        /// using the V0 and Vm last stored by U0 and Um.
        /// </summary>
        void calcD(int tempIndex) {
            if (sWorker.All(s => s.Log[tempIndex].SetRange))
            {
                if (MessageBox.Show(View, "Отменить Настройку диапазона?", View.Text, MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
                Do(sens => {
                    sens.Log[tempIndex].SetNull = false;
                    sens.Log[tempIndex].SetRange = false;
                    sens.WriteAllChanges();
                    sens.tmpString = "Номер ТП: " + sens.TpNumber + "\nтип датчика: " +
                        sens.deviceType;
                }, "Отмена настройки диапазона", work.CalDcancel);
                return;
            }

            double tVsa = 0;
            ICalculator Calculator = View.GetCalculator();
            Do(
                sens => {

                    ICalibrateARM arm = Factory.GetArm(View);
                    // Two supply readings 50 ms apart must agree within 1% of VSA. For example,
                    // with VSA 5, readings 5.00 and 5.06 differ by 0.012 of VSA, so the sensor
                    // fails. tVsa keeps the second reading; it stays 0 for non-proportional
                    // calculators.
                    if (((PgaCalculatorBase)Calculator).isProporc) {
                        var VSA1 = ((IDigitPsiArm)arm).MeasurePowerFrmoCable();
                        Thread.Sleep(50);
                        tVsa = ((IDigitPsiArm)arm).MeasurePowerFrmoCable();
                        if (Math.Abs(VSA1 - tVsa) /
                                    ((PgaCalculatorBase)Calculator).VSA > 0.01) {
                            throw new ApplicationException("Ошибка замера tVsa");
                        }

                    }
                    Thread.Sleep(100);
                    sens.Log[tempIndex].Index = sens.getTindex();
                    sens.Log[tempIndex].GainAdjustmentDAC = sens.getGainDAC();
                    sens.tmpString = "Номер ТП: " + sens.TpNumber + "\nтип датчика: " +

                        sens.deviceType + "\n";
                    sens.tmpString += "U0 = " + sens.V0.ToString("F4") + "\n";
                    sens.tmpString += "Um = " + sens.Vm.ToString("F4") + "\n";
                    sens.tmpString += "TIndex = " + sens.Log[tempIndex].Index + "\n";
                    sens.tmpString += "GainAdjustmentDAC = " + sens.Log[tempIndex].GainAdjustmentDAC + "\n";
                    sens.tmpString += "Пропорциональность питанию: " + (((PgaCalculatorBase)Calculator).isProporc ? "Да" : "Нет") + "\n";

                    sens.tmpString += Calculator.Step1(sens, sens.V0, sens.Vm, tempIndex, tVsa);
                    // Results are written to the sensor before the binary image is taken for the
                    // database.
                    sens.WriteAllChanges();
                    sens.WriteInternalRegs();
                    SaveToDb(sens.getBinaryData());
                }, "Настройка диапазона", work.CalD);
        }

        /// <summary>
        /// The range must already be set at tempIndex for all sensors. If the zero is also set for
        /// all, cancelling clears both flags, so the range has to be redone as well. Otherwise each
        /// sensor runs Step2, a quarter-span check, Step3, a control-sum check and a final write.
        /// </summary>
        void CalibrateZero(int tempIndex) {
            if (!sWorker.All(s => s.Log[tempIndex].SetRange)) {
                MessageBox.Show(View, "Необходимо предварительно провести настройку диапазона");
                return;
            }
            if (sWorker.All(s => s.Log[tempIndex].SetNull)) {
                if (MessageBox.Show(View, "Отменить Настройку нуля?", View.Text, MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
                Do(sens => {
                    sens.Log[tempIndex].SetNull = false;
                    sens.Log[tempIndex].SetRange = false;
                    sens.WriteAllChanges();
                    sens.tmpString = "Номер ТП: " + sens.TpNumber + "\nтип датчика: " +

                        sens.deviceType;
                }, "Отмена настройки нуля", work.Cal0cancel);
                return;
            }
            double tVsa = 0;
            PgaCalculatorBase calculator = (PgaCalculatorBase)View.GetCalculator();
            Do(
                sens => {


                    sens.tmpString = "Номер ТП: " + sens.TpNumber + "\nтип датчика: " +

                        sens.deviceType + "\n";
                    //tVsa для сравнения с датчиком
                    ICalibrateARM arm = Factory.GetArm(View);

                    if (calculator.isProporc) {
                        tVsa = ((IDigitPsiArm)arm).MeasurePowerFrmoCable();
                    }
                    float U02 = arm.MeasureSelected();
                    sens.tmpString += "Пропорциональность питанию: " + (calculator.isProporc ? "Да" : "Нет") + "\n";

                    if (calculator.isProporc) {
                        // Supply correction scales the zero reading by VSA/tVsa before it is
                        // stored and passed to Step2.
                        U02 = U02 * (float)(calculator.VSA / tVsa);
                        sens.tmpString += "tVsa: " + tVsa + "\n";
                    }
                    dt.Rows[sens.Index]["I0"] = U02.ToString("F4");
                    sens.Log[tempIndex].ZeroAdjustmentDAC = sens.readZeroDAC();
                    sens.Log[tempIndex].GainAdjustmentDAC = sens.readGainDAC();
                    sens.tmpString += "U0 новый = " + U02.ToString("F4") + "\n";
                    sens.tmpString += "U0 старый = " + sens.V0.ToString("F4") + "\n";
                    sens.tmpString += "Um старый = " + sens.Vm.ToString("F4") + "\n";
                    sens.tmpString += "ZeroAdjustmentDAC = " + sens.Log[tempIndex].ZeroAdjustmentDAC + "\n";
                    sens.tmpString += "GainAdjustmentDAC = " + sens.Log[tempIndex].GainAdjustmentDAC + "\n";

                    //нужен еще раз для расчета ошибки
                    sens.tmpString += calculator.Step2(sens, U02, tempIndex);
                    // Only register 1 is written before the settle time, which is taken from
                    // settings.
                    sens.WriteInternalReg(1);
                    Thread.Sleep(Sets.Default.timeCalibZero);

                    float U0quart = arm.MeasureSelected();//переменная фл1
                    sens.tmpString += "U0 + 1/4Ud = " + U0quart.ToString("F4") + " до корректировки tVsa\n";
                    // The quarter-span reading is checked before supply correction. With V0 4.0, a
                    // reading of 3.2 gives 3.84 < 4.0, and the sensor fails.
                    if (U0quart * 1.2 < sens.V0) {
                        throw new Exception("не удалось настроить ноль (1/4 от диапазона): U01 = " + U0quart + " sens.U0 = " + sens.V0);
                    }
                    if (calculator.isProporc) {
                        U0quart = U0quart * (float)(calculator.VSA / tVsa);
                        sens.tmpString += "U0 + 1/4Ud = " + U0quart.ToString("F4") + " после корректировки tVsa\n";
                    }
                    dt.Rows[sens.Index]["I0.25"] = U0quart.ToString("F4");

                    sens.tmpString += "ZeroAdjustmentDAC = " + sens.Log[tempIndex].ZeroAdjustmentDAC + "\n";

                    sens.tmpString += "GainAdjustmentDAC = " + sens.Log[tempIndex].GainAdjustmentDAC + "\n";
                    sens.tmpString += calculator.Step3(sens, U0quart, tempIndex);

                    // A non-null result is a message describing the control-sum mismatch and
                    // aborts this sensor before anything is written.
                    var ctrlSumPos = sens.checkControlSum(Sets.Default.isControlSumEx);
                    if (ctrlSumPos != null){
                        throw new Exception(ctrlSumPos);
                    }
                    sens.WriteAllChanges();
                    sens.WriteInternalRegs();

                    // The final reading goes into I_ without supply correction.
                    float Icur = arm.MeasureSelected();
                    dt.Rows[sens.Index]["I_"] = Icur.ToString("F4");
                    SaveToDb(sens.getBinaryData());
                }, "Настройка нуля",work.Cal0);
        }

        /// <summary>
        /// Measures zero output for temperature point Ti and stores it in V0, supply-corrected the
        /// same way as Um. Unlike Um, no plausibility limit is applied.
        /// </summary>
        void U0(int Ti) {
            PgaCalculatorBase calculator = (PgaCalculatorBase)View.GetCalculator();
            Do(
                sens => {
                    double U0;
                    ICalibrateARM arm = Factory.GetArm(View);
                    double power = double.NaN;
                    if (calculator.isProporc) {
                        power = ((IDigitPsiArm)arm).MeasurePowerFrmoCable();
                    }
                    Thread.Sleep(100);
                    sens.V0 = U0 = arm.MeasureSelected();

                    if (calculator.isProporc) {
                        sens.V0 *= calculator.VSA / power;
                    }
                    dt.Rows[sens.Index]["Imin"] = sens.V0;
                    sens.Log[Ti].Index = sens.readTindex();
                    View.measVsa = power;
                    sens.tmpString = "Номер ТП: " + sens.TpNumber + "\nтип датчика: " +

                        sens.deviceType + "\n";
                    sens.tmpString += "U0 = " + sens.V0.ToString("F4") + "\n";
                    sens.tmpString += "TIndex = " + sens.Log[Ti].Index + "\n";
                    sens.tmpString += "Пропорциональность питанию: " + (calculator.isProporc ? "Да" : "Нет");
                    if (calculator.isProporc) {
                        sens.tmpString +=
                                "\n power = " + power.ToString("F4") +
                                "\nU0 без корректировки = " + U0.ToString("F4") +
                                "\nVSA = " + calculator.VSA.ToString("F4");
                    }
                }
                , "Измерение выходного сигнала",work.U0);
        }

        /// <summary>
        /// The DAC reads discard their results. The finally block writes the TP and type header
        /// into tmpString even when reading fails, so the log entry still identifies the sensor.
        /// </summary>
        void ReadAll(bool isControlSumEx) {
            Do(
                sens => {
                    try {

                        Thread.Sleep(400);
                        sens.readGainDAC();
                        sens.readZeroDAC();

                        sens.ReadAll(isControlSumEx);
                        // Row lookup by sens.Index depends on the rows built by
                        // SensorsCountChanged.
                        dt.Rows[sens.Index]["numTP"] = sens.TpNumber;

                        sens.FirstTestDataZero();
                    }
                    finally {
                        sens.tmpString = "Номер ТП: " + sens.TpNumber + "\nтип датчика: " +

                                                     sens.deviceType;
                    }
                }
                , "Чтение всей eeprom pga",work.ReadAll


            );


        }

        void WriteAll() {
            Do(
                sens => {
                    // Refuses to write a sensor with TP number 0, e.g. one just cleared by
                    // dataToZero.
                    if (sens.TpNumber.Equals(0u)) throw new ApplicationException("Нету номера ТП");
                    Thread.Sleep(500);

                    sens.WriteAll();
                    dt.Rows[sens.Index]["numTP"] = sens.TpNumber;


                }
                , "Запись всей eeprom pga",work.WriteAll);
        }

        /// <summary>
        /// Clears sensor memory and resets the table's TP number to 0 to match.
        /// </summary>
        void dataToZero() {
            Do(
            sens => {
                Thread.Sleep(500);
                sens.ClearMemory();
                dt.Rows[sens.Index]["numTP"] = 0;
            }
            , "Обнуление датчика", work.dataToZero);
        }

        /// <summary>
        /// For each sensor, scans the protocol file for header lines with the sensor's prefix and
        /// the same TP number. The line after a match is read as that sensor's data. With one
        /// match, the data is applied directly; with several, group mode takes the newest and
        /// single mode lets the user pick.
        /// </summary>
        void Restore() {
            Do(sens => {
                List<BaseSensor_ns.ISensor> sensorList = new List<BaseSensor_ns.ISensor>();
                FileStream SrcStream = null;
                StreamReader sr = null;
                try {
                    SrcStream = new FileStream(Properties.Settings.Default.protocolURL,
                                              FileMode.Open); //открытие файла протокола

                    sr = new StreamReader(SrcStream);
                    while (!sr.EndOfStream) {

                        try {
                            string str = sr.ReadLine();
                            // Lines starting with ";" are the separators SaveInProtocol writes,
                            // and they are skipped.
                            if ((!str.StartsWith(";")) &&

                                 (str.StartsWith(sens.startWith)))//считывается строка описывающая датчик: начинается либо на PGA309-2 либо на А5517.
                            {
                                string[] strA = str.Split(new char[] { ' ', '/' }, StringSplitOptions.RemoveEmptyEntries);
                                // With a one-token prefix, strA[1] is the TP number. The length
                                // limit keeps Convert.ToInt32 within int range, and a non-numeric
                                // token throws FormatException, which skips the line.
                                if (strA[1].Length < 10 && (Convert.ToInt32(strA[1])) == sens.TpNumber) {
                                    // The data line is consumed here, so the while loop resumes
                                    // after it.
                                    string data = sr.ReadLine();
                                    string[] strD = data.Split(new char[] { ' ', '/' }, StringSplitOptions.RemoveEmptyEntries);
                                    sensorList.Add(sens.createSensorWith(

                                                                    sens.Index, sens.SerialNumber,
                                                                    strA, strD


                                                                    )

                                          );
                                }
                            }
                        }
                        catch (FormatException) {
                            // A FormatException, from the header or from createSensorWith, skips
                            // only that entry.
                            continue;
                        }
                        catch (Exception exp) {
                            throw new Exception(exp.Message);
                        }


                    } //EOF while

                }
                catch (Exception exp) {
                    throw new Exception(exp.Message);
                }
                finally {
                    if (SrcStream != null) SrcStream.Dispose();
                }
                if (sensorList.Count > 1) {
                    if (View.IsGroupMode) {
                        int ID = 0;
                        // Inside this block dt is the record timestamp and shadows the results
                        // table field. Only a strictly newer timestamp replaces the pick, so on a
                        // tie the earliest entry in the file wins.
                        DateTime dt = sensorList[0].dt;
                        for (int i = 1; i < sensorList.Count; i++) {
                            if (sensorList[i].dt > dt) {
                                ID = i;
                                dt = sensorList[i].dt;
                            }
                        }
                        sens.FillCurrentSens(sensorList[ID]);
                    }
                    else {
                        RestoreForm f = new RestoreForm(sensorList, sens);
                        f.ShowDialog();
                    }
                }
                else if (sensorList.Count == 1) {
                    sens.FillCurrentSens(sensorList[0]);
                }
                else MessageBox.Show("Данные не найдены", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);



            },
             "Поиск данных датчика в протоколе", work.Restore);
        }

        /// <summary>
        /// Appends three lines per sensor: a ";" separator, a header with prefix, TP number and
        /// current date/time, and the data string. Restore parses this same layout.
        /// </summary>
        void SaveInProtocol() {
            Do(sens => {
                sens.isProtocolSave = true;

                FileStream fs = null;
                try {

                    fs = new FileStream(Oblador.AnalogCalibrator.Properties.Settings.Default.protocolURL, FileMode.Append);
                    // The writer is never disposed, so the Flush below is what moves its buffered
                    // text into the file before the stream is disposed.
                    StreamWriter sw = new StreamWriter(fs);

                    String str = ";================================================";
                    sw.WriteLine(str);

                    str = sens.startWith + "  ";
                    str += String.Format("{0}     {1} / {2}", sens.TpNumber,
                        DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());
                    sw.WriteLine(str);

                    str = sens.getStrData();
                    sw.WriteLine(str);

                    sw.Flush();
                }
                catch (Exception exp) {
                    throw new Exception(exp.Message);
                }
                finally {
                    if (fs != null) fs.Dispose();
                }

            },
             "Сохранение данных в протоколе",work.SaveInProtocol);
        }

        /// <summary>
        /// Writes the preliminary calculation to each sensor. If the TP number stored in the device
        /// differs from the one in memory, the user must confirm; answering No skips only that
        /// sensor. A negative number read back skips the question.
        /// </summary>
        void PriorCalc() {
            ICalculator Calculator = View.GetCalculator();
                Do(
                 sens => {
                     Thread.Sleep(200);
                     int numTP = sens.readNumTp();
                     if (sens.TpNumber != (uint)numTP && numTP >= 0) {
                         if (MessageBox.Show("Попытка записать данные датчика " + sens.TpNumber + " в датчик " + numTP + "Продолжить?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
                             return;
                         }
                     }
                     sens.resetData();
                     sens.ConfigVersion = 3;
                     sens.zeroCount = 0;
                     sens.Kkvz = 2000;

                     Calculator.PriorCalc(sens, View.isDVSet);
                     // Read after PriorCalc, which fills TempPoints, so firstkVz reflects the new
                     // zero DAC.
                     sens.firstkVz = sens.TempPoints[0].ZeroAdjustmentDAC;
                     Thread.Sleep(100);
                     sens.WriteAllChanges();
                     sens.WriteInternalRegs();
                     SaveToDb(sens.getBinaryData());
                 },
                 "Запись предварительного расчета", work.PriorCalc);

        }

        /// <summary>
        /// The output monitored is the view's current index, read after View.Current is updated,
        /// not the index argument itself.
        /// </summary>
        void SelectSensor(int index) {
            sWorker.choiceSensor(index);
            View.Current = sWorker.Current;
            View.FormatButtons(sWorker.Current);
            ICalibrateARM arm = Factory.GetArm(View);

            ProgressWorker pw = new ProgressWorker();
            pw.OwnerForm = View;
            pw.Style = ProgressBarStyle.Marquee;
            int i = View.GetCurrentIndex();
            if (pw.RunProgressWork(
                        (x, y) => {
                            arm.MonitorOutput(i);
                        }, "Выбор датчика") == ProgressWorkResult.COMPLETED_WITH_ERROR) {
                MessageBox.Show(View, pw.Error.Message);
            }
        }

        /// <summary>
        /// Rebuilds the sensor set. Creation is retried after each error following a settings
        /// dialog; cancelling that dialog throws OperationCanceledException and leaves the table as
        /// it was.
        /// </summary>
        void SensorsCountChanged(Int32 count) {
            sWorker.clearSens();
            bool ex = true;
            do {
                try {
                    sWorker.createNSensors(count, sWorker.SensType); //функция клонирует 1-й датчик, потом обнуляет некоторые параметры
                    ex = false;

                }
                catch (Exception exp) {
                    MessageBox.Show(exp.Message);
                    if (new SettingsForm() {
                        SelectedArmType = ArmType.Agilent
                    }.ShowDialog() == DialogResult.Cancel)
                        throw new OperationCanceledException();
                }
            } while (ex);
            // Rows are rebuilt in enumeration order with 1-based ids, which the
            // dt.Rows[sens.Index] lookups elsewhere depend on. Group mode is switched on while
            // they are built and then set back to the view's mode.
            dt.Rows.Clear();
            int id = 0;
            sWorker.isGroupMode = true;
            foreach (var sens in sWorker) {
                DataRow row = dt.NewRow();
                row["id"] = ++id;
                row["numTP"] = (Int32)sens.TpNumber;
                row["k Pmax"] = 1;
                dt.Rows.Add(row);
            }
            sWorker.isGroupMode = View.IsGroupMode;
            View.Current = sWorker.Current;
            View.FormatButtons(sWorker.Current);
            View.RefreshCalibrateData(dt,1);
        }
    }
}
