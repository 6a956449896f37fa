/*
 * BaseMemory is the abstract base for a sensor's memory image. It keeps the image's fields, such
 * as serial number, thermal-compensation points, log, device type and calibration values, and
 * forwards live reads of DAC values, point count and kVz to one static IReader. setReader must be
 * called before any read method. The DeviceType enum gives the memory layout kinds as byte values,
 * each labelled with a DescriptionAttribute.
 */
using System;
using System.ComponentModel;

namespace BaseSensor_ns
{
    public abstract class BaseMemory
    {
        /// <summary>
        /// Size of the Log array created in the constructor.
        /// </summary>
        public const int LogCount = 4;

        /// <summary>
        /// None of the read methods below store into this field; readkVz and readCalibratedkVz only
        /// return what the reader gives.
        /// </summary>
        public short kVz;

        public BaseMemory()
        {
            // Only the array is created here; its elements keep their default values until
            // assigned.
            Log = new LogPoint[LogCount];
        }

        protected int TempPointsCount { get; set; }

        /// <summary>
        /// The constructor does not allocate this array, so it stays null until something assigns
        /// it.
        /// </summary>
        public TempPoint[] TempPoints { get; set; }
        public LogPoint[] Log { get; set; }

        /// <summary>
        /// сумма зеркал
        /// </summary>
        public uint TpNumber { get; set; }
        public uint SerialNumber { get; set; }

        public ushort zeroCount { get; set; }
        public long date { get; set; }
        public DeviceType DeviceType { get; set; }
        public bool PredvCalibr { get; set; }
        public byte ConfigVersion { get; set; }
        public decimal RT { get; set; }
        public decimal Nelin { get; set; }

        /// <summary>
        /// Static field, so one reader is shared by every memory instance. Replacing it through
        /// setReader affects all sensors.
        /// </summary>
        protected static IReader reader;

        /// <summary>
        /// A null argument is accepted and makes every read method throw again.
        /// </summary>
        public static void setReader(IReader newReader)
        {
            reader = newReader;
        }

        #region функции для DeviceMemory
        /// <summary>
        /// Читать старший разряд постоянного нуля
        /// </summary>
        public ushort readTIndexDAC()
        {
            // Every read method throws ApplicationException until setReader has been given a
            // non-null reader.
            if (reader == null)
            {
                throw new ApplicationException("Нет доступа к классу для получения данных с датчика");
            }
            // Nothing is cached here, so each call goes back to the reader. BaseSensor.readTindex,
            // readZeroDAC and readGainDAC keep their own copies of these results.
            return reader.readTIndexDAC();
        }

        /// <summary>
        /// Читать температурный ноль
        /// </summary>
        public ushort readZeroDAC()
        {
            if (reader == null)
            {
                throw new ApplicationException("Нет доступа к классу для получения данных с датчика");
            }
            return reader.readZeroDAC();
        }

        /// <summary>
        /// Читать температурный наклон
        /// </summary>
        public ushort readGainDAC()
        {
            if (reader == null)
            {
                throw new ApplicationException("Нет доступа к классу для получения данных с датчика");
            }
            return reader.readGainDAC();
        }

        /// <summary>
        /// Читать количество точек термокомпенсации в памяти
        /// </summary>
        public int readNumTp()
        {
            if (reader == null)
            {
                throw new ApplicationException("Нет доступа к классу для получения данных с датчика");
            }
            // Unlike the DAC reads, this count is returned as int.
            return reader.readNumTp();
        }

        /// <summary>
        /// Получить kVz с датчика если датчик откалиброван, иначе 0
        /// </summary>
        /// <returns>kVz с датчика если датчик откалиброван, иначе 0</returns>
        public ushort readCalibratedkVz()
        {
            if (reader == null)
            {
                throw new ApplicationException("Нет доступа к классу для получения данных с датчика");
            }
            return reader.readCalibratedkVz();
        }

