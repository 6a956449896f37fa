/*
 * Holds one sensor's settings and its first-test measurements, and passes most stored values and
 * every read, write and serialization call to the IMemory object kept in the protected memory
 * field. Nothing here assigns memory, so a derived class has to set it before any member that uses
 * it is called; otherwise those members throw NullReferenceException. First-test data lives in two
 * three-row arrays: a working copy and a snapshot, copied field by field between them. The DAC
 * read methods cache the value they read, so the matching get methods can return it later without
 * reading again.
 */
using System;
using System.IO;

namespace BaseSensor_ns
{
    /// <summary>
    /// Базовый класс для всех датчиков
    /// </summary>
    public abstract class BaseSensor
    {

        /// <summary>
        /// Last values returned by readGainDAC, readTindex and readZeroDAC; each stays 0 until its
        /// read method has run once.
        /// </summary>
        private ushort originalGainDAC;
        private ushort originalTindex;
        private ushort originalZeroDAC;

        /// <summary>
        /// The working rows get Temperature 1, 2, 3 and the snapshot rows get 0, 1, 2; Save and
        /// Restore never copy Temperature, so each row keeps its constructor value.
        /// </summary>
        public BaseSensor(int index)
        {
            Enabled = true;
            Index = index;
            FirstTestData = new FirstTestDataRow[3]{
                        new FirstTestDataRow(1),
                        new FirstTestDataRow(2),
                        new FirstTestDataRow(3)
                    };

            FirstTestDataOriginal = new FirstTestDataRow[3]{
                        new FirstTestDataRow(0),
                        new FirstTestDataRow(1),
                        new FirstTestDataRow(2)
                    };
        }

