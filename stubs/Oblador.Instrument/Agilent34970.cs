// Stand-in for the maker's Oblador.Instrument library (not in this repository): the bench built on
// an Agilent 34970 data acquisition unit. There is no such instrument on this machine, so Connect
// fails and the calibrator falls back to the manual bench.
using System;
using System.IO.Ports;

namespace Oblador.Instrument
{
    public class Agilent34970ARM
    {
        public Agilent34970ARM()
        {
            Port = new SerialPort();
        }

        /// <summary>
        /// Configured from AgilentSettings; never opened here.
        /// </summary>
        public SerialPort Port { get; private set; }

        public bool IsConnected { get { return false; } }

        public void Connect()
        {
            throw NoInstrument();
        }

        public void DisConnect() { }

        protected static Exception NoInstrument()
        {
            return new InvalidOperationException("Прибор Agilent 34970 не подключен: на этом компьютере его нет. Выберите ручной режим измерений.");
        }
    }

    public class Agilent34970ArmMeas : Agilent34970ARM, ICalibrateARM, IDigitPsiArm
    {
        public float MeasureSelected()
        {
            throw NoInstrument();
        }

        public SensorOutputMode OutputMode
        {
            set { throw NoInstrument(); }
        }

        public void MonitorOutput(int sensorIndex)
        {
            throw NoInstrument();
        }

        public int SelectedSensor
        {
            set { throw NoInstrument(); }
        }

        public SensorPower PowerVolts
        {
            set { throw NoInstrument(); }
        }

        public float MeasurePowerFrmoCable()
        {
            throw NoInstrument();
        }

        public double MeasurePower()
        {
            throw NoInstrument();
        }
    }
}
