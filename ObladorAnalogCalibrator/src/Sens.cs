/*
 * SensWorker holds the calibration sensors of one SensorType and enumerates either all of them
 * (group mode) or only the one picked by choiceSensor. createNSensors builds the array, installs
 * the matching reader through BaseMemory.setReader and selects sensor 0. clearSens drops the array
 * so that creation can run again. The class is its own enumerator, so every foreach over it shares
 * one index field. choiceSensor, allEnabled and isReadedSensor need createNSensors to have run
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BaseSensor_ns;
using PKN_fg4250;

namespace Oblador.AnalogCalibrator
{
    public class SensWorker : IEnumerator<ISensor>, IEnumerable<ISensor>
    {
        public BaseSensor_ns.DeviceType currentDeviceType;
        SensorType _SensType;

        public bool isGroupMode { get; set; }

        public int SensCount { get { return sensors.Length; } }
        public int SensCountEnabled { get { return sensors.Where(s => s.Enabled).ToList().Count; } }

        ISensor[] oneSensor;
        int oneIndex;
        ISensor[] Sensors;

        /// <summary>
        /// The set that MoveNext and SensCount walk: the full array in group mode, otherwise a
        /// one-element array holding the chosen sensor.
        /// </summary>
        ISensor[] sensors { get { return isGroupMode ? Sensors : oneSensor; } }


        int index = -1;

        public SensorType SensType { get { return _SensType; } private set { _SensType = value; } }
        public bool isReadedSensor(int n) { return Sensors[n].PredvCalibr;}

        public bool isCanCalcTempPoints()
        {
            // Current throws if no sensor is selected, so this needs a prior choiceSensor or
            // MoveNext.
            return Current.deviceType == currentDeviceType;
        }


        public void createNSensors(int n, SensorType st)
        {
            if (n <= 0) throw new System.ApplicationException("Не могу создать " + n.ToString() + " датчиков");
            // Sensors can be created only once; a second call throws until clearSens resets it to
            // null.
            if (Sensors == null)
            {
                BaseMemory.setReader(Factory.GetReader(st));
                SensType = st;

                Sensors = new ISensor[n];
                oneSensor = new ISensor[1];
                switch (st)
                {
                    case SensorType.Pga:
                        for (int i = 0; i < n; i++) Sensors[i] = new PgaSens(i);
                        break;
                    case SensorType.Pga900:
                        for (int i = 0; i < n; i++) Sensors[i] = new Pga900Sens(i);
                        break;
                    case SensorType.PKN430fg4250:
                        for (int i = 0; i < n; i++) Sensors[i] = new PKNSens(i);
                        break;
                    default: throw new System.ApplicationException("Попытка создать неизвестный датчик");
                }
                // This fills oneSensor and sets index to 0, so Current works right after creation
                // without calling MoveNext.
                choiceSensor(0);
            }
            else throw new System.ApplicationException("Датчики уже созданы");
        }
        public void clearSens()
        {
            if (Sensors == null) return;
            for (int i = 0; i < Sensors.Length; i++) Sensors[i] = null;
            Sensors = null;
            // Reset sets index to -1, so Current throws until a sensor is chosen again.
            oneSensor = null; Reset();
        }
        public void choiceSensor(int n)
        {
            // n is checked against the full array in both modes; for example, choiceSensor(2)
            // stores Sensors[2] in oneSensor and sets index and oneIndex to 2.
            if (n >= 0 && n < Sensors.Length)
                oneSensor[0] = Sensors[oneIndex = (index = n)];
            else throw new System.ApplicationException("Не существует датчика с номером: " + n.ToString());
        }

        /// <summary>
        /// This returns the same object after resetting it, so nested loops over one worker move a
        /// single shared cursor.
        /// </summary>
        public IEnumerator<ISensor> GetEnumerator() { Reset(); return this; }
        IEnumerator IEnumerable.GetEnumerator() { Reset(); return this; }

        public bool MoveNext()
        {
            if (sensors == null) return false;
            // At the end, index steps back to the last position, so Current still gives the last
            // sensor afterwards. With 3 sensors, index goes 0, 1, 2, then 3, which is undone to 2
            // and returns false.
            if (++index == sensors.Length) { index--; return false; }
            else return true;
        }



        public void Reset() { index = -1; }



        #region IEnumerator Members

        public bool[] allEnabled()
        {
            bool[] rs = new bool[Sensors.Length];
            for (int i = 0; i < Sensors.Length; i++) rs[i] = Sensors[i].Enabled;
            return rs;
        }

        object IEnumerator.Current
        {
            get
            {
                if (index < 0) throw new System.ApplicationException("Не выбран датчик");
                else return Sensors[isGroupMode ? index : oneIndex];
            }
        }

        /// <summary>
        /// In single mode, index is only checked against zero; the sensor is taken by oneIndex.
        /// </summary>
        public ISensor Current
        {
            get
            {
                if (index < 0) throw new System.ApplicationException("Не выбран датчик");
                else return Sensors[isGroupMode ? index : oneIndex];
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
        #endregion

    }

    /// <summary>
    /// Each wrapper passes its position to its sensor base class and joins it to ISensor.
    /// </summary>
    class PgaSens : PgaSensor, ISensor { public PgaSens(int index) : base(index) { } }
    class Pga309Sens : PgaSensor, ISensor { public Pga309Sens(int index) : base(index) { } }
    class Pga900Sens : Pga900Sensor.Pga900Sensor, ISensor { public Pga900Sens(int index) : base(index) { } }
    class PKNSens : PKN_fg4250Sensor, ISensor { public PKNSens(int index) : base(index) { } }
}