        #region Свойства
        public int Index { get; set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// Every property that wraps memory reads and writes it on each access and keeps no local
        /// copy.
        /// </summary>
        public uint TpNumber
        {
            get { return memory.TpNumber; }
            set { memory.TpNumber = value; }
        }
        public uint SerialNumber
        {
            get { return memory.SerialNumber; }
            set { memory.SerialNumber = value; }
        }


        /// <summary>
        /// Unlike the wrapped properties, these values and dKVz below are held only in this object
        /// and are never passed to memory.
        /// </summary>
        public double Pnommin { get; set; }

        public double Pnommax { get; set; }

        public double V0 { get; set; }

        public double Vd4 { get; set; }
        public double Vm { get; set; }

        public ushort Kkvz
        {
            get { return memory.Kkvz; }
            set { memory.Kkvz = value; }
        }


        public ushort dKVz { get; set; }

        public ushort firstkVz
        {
            get { return memory.firstkVz; }
            set { memory.firstkVz = value; }
        }


        public int CoarseOffset
        {
            get { return memory.CoarseOffset; }
            set { memory.CoarseOffset = value; }
        }
        public decimal RT
        {
            get { return memory.RT; }
            set { memory.RT = value; }
        }

        public decimal Nelin
        {
            get { return memory.Nelin; }
            set { memory.Nelin = value; }
        }

        /// <summary>
        /// Assigning isabs directly from a derived class skips the isAbs setter and leaves
        /// AbsString unchanged.
        /// </summary>
        protected bool isabs;

        public bool isAbs
        {
            get { return isabs; }
            set
            {
                // The setter keeps AbsString in step with the flag; until isAbs is first set,
                // AbsString is null.
                isabs = value;
                if (isabs)
                {
                    AbsString = "абс";
                }
                else
                {
                    AbsString = "изб";
                }
            }
        }

        public string AbsString { get; set; }

        public bool PredvCalibr
        {
            get { return memory.PredvCalibr; }
            set { memory.PredvCalibr = value; }
        }

        public TempPoint[] TempPoints
        {
            get { return memory.TempPoints; }
            set { memory.TempPoints = value; }
        }

        /// <summary>
        /// dt is separate from date, and nothing in this class converts one into the other.
        /// </summary>
        public DateTime dt { get; set; }

        public long date
        {
            get { return memory.date; }
            set { memory.date = value; }
        }

        public ushort zeroCount
        {
            get { return memory.zeroCount; }
            set { memory.zeroCount = value; }
        }

        public byte ConfigVersion
        {
            get { return memory.ConfigVersion; }
            set { memory.ConfigVersion = value; }
        }
        public LogPoint[] Log
        {
            get { return memory.Log; }
            set { memory.Log = value; }
        }

        /// <summary>
        /// данные первых испытаний
        /// </summary>
        public FirstTestDataRow[] FirstTestData { get; set; }

        /// <summary>
        /// Фактически измеренные данные первых испытаний
        /// </summary>
        private FirstTestDataRow[] FirstTestDataOriginal { get; }

        /// <summary>
        /// true - после измерения зоны не выполнялась абсолютная вариация нуля
        /// </summary>
        public bool isProtocolSave { get; set; }

        public DeviceType DeviceType
        {
            get { return memory.DeviceType; }
            set { memory.DeviceType = value; }
        }

        protected IMemory memory;


        public string tmpString { get; set; }

        public bool isChangedDV { get; set; }
        #endregion Свойства

        public string Serialize()
        {
            return memory.Serialize();
        }

        public void RestoreFromString(string data)
        {
            memory.RestoreFromString(data);
        }

        public Stream dumpMemory()
        {
            return memory.dumpMemory();
        }

        #region FirstTestData

        /// <summary>
        /// сохранить в FirstTestDataOriginal фактически измеренные данные первых испытаний
        /// </summary>
        public void SaveOriginalFTD()
        {
            // Copies values, not row references, so later edits to FirstTestData leave the
            // snapshot unchanged. Only the seven measured fields are copied; the pressures,
            // Temperature and id_trial_limits are not. Both arrays must have at least three rows,
            // or indexing throws IndexOutOfRangeException.
            for (int i = 0; i < 3; i++)
            {
                FirstTestDataOriginal[i].TemperatureValue = FirstTestData[i].TemperatureValue;
                FirstTestDataOriginal[i].U0 = FirstTestData[i].U0;
                FirstTestDataOriginal[i].U2 = FirstTestData[i].U2;
                FirstTestDataOriginal[i].U3 = FirstTestData[i].U3;
                FirstTestDataOriginal[i].U4 = FirstTestData[i].U4;
                FirstTestDataOriginal[i].Um = FirstTestData[i].Um;
                FirstTestDataOriginal[i].Rtp = FirstTestData[i].Rtp;
            }
        }

        public void RestoreFirstTestData()
        {
            // Reverses SaveOriginalFTD for the same seven fields. The fields it does not copy keep
            // whatever values they currently hold.
            for (int i = 0; i < 3; i++)
            {
                FirstTestData[i].TemperatureValue = FirstTestDataOriginal[i].TemperatureValue;
                FirstTestData[i].U0 = FirstTestDataOriginal[i].U0;
                FirstTestData[i].U2 = FirstTestDataOriginal[i].U2;
                FirstTestData[i].U3 = FirstTestDataOriginal[i].U3;
                FirstTestData[i].U4 = FirstTestDataOriginal[i].U4;
                FirstTestData[i].Um = FirstTestDataOriginal[i].Um;
                FirstTestData[i].Rtp = FirstTestDataOriginal[i].Rtp;
            }
        }

        public void FirstTestDataZero()
        {
            if (FirstTestData != null)
            {
                for (int i = 0; i < 3; i++)
                {
                    FirstTestData[i].TemperatureValue = 0;
                    FirstTestData[i].U0 = 0;
                    FirstTestData[i].U2 = 0;
                    FirstTestData[i].U3 = 0;
                    FirstTestData[i].U4 = 0;
                    FirstTestData[i].Um = 0;
                    FirstTestData[i].Rtp = 0;
                }
                // Zeroing the snapshot as well means a later RestoreFirstTestData also yields
                // zeros, not the earlier measurements.
                SaveOriginalFTD();
            }
            else
                throw new Exception("Нету данных первых испытаний: FirstTestData = null");
        }

        /// <summary>
        /// d and zero must each have at least three elements, one per row.
        /// </summary>
        public void CorrectDFirsTestData(double[] d, double[] zero)
        {
            if (FirstTestData != null)
            {
                for (int i = 0; i < 3; i++)
                {
                    // Ud is Um minus U0, so it has to be read before U0 changes. Example: U0=1,
                    // Um=3 gives ud=2; with zero[i]=1.5 and d[i]=0.9, U0 becomes 1+2*0.5=2 and Um
                    // becomes 2+2*0.9=3.8.
                    float ud = FirstTestData[i].Ud;
                    FirstTestData[i].U0 = (float)(ud * (zero[i] - 1) + FirstTestData[i].U0);
                    // Uses the U0 already updated on the line above, so Um is the new zero plus
                    // d[i] times the old span.
                    FirstTestData[i].Um = (float)(ud * d[i] + FirstTestData[i].U0);
                }
            }
            else
                throw new Exception("Нету данных первых испытаний: FirstTestData = null");
        }
        #endregion FirstTestData

        #region Нелинейность
        /// <summary>
        /// вычислить нелинейность и записать в память датчика
        /// </summary>
        public void CalcNelin()
        {
            // определяем нелинейность для испытания25
            float range = FirstTestData[1].Pizm - FirstTestData[1].Pmin;
            // Uses only row 1. It finds the voltage expected at P24 on the straight line from
            // (Pmin, U0) to (Pizm, Um), then gives U3's deviation from it as a percentage of Ud.
            // Example: Pmin=0, Pizm=100, P24=50, U0=1, Um=3, U3=2.02 gives an expected 2 and a
            // Nelin of 0.02/2*100=1. If Pizm equals Pmin or Um equals U0, the float result is
            // infinite or NaN, and the decimal cast throws OverflowException.
            memory.Nelin = (decimal)(((FirstTestData[1].U3 - (FirstTestData[1].U0 + (FirstTestData[1].P24 - FirstTestData[1].Pmin) * FirstTestData[1].Ud / range)) / FirstTestData[1].Ud) * 100);
        }
        #endregion Нелинейность



        public void WriteAll()
        {
            memory.WriteAll();
        }

        /// <summary>
        /// Запись используемых регистров. 
        /// Вначале проверка записываемого параметра и, если они отличаются от текущих, запись в EEPROM
        /// </summary>
        public void WriteAllChanges()
        {
            // The number of cells that memory reports as written is discarded.
            memory.WriteAllChanges();
        }



        public void WriteInternalRegs()
        {
            memory.WriteInternalRegs();
        }

        /// <param name="n">не используется, для совместимости класов</param>
        public void WriteInternalRegs(int n)
        {
            // n is ignored; this overload does exactly what the parameterless one does.
            memory.WriteInternalRegs();
        }



        public void WriteInternalReg(int n)
        {
            memory.WriteInternalReg(n);
        }

        /// <summary>
        /// Читать память датчика и проверить контрольную сумму
        /// </summary>
        /// <param name="isControlSumEx">вычитать из контрольной сумма данные ТП</param>
        public void ReadAll(bool isControlSumEx)
        {
            // The memory contents are loaded before the checksum is checked. A failed check
            // therefore throws only after memory already holds the data read.
            memory.ReadAll();
            string msg = memory.checkControlSum(isControlSumEx);
            // A null result from checkControlSum means the check passed; any other string becomes
            // the exception message.
            if (msg != null)
                throw new ApplicationException(msg);
        }

        public Stream getBinaryData()
        {
            return memory.getBinaryData();
        }

        /// <summary>
        /// Интерфейсный метод для считывания старшего разряда постоянного нуля
        /// </summary>
        public ushort readTindex()
        {
            // Caches the value so that getTindex can return it; readZeroDAC and readGainDAC below
            // follow the same pattern.
            originalTindex = memory.readTIndexDAC();
            return originalTindex;
        }

        public ushort getTindex()
        {
            // Performs no hardware read; returns 0 if readTindex has not been called yet.
            return originalTindex;
        }

        /// <summary>
        /// Интерфейсный метод для считывания температурного нуля
        /// </summary>
        public ushort readZeroDAC()
        {
            originalZeroDAC = memory.readZeroDAC();
            return originalZeroDAC;
        }

        public ushort getZeroDAC()
        {
            return originalZeroDAC;
        }

        /// <summary>
        /// Интерфейсный метод для считывания температурного наклона
        /// </summary>
        public ushort readGainDAC()
        {
            originalGainDAC = memory.readGainDAC();
            return originalGainDAC;
        }

        public ushort getGainDAC()
        {
            return originalGainDAC;
        }

        /// <summary>
        /// Интерфейсный метод для считывания количества точек термокомпенсации
        /// </summary>
        public int readNumTp()
        {
            return memory.readNumTp();
        }

        /// <summary>
        /// Интерфейсный метод для получения строкового представления памяти
        /// </summary>
        public override string ToString()
        {
            return memory.ToString();
        }
    }

