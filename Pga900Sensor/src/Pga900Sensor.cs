/*
 * Represents one PGA900 device as an ISensor by layering device-specific members over BaseSensor.
 * The constructor passes the sensor's slot index to the base class. Every explicit ISensor
 * property and method below reads, writes or calls the BaseSensor member of the same name. As a
 * result, the calibration values, test data, log, register writes and memory dumps exposed through
 * ISensor all live in the base class and are shared with it. deviceType and startWith return fixed
 * values that mark the instance as a PGA900.
 */
using System;
using System.IO;
using BaseSensor_ns;

namespace Pga900Sensor
{
    public class Pga900Sensor : BaseSensor, ISensor
    {
        /// <summary>
        /// The index is handed unchanged to BaseSensor, and ISensor.Index later reports base.Index.
        /// </summary>
        public Pga900Sensor(int index) : base(index) { }

        #region ISensor Members

        /// <summary>
        /// This is a constant, so code that dispatches on ISensor.deviceType sees PGA900 for this
        /// class whatever its state.
        /// </summary>
        public DeviceType deviceType { get { return DeviceType.PGA900; } }
        /// <summary>
        /// This auto-property has its own backing field, not a BaseSensor one, and starts as false.
        /// It is separate from the decimal Nelin value forwarded further down.
        /// </summary>
        public bool useNelin { get; set; }

        public void resetData()
        {
            throw new NotImplementedException();
        }

        public void correct0()
        {
            throw new NotImplementedException();
        }

        public void correctD()
        {
            throw new NotImplementedException();
        }

        public ISensor createSensorWith(int index, uint serialNumber, string[] strA, string[] strB)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The same fixed text is returned for every instance, independent of serial number or
        /// data.
        /// </summary>
        public string startWith { get {return "=PG900"; } }

        public void ClearMemory()
        {
            throw new NotImplementedException();
        }

        public bool DV
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double[][] calcCoefs()
        {
            throw new NotImplementedException();
        }

        public bool recoveryZero()
        {
            throw new NotImplementedException();
        }

        public void FillCurrentSens(ISensor s)
        {
            throw new NotImplementedException();
        }

        public string getStrData()
        {
            throw new NotImplementedException();
        }

        public string checkControlSum (bool isControlSumEx)
        {
            throw new NotImplementedException ();
        }

        public bool isCoarseOffset { get { throw new ApplicationException(); } }

        /// <summary>
        /// From here on the explicit members only forward to BaseSensor. They are visible only
        /// through an ISensor reference, and changing their behaviour means changing the base
        /// member.
        /// </summary>
        string ISensor.tmpString { get { return base.tmpString; } set { base.tmpString = value; } }

        int ISensor.Index { get { return base.Index; } }

        uint ISensor.TpNumber { get { return base.TpNumber; } set { base.TpNumber = value; } }

        uint ISensor.SerialNumber { get { return base.SerialNumber; } set { base.SerialNumber = value; } }

        bool ISensor.Enabled { get { return base.Enabled; } set { base.Enabled = value; } }

        FirstTestDataRow[] ISensor.FirstTestData { get { return base.FirstTestData; } set { base.FirstTestData = value; } }

        bool ISensor.isProtocolSave { get { return base.isProtocolSave; } set { base.isProtocolSave = value; } }

        decimal ISensor.Nelin { get { return base.Nelin; } set { base.Nelin = value; } }

        decimal ISensor.RT { get { return base.RT; } set { base.RT = value; } }

        double ISensor.Pnommin { get { return base.Pnommin; } set { base.Pnommin = value; } }

        double ISensor.Pnommax { get { return base.Pnommax; } set { base.Pnommax = value; } }

        double ISensor.V0 { get { return base.V0; } set { base.V0 = value; } }

        double ISensor.Vm { get { return base.Vm; } set { base.Vm = value; } }

        double ISensor.Vd4 { get { return base.Vd4; } set { base.Vd4 = value; } }

        ushort ISensor.Kkvz { get { return base.Kkvz; } set { base.Kkvz = value; } }

        ushort ISensor.dKVz { get { return base.dKVz; } set { base.dKVz = value; } }

        ushort ISensor.firstkVz { get { return base.firstkVz; } set { base.firstkVz = value; } }

