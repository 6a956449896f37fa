using System;
using System.IO;

namespace BaseSensor_ns
{
    /// <summary>
    /// Интерфейс датчика для всех типов датчиков
    /// </summary>
    public interface ISensor
    {
        string tmpString { get; set; }
        #region Свойства
        string startWith { get; }

        /// <summary>
        /// Порядковый индекс датчика от 0 до 15
        /// </summary>
        int Index { get; }

        /// <summary>
        /// Сумма зеркал 
        /// </summary>
        uint TpNumber { get; set; }

        /// <summary>
        /// Серийный номер датчика
        /// </summary>
        uint SerialNumber { get; set; }

        /// <summary>
        /// Ячейка включена
        /// </summary>
        bool Enabled { get; set; }

        bool useNelin { get; set; }

        /// <summary>
        /// данные первых испытаний
        /// </summary>
        FirstTestDataRow[] FirstTestData { get; set; }

        /// <summary>
        /// true - после измерения зоны не выполнялась абсолютная вариация нуля
        /// </summary>
        bool isProtocolSave { get; set; }

        /// <summary>
        /// DiffVar
        /// </summary>
        bool DV { get; set; }

        /// <summary>
        /// Нелинейность декодер нормализованная
        /// </summary>
        decimal Nelin { get; set; }

        /// <summary>
        /// сопротивление при 25ТС
        /// </summary>
        decimal RT { get; set; }

        /// <summary>
        /// Мин диапазон измерений
        /// </summary>
        double Pnommin { get; set; }

        /// <summary>
        /// Макс диапазон измерений
        /// </summary>
        double Pnommax { get; set; }

        double V0 { get; set; }

        double Vm { get; set; }

        double Vd4 { get; set; }

        /// <summary>
        /// константа коэффициента наклона
        /// </summary>
        ushort Kkvz { get; set; }

        /// <summary>
        /// коэффициент наклона
        /// </summary>
        ushort dKVz { get; set; }

        /// <summary>
        /// Значение КВз первого испытания
        /// </summary>
        ushort firstkVz { get; set; }

        /// <summary>
        /// Значение постоянного ноля в 0-й точке ТП
        /// </summary>
        ushort zeroCount { get; set; }

        /// <summary>
        /// Количество точек термокомпенсации + 1
        /// </summary>
        byte ConfigVersion { get; set; }

        /// <summary>
        /// CoarseOffset
        /// </summary>
        int CoarseOffset { get; set; }

        /// <summary>
        /// дата-время проверки
        /// </summary>
        DateTime dt { get; set; }

        /// <summary>
        /// дата-время проверки в секундах от 1 янв 1999
        /// </summary>
        long date { get; set; }

        bool isChangedDV { get; set; }

        /// <summary>
        /// Set to true when the sensor supports CoarseOffset.
        /// </summary>
        bool isCoarseOffset { get; }
        bool isAbs { get; }
        LogPoint[] Log { get; set; }

        /// <summary>
        /// Диапазон, температурные точки термокомпенсации
        /// </summary>
        TempPoint[] TempPoints { get; }
        bool PredvCalibr { get; set; }
        /// <summary>
        /// Named deviceType here, while BaseSensor exposes DeviceType.
        /// </summary>
        DeviceType deviceType { get; }

        #endregion Свойства

        /// <summary>
        /// Создать клон и заполнить поля данными
        /// </summary>
        /// <param name="index">индекс создаваемого датчика</param>
        /// <param name="serialNumber">заводской номер датчика</param>
        /// <param name="strA">строки А из сопроводительного письма</param>
        /// <param name="strB">строки Б из сопроводительного письма</param>
        /// <returns>объект ISensor</returns>
        ISensor createSensorWith(int index, uint serialNumber, string[] strA, string[] strB);
        /// <summary>
        /// данные с датчика сериализованные в строку
        /// </summary>
        string getStrData();

        /// <summary>
        /// Установить все поля по-умолчанию
        /// </summary>
        void ClearMemory();

        /// <summary>
        /// Обнулить все данные первых испытаний
        /// </summary>
        void resetData();
        /// <summary>
        /// Сохранить в FTD фактические данные
        /// </summary>
        void SaveOriginalFTD();
        /// <summary>
        /// Восстановить измеренные значения первых испытаний
        /// </summary>
        void RestoreFirstTestData();
        /// <summary>
        /// Вычислить нелинейность и записать в PGA Nelin
        /// </summary>
        void CalcNelin();
        void WriteInternalRegs();
        void WriteInternalRegs(int n);
        void WriteInternalReg(int n);
        /// <summary>
        /// Записать в EEPROM все физические ячейки
        /// </summary>
        void WriteAll();
        /// <summary>
        /// Записать только изменившиеся ячейки
        /// </summary>
        void WriteAllChanges();
        /// <summary>
        /// Установить нулевые значения в поля первых испытаний
        /// </summary>
        void FirstTestDataZero();
        /// <summary>
        /// Both arrays are indexed 0..2, one entry per first-test temperature.
        /// </summary>
        void CorrectDFirsTestData(double[] d, double[] zero);
        /// <summary>
        /// Выполнить процедуру восстановления нуля
        /// </summary>
        /// <returns>true - успешно</returns>
        bool recoveryZero();
        /// <summary>
        /// Читать текущую память с датчика
        /// </summary>
        /// <param name="isControlSumEx">вычитать ТП из контрольной суммы</param>
        void ReadAll(bool isControlSumEx);
        /// <summary>
        /// считать текущий датчика из HW
        /// </summary>
        ushort readTindex();
        ushort readZeroDAC();
        ushort readGainDAC();
        ushort getTindex();
        ushort getZeroDAC();
        ushort getGainDAC();
        int readNumTp();
        /// <summary>
        /// Расчет всех коэффициентов для всех точек ТП
        /// </summary>
        /// <returns>double[ТП][4]</returns>
        double[][] calcCoefs();
        /// <summary>
        /// копирует все параметры из переданного датчика в данный датчик
        /// </summary>
        void FillCurrentSens(ISensor s);

        Stream getBinaryData();

        /// <summary>
        /// Корректировка температурного нуля всех точек
        /// </summary>
        void correct0();

        /// <summary>
        /// Корректировка температурного наклона всех точек
        /// </summary>
        void correctD();

        /// <summary>
        /// получить поток данных с датчика
        /// </summary>
        Stream dumpMemory();

        string checkControlSum(bool isControlSumEx);

        string Serialize();

        void RestoreFromString(string data);
    }
}