        /// <summary>
        /// Получить kVz с датчика
        /// </summary>
        /// <returns>kVz с датчика</returns>
        public ushort readkVz()
        {
            if (reader == null)
            {
                throw new ApplicationException("Нет доступа к классу для получения данных с датчика");
            }
            return reader.readkVz();
        }
        #endregion функции для DeviceMemory

    }

    /// <summary>
    /// Тип памяти датчика
    /// </summary>
    public enum DeviceType : byte
    {
        /// <summary>
        /// Only this member has an explicit value, so the rest are numbered in declaration order
        /// from 0 within the byte range. Inserting a member anywhere but the end changes the value
        /// of every member after it.
        /// </summary>
        [Description("МИДА-12, МИДА-13 (4-20 мА)")]
        OBLADOR13 = 0,
        [Description("МИДА-12, МИДА-13 (4-20 мА)  увелич. регулировка нуля")]
        OBLADOR13_deph,
        [Description("МИДА (4-20 мА)")]
        OBLADOR,
        [Description("МИДА15-052(МДВГ..054-01) (0.5-4.5 В)")]
        OBLADOR15_052_054,
        [Description("МИДА15-052 (0.5-4.5 В)")]
        OBLADOR15_052,
        [Description("МИДА15-057 (0.5-4.5 В)")]
        OBLADOR15_057,
        [Description("МИДА15-059 (0.5-4.5 В)")]
        OBLADOR15_059,
        [Description("МИДА15-051(МДВГ..054) (0.4-2 В)")]
        OBLADOR15_051_054,
        [Description("МИДА15-051 (0.4-2 В)")]
        OBLADOR15_051,
        [Description("МИДА15-055 (0.4-2 В)")]
        OBLADOR15_055,
        [Description("МИДА15-058 (0.4-2 В)")]
        OBLADOR15_058,
        [Description("МИДА13-078 (0,5-4,5 В)")]
        OBLADOR13_078_0545V,
        [Description("МИДА13-078 (1-5 В)")]
        OBLADOR13_078_15V,
        [Description("МИДА13-078 (0-5 В)(10%)")]
        OBLADOR13_078_05V,
        [Description("МИДА13-078 (1-6 В)")]
        OBLADOR13_078_16V,
        [Description("МИДА13-078 (0-10 В)(10%)")]
        OBLADOR13_078_010V,
        [Description("МИДА13 (0,5-4,5 В) (МДВГ..053)")]
        OBLADOR13_0545V,
        [Description("PGA309new")]
        PGA309new,
        /// <summary>
        /// The member name is PGA900 while its description text is PGA900new, so code looking up
        /// the name and code looking up the label see different strings.
        /// </summary>
        [Description("PGA900new")]
        PGA900,
        [Description("PKN")]
        PKN,
        /// <summary>
        /// Counting from OBLADOR13 = 0, Error has value 20. It sits between device kinds, so values
        /// above 20 are still real types.
        /// </summary>
        [Description("Error")]
        Error,
        [Description("DepthUMKI1Eco")]
        DepthUMKI1Eco,
        [Description("DepthUMKI2Eco")]
        DepthUMKI2Eco,
        [Description("DepthUMKI3Eco")]
        DepthUMKI3Eco,
        [Description("FepUMKI1")]
        FepUMKI1,
        [Description("FepUMKI2")]
        FepUMKI2,
        [Description("FepUMKI3")]
        FepUMKI3,
        [Description("PGA414")]
        PGA414,
        [Description("PGA415")]
        PGA415,
        [Description("PGA415TA")]
        PGA415TA,
        [Description("LVel")]
        LVel,
        [Description("PGA431")]
        PGA431,
        [Description("PGA440")]
        PGA440,
        [Description("PGA415031")]
        PGA415031,
        [Description("PGA415032")]
        PGA415032,
        /// <summary>
        /// This is value 35, the 36th member. Any member appended after it takes 36 and upward, up
        /// to the byte limit of 255.
        /// </summary>
        [Description("PGA415033")]
        PGA415033
    }
}