        ushort ISensor.zeroCount { get { return base.zeroCount; } set { base.zeroCount = value; } }

        byte ISensor.ConfigVersion { get { return base.ConfigVersion; } set { base.ConfigVersion = value; } }

        int ISensor.CoarseOffset { get { return base.CoarseOffset; } set { base.CoarseOffset = value; } }

        /// <summary>
        /// dt and date are two independent forwards, and nothing in this class keeps the DateTime
        /// and the long in step.
        /// </summary>
        DateTime ISensor.dt { get { return base.dt; } set { base.dt = value; } }

        long ISensor.date { get { return base.date; } set { base.date = value; } }

        bool ISensor.isChangedDV { get { return base.isChangedDV; } set { base.isChangedDV = value; } }

        /// <summary>
        /// isAbs is get-only through ISensor, as are Index and TempPoints. TempPoints returns
        /// whatever array reference base.TempPoints returns.
        /// </summary>
        bool ISensor.isAbs { get { return base.isAbs; } }

        LogPoint[] ISensor.Log { get { return base.Log; } set { base.Log = value; } }

        TempPoint[] ISensor.TempPoints { get { return base.TempPoints; } }

        bool ISensor.PredvCalibr { get { return base.PredvCalibr; } set { base.PredvCalibr = value; } }

        /// <summary>
        /// Like every forward here, no argument or result is checked or altered on the way to or
        /// from the base method.
        /// </summary>
        void ISensor.SaveOriginalFTD()
        { base.SaveOriginalFTD(); }

        void ISensor.RestoreFirstTestData()
        { base.RestoreFirstTestData(); }

        void ISensor.CalcNelin()
        { base.CalcNelin(); }

        /// <summary>
        /// The parameterless and int overloads of WriteInternalRegs, and WriteInternalReg, each map
        /// to the base method with the same signature.
        /// </summary>
        void ISensor.WriteInternalRegs()
        { base.WriteInternalRegs(); }

        void ISensor.WriteInternalRegs(int n)
        { base.WriteInternalRegs(n); }

        void ISensor.WriteInternalReg(int n)
        { base.WriteInternalReg(n); }

        void ISensor.WriteAll()
        { base.WriteAll(); }

        void ISensor.WriteAllChanges()
        { base.WriteAllChanges(); }

        void ISensor.FirstTestDataZero()
        { base.FirstTestDataZero(); }

        void ISensor.CorrectDFirsTestData(double[] d, double[] zero)
        { base.CorrectDFirsTestData(d, zero); }

        /// <summary>
        /// isControlSumEx passes straight through to the base ReadAll. checkControlSum above takes
        /// the same kind of flag but is declared on this class rather than forwarded.
        /// </summary>
        void ISensor.ReadAll(bool isControlSumEx)
        { base.ReadAll(isControlSumEx); }

        ushort ISensor.readTindex()
        { return base.readTindex(); }

        /// <summary>
        /// This forwards to BaseSensor.readZeroDAC, a different member from
        /// Pga900Reader.readZeroDAC in the reader class.
        /// </summary>
        ushort ISensor.readZeroDAC()
        { return base.readZeroDAC(); }

        ushort ISensor.readGainDAC()
        { return base.readGainDAC(); }

        /// <summary>
        /// The get methods sit beside the read methods for Tindex, ZeroDAC and GainDAC, and each
        /// one forwards to its own base method.
        /// </summary>
        ushort ISensor.getTindex()
        { return base.getTindex(); }

        ushort ISensor.getZeroDAC()
        { return base.getZeroDAC(); }

        ushort ISensor.getGainDAC()
        { return base.getGainDAC(); }

        int ISensor.readNumTp()
        { return base.readNumTp(); }

        /// <summary>
        /// Stream results come straight from the base methods; this class neither positions nor
        /// disposes them.
        /// </summary>
        Stream ISensor.getBinaryData()
        { return base.getBinaryData(); }

        Stream ISensor.dumpMemory()
        { return base.dumpMemory(); }

        /// <summary>
        /// Serialize and RestoreFromString both forward to the base, so the string format they
        /// share is defined there.
        /// </summary>
        string ISensor.Serialize()
        { return base.Serialize(); }

        void ISensor.RestoreFromString(string data)
        { base.RestoreFromString(data); }
        #endregion
    }
}