    public class Tmp {
        public int xInt
        {
            get;
            set;
        }

        public Tmp()
        {
        }
    }

    /// <summary>
    /// Данные первых испытаний для одной температурной точки
    /// </summary>
    public class FirstTestDataRow
    {
        /// <summary>
        /// Temperature is set only here and has no setter.
        /// </summary>
        public FirstTestDataRow(int temp)
        {
            Temperature = temp;
        }

        /// <summary>
        /// температура поиска констант: -50, 25, 100
        /// </summary>
        public int Temperature { get; }
        public float TemperatureValue { get; set; }
        /// <summary>
        /// сопротивление при температуре
        /// </summary>
        public float Rtp { get; set; }
        public float Pmin { get; set; }
        public float P14 { get; set; }
        public float P24 { get; set; }
        public float P34 { get; set; }
        public float Pizm { get; set; }
        public string id_trial_limits { get; set; }
        public float U0 { get; set; }
        public float U2 { get; set; }
        public float U3 { get; set; }
        public float U4 { get; set; }
        public float Um { get; set; }
        /// <summary>
        /// Computed on every access, so it follows any later change to U0 or Um.
        /// </summary>
        public float Ud { get { return Um - U0; } }
    }

    /// <summary>
    /// Данные-результаты для одной точки
    /// </summary>
    public class resDataRow
    {
        public resDataRow(string name)
        {
            this.name = name;
        }
        public string name { get; set; }
        public double value { get; set; }
    }
}
