// Stand-in for the maker's PKN_fg4250 library (not in this repository): the FG4250-based sensor.
// BaseSensor keeps its data; the ISensor members BaseSensor lacks are not available.
using BaseSensor_ns;

namespace PKN_fg4250
{
    public class PKN_fg4250Sensor : BaseSensor
    {
        public PKN_fg4250Sensor(int index) : base(index) { }

        public string startWith { get { throw FG4250Reader.NotAvailable(); } }
        public bool useNelin { get; set; }
        public bool DV { get; set; }
        public bool isCoarseOffset { get { return false; } }
        public DeviceType deviceType { get { return BaseSensor_ns.DeviceType.PKN; } }

        public ISensor createSensorWith(int index, uint serialNumber, string[] strA, string[] strB) { throw FG4250Reader.NotAvailable(); }
        public string getStrData() { throw FG4250Reader.NotAvailable(); }
        public void ClearMemory() { throw FG4250Reader.NotAvailable(); }
        public void resetData() { throw FG4250Reader.NotAvailable(); }
        public bool recoveryZero() { throw FG4250Reader.NotAvailable(); }
        public double[][] calcCoefs() { throw FG4250Reader.NotAvailable(); }
        public void FillCurrentSens(ISensor s) { throw FG4250Reader.NotAvailable(); }
        public void correct0() { throw FG4250Reader.NotAvailable(); }
        public void correctD() { throw FG4250Reader.NotAvailable(); }
        public string checkControlSum(bool isControlSumEx) { throw FG4250Reader.NotAvailable(); }
    }
}
