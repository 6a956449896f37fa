/*
 * Tests the first-trial loader dialog and the presenter's EEPROM save against SQLite files built
 * for each test in a fresh temp directory. The constructor copies both schema scripts there,
 * points the two Sets.Default connection strings at that directory and seeds the trial database;
 * Dispose deletes the directory. The form and presenter methods are private, so Call reaches them
 * by reflection. WithoutMessages runs any step that might open a modal box on a background thread
 * with a time limit.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using BaseSensor_ns;
using Oblador.AnalogCalibrator;
using Oblador.AnalogCalibrator.TpDataBase;
using Oblador.AnalogCalibrator.Views;
using Oblador.PGASensor;
using Oblador.SqlServer;
using Xunit;

namespace PgaCalibrator.Tests
{
    /// <summary>
    /// The two database jobs of 001 over local files made from the shipped schema (SensorData.sql,
    /// Midaus2004.sql beside the program). A step that would show a message runs out its time.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own GUID-named
        /// directory and its own databases.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "db-" + Guid.NewGuid().ToString("N"));

        public DatabaseTests()
        {
            Directory.CreateDirectory(dir);
            foreach (var name in new[] { "SensorData", "Midaus2004" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".sql"), Path.Combine(dir, name + ".sql"));
            // Both sqlite paths sit next to the copied .sql scripts. SaveToDb is switched on
            // because the save test expects a record to be written.
            Sets.Default.ConnectionString = "Data Source=" + Path.Combine(dir, "SensorData.sqlite");
            Sets.Default.TpDataConnectionString = "Data Source=" + Path.Combine(dir, "Midaus2004.sqlite");
            Sets.Default.SaveToDb = true;
            // Sensor 4321 has a first trial (its limits refer to a FirstTrialLimit), 5555 a trial
            // of other limits only.
            using (var db = LocalSqlServer.Open(Sets.Default.TpDataConnectionString))
            {
                // Trial 100 links sensor ID 1 (4321) through limits "A" to first-trial limit 10,
                // which exists. Trial 200 links sensor 2 (5555) through "B" to limit 20, which has
                // no row.
                db.GetTable<SensorDb>().InsertAllOnSubmit(new[] { new SensorDb { ID = 1, Tp_Num = "4321" }, new SensorDb { ID = 2, Tp_Num = "5555" } });
                db.GetTable<FirstTrialLimitDb>().InsertOnSubmit(new FirstTrialLimitDb { id_first_trial_limit = 10, id_measurand = 1 });
                db.GetTable<TrialLimitsDb>().InsertAllOnSubmit(new[] { new TrialLimitsDb { id_trial_limits = "A", id_first_trial_limit = 10 }, new TrialLimitsDb { id_trial_limits = "B", id_first_trial_limit = 20 } });
                db.GetTable<TrialDb>().InsertAllOnSubmit(new[]
                {
                    new TrialDb { id_trials = 100, id_sensor = 1, trial_date = new DateTime(2025, 3, 4), id_trial_limits = "A", dPnom = 2.5f },
                    new TrialDb { id_trials = 200, id_sensor = 2, trial_date = new DateTime(2025, 3, 5), id_trial_limits = "B", dPnom = 2.5f }
                });
                // Rows go in out of temperature order (80, -40, 23) with Rm = 5000 + 10·t, that is
                // 5800, 4600 and 5230, so the test can check that the loader sorts them and maps
                // Rm to Rtp.
                foreach (var t in new[] { 80, -40, 23 })
                    db.GetTable<TempTrialDb>().InsertOnSubmit(new TempTrialDb { id_temp_trials = 1000 + t, id_trials = 100, id_temp_code = t, temperatureValue = t, Rm = 5000 + 10 * t, U0p = 1, U3p = 31, Um = 61, Pmeas0 = 0.1f, Pmeas3 = 1.25f, PmeasM = 2.4f });
                // One SubmitChanges writes all the seeded rows before any test opens the database.
                db.SubmitChanges();
            }
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Only non-public instance methods are found. A missing name gives null, so the Invoke on
        /// the same line throws, and exceptions raised inside the method arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// A background thread lets the run end even if the action stays stuck in a modal loop. The
        /// 30-second Join turns that block into a failed assertion instead of a hang.
        /// </summary>
        private static void WithoutMessages(Action action)
        {
            var thread = new Thread(() => action()) { IsBackground = true };
            thread.Start();
            Assert.True(thread.Join(30000), "a message box is waiting");
        }

        [Fact]
        public void FirstTrial_OkGivesItsRowsByTemperatureAndThePressureRange()
        {
            LoadFirstTrialData form = null;
            // form is assigned on the worker thread and read here only after Join has returned,
            // which orders the two.
            WithoutMessages(() =>
            {
                form = new LoadFirstTrialData("4321");
                // The Shown handler runs before OK, the order the dialog itself gives them.
                Call(form, "LoadFirstTrialData_Shown", null, EventArgs.Empty);
                Call(form, "btnOK_Click", null, EventArgs.Empty);
            });
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // The rows come out sorted as -40, 23, 80 although they were inserted as 80, -40, 23,
            // and Rtp follows as 4600, 5230, 5800.
            Assert.Equal(new float[] { -40, 23, 80 }, form.FirstTestData.Select(r => r.TemperatureValue));
            Assert.Equal(new float[] { 4600, 5230, 5800 }, form.FirstTestData.Select(r => r.Rtp));
            // Index 1 is the 23 °C row, seeded with U0p 1, U3p 31, Um 61 and the three Pmeas
            // values.
            var row = form.FirstTestData[1];
            Assert.Equal(new[] { 1f, 31f, 61f, 0.1f, 1.25f, 2.4f }, new[] { row.U0, row.U3, row.Um, row.Pmin, row.P24, row.Pizm });
            Assert.Equal("A", row.id_trial_limits);
            // PminNom matches the seeded Pmeas0 of 0.1, and PmaxNom matches the trial's dPnom of
            // 2.5.
            Assert.Equal(0.1f, form.PminNom);
            Assert.Equal(2.5, form.PmaxNom);
        }

        [Fact]
        public void FirstTrial_UnknownTpIsReported()
        {
            // FindTrials is called directly, without Shown, and returns its message instead of
            // showing it, leaving FirstTestData null.
            var form = new LoadFirstTrialData("9999");
            Assert.Equal("Датчик с номером ТП 9999 не найден в базе", Call(form, "FindTrials"));
            Assert.Null(form.FirstTestData);
        }

        [Fact]
        public void FirstTrial_SensorWithoutFirstTrialIsReported()
        {
            // Sensor 5555 exists and has trial 200, but its limits "B" point to first-trial limit
            // 20, which has no row.
            var form = new LoadFirstTrialData("5555");
            Assert.Equal("У датчика с номером ТП 5555 нет первых испытаний", Call(form, "FindTrials"));
            Assert.Null(form.FirstTestData);
        }

        [Fact]
        public void SaveToDb_StoresTheEepromImageUnderItsTpNumber()
        {
            // An unopened reader is enough here, because the sensor only builds its binary image.
            BaseMemory.setReader(new PgaReader());
            var image = (MemoryStream)new PgaSensor(0) { TpNumber = 4321 }.getBinaryData();
            // GetUninitializedObject makes the presenter without running any constructor, so no
            // main form is needed and every field keeps its default value.
            var presenter = FormatterServices.GetUninitializedObject(typeof(Sets).Assembly.GetType("Oblador.AnalogCalibrator.MainFormPresenter"));
            WithoutMessages(() => Call(presenter, "SaveToDb", image));

            using (var db = LocalSqlServer.Open(Sets.Default.ConnectionString))
            {
                // Single also checks that exactly one record exists, since the database started
                // empty.
                var record = db.GetTable<PGA309SensorRecord>().Single();
                Assert.Equal(4321, record.Serial);
                Assert.Equal(image.ToArray(), record.Eeprom);
                // The stored time must fall within one minute of now.
                Assert.InRange(record.DateTime, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            }
        }
    }
}
