/*
 * Holds the calibrator's persisted settings. Sets.Default lazily builds one AppSettings bound to
 * config.xml in the application's startup folder, and the rest of the program reads instrument,
 * port, database and window options from it. Field initializers supply the starting values, and
 * Update lets code that changes settings notify subscribers of Updated.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Oblador.Instrument;
using Oblador.Settings;

namespace Oblador.AnalogCalibrator
{
    public static class Sets
    {
        private static AppSettings dflt;

        public static AppSettings Default
        {
            get
            {
                // Created on first access and then reused, so every caller of Default shares one
                // instance and one config file path.
                return dflt ?? (dflt = new AppSettings(Application.StartupPath + @"\config.xml"));
            }
        }
    }

    public class AppSettings : SettingsBase
    {
        #region Поля и свойства

        public ArmType ArmType;
        /// <summary>
        /// Starts with port COM1, no parity and no flow control; Factory.GetArm compares these
        /// values with the instrument's port and reconfigures the port when they differ.
        /// </summary>
        public AgilentSettings AgilentSets = new AgilentSettings { FlowControl = Handshake.None, Parity = Parity.None, PortName = "COM1" };
        public int CalculatorIndex;
        public int DidgProtocol;
        public bool Emulator;
        public bool groupMode;
        public bool isControlSumEx;
        public int timeCalibZero;
        public bool useDidgSens;

        #endregion Поля и свойства

        public AppSettings(string path)
            : base(path) { }

        public AppSettings() {}

        public string ConnectionString = "Server=sql-server.example;Database=SensorData;Trusted_Connection=True;";
        public double correct0Hi = 1.0;
        public double correct0Low = 1.0;
        public double correct0Medium = 1.0;
        public double correctDHi = 1.0;
        public double correctDLow = 1.0;
        public double correctDMedium = 1.0;

        public ushort DaysToSaveTempProtocols = 30;
        public string didgPortName = "";
        public FixedSizeWindowSettings MainFormLocation = new FixedSizeWindowSettings(new Point(10, 0));
        public WindowSettings PgaInfoForm = new WindowSettings {Bounds = new Rectangle(10, 10, 300, 500)};
        public string PgaPortName = "COM1";
        public int PgaReadTimeout = 50;
        public string progsVersionString = @"\\file-store.example\incoming\PKN\ProgsVersion.xml";
        public FixedSizeWindowSettingsAutoSave RegsReaderWindow = new FixedSizeWindowSettingsAutoSave(new Point(50, 50));
        public bool SaveToDb = true;
        public int SensorsCount = 1;
        public int timeSwitchSensor = 500;
        public string TpDataConnectionString = "Server=sql-server.example;Database=Midaus2004;Trusted_Connection=True;";

        public event EventHandler Updated;

        /// <summary>
        /// Does nothing when no handler is subscribed; otherwise raises Updated with this object as
        /// sender.
        /// </summary>
        public void Update()
        {
            if (Updated != null)
                Updated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds nothing, so the initializer values are the only defaults set in this class.
        /// </summary>
        public override void SetDefaults() { }
    }
}
