using System;
using System.Globalization;
using System.Linq;
using BaseSensor_ns;
using Oblador.PGASensor;
using Oblador.PGASensor.Registers;

/// <summary>
/// Датчик на PGA309: BaseSensor, память которого - образ EEPROM EepromData (17 точек ТП).
/// Declared in the global namespace, so the callers' bare PgaSensor resolves everywhere.
/// </summary>
public class PgaSensor : BaseSensor, ISensor
{
    /// <summary>
    /// Tag of the protocol data line written by getStrData.
    /// </summary>
    private const string DataTag = "D1";

    /// <summary>
    /// Tokens of the data line: tag, DV, useNelin, Nelin, Pnommin, Pnommax, then 12 per row.
    /// </summary>
    private const int DataTokens = 6 + 3 * 12;

    /// <summary>
    /// Nominal zero of the 4-20 mA output that FormCalc0iD measures ("измерить 0 для 4-20").
    /// </summary>
    private const double NominalZero = 4.0;

    /// <summary>
    /// The same object as memory, typed for the PGA309-only members.
    /// </summary>
    private EepromData eeprom;

    /// <summary>
    /// BaseMemory's static reader must already be a PgaReader, otherwise EepromData throws.
    /// </summary>
    public PgaSensor(int index) : base(index)
    {
        memory = eeprom = new EepromData();
    }

    #region ISensor Members
    public string startWith { get { return "PGA309-2"; } }

    /// <summary>
    /// The type stored in the image (byte 0xAD) or set by PriorCalc.
    /// </summary>
    public DeviceType deviceType { get { return DeviceType; } }

    public bool useNelin { get; set; }

    /// <summary>
    /// Датчик ДВ (инверсный вход)
    /// </summary>
    public bool DV { get; set; }

    /// <summary>
    /// Грубая регулировка нуля используется
    /// </summary>
    public bool isCoarseOffset { get { return CoarseOffset != 0; } }

    /// <summary>
    /// strA is the split protocol header: startWith, TP number, date and time in the culture
    /// they were written in (a bad date leaves dt unset); the split on '/' cuts a date such as
    /// 12/14/2026 into its parts, which are joined again up to the time (the token with ':').
    /// strB is the split data line made by getStrData. Any malformed or foreign record throws
    /// FormatException.
    /// </summary>
    public ISensor createSensorWith(int index, uint serialNumber, string[] strA, string[] strB)
    {
        uint tp;
        if (strA.Length < 2 || strA[0] != startWith || !uint.TryParse(strA[1], out tp))
            throw new FormatException("Неверный заголовок записи протокола");
        if (strB.Length != DataTokens || strB[0] != DataTag)
            throw new FormatException("Неверная запись протокола");

        var s = new PgaSensor(index) { SerialNumber = serialNumber, TpNumber = tp };
        DateTime dt;
        int time = Array.FindIndex(strA, 2, t => t.Contains(":"));
        if (time > 2 && DateTime.TryParse(string.Join(CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator, strA, 2, time - 2)
                + " " + string.Join(" ", strA, time, strA.Length - time), out dt))
            s.dt = dt;
        s.DV = ParseBool(strB[1]);
        s.useNelin = ParseBool(strB[2]);
        decimal nelin;
        if (!decimal.TryParse(strB[3], NumberStyles.Float, CultureInfo.InvariantCulture, out nelin))
            throw new FormatException("Неверное значение: " + strB[3]);
        s.Nelin = nelin;
        s.Pnommin = ParseDouble(strB[4]);
        s.Pnommax = ParseDouble(strB[5]);
        for (int i = 0; i < 3; i++)
            SetRow(s.FirstTestData[i], strB.Skip(6 + i * 12).Take(12).Select(t => ParseFloat(t)).ToArray());
        return s;
    }

    /// <summary>
    /// One line: D1 DV useNelin Nelin Pnommin Pnommax / 12 values of each first-test row, numbers
    /// in the invariant culture, so no token holds a space or '/'.
    /// </summary>
    public string getStrData()
    {
        var inv = CultureInfo.InvariantCulture;
        var str = string.Join(" ", DataTag, DV ? "1" : "0", useNelin ? "1" : "0", Nelin.ToString(inv),
            Pnommin.ToString("R", inv), Pnommax.ToString("R", inv));
        foreach (var row in FirstTestData)
            str += " / " + string.Join(" ", RowValues(row).Select(v => v.ToString("R", inv)));
        return str;
    }

    /// <summary>
    /// Erases the chip and starts a blank image, so a later write does not diff against the
    /// erased data. Nelin comes from the first-test data and is kept.
    /// </summary>
    public void ClearMemory()
    {
        memory.ClearMemory();
        var nelin = Nelin;
        memory = eeprom = new EepromData();
        Nelin = nelin;
    }

    /// <summary>
    /// Called right before PriorCalc, which reads the first-test data, Nelin, useNelin and DV, so
    /// those stay; only the calibration state PriorCalc does not rewrite is cleared.
    /// </summary>
    public void resetData()
    {
        Log = new BaseSensor_ns.LogPoint[BaseMemory.LogCount];
        PredvCalibr = false;
        V0 = Vm = 0;
        dKVz = 0;
    }

    /// <summary>
    /// Writes the factory zero (EEPROM 0xDA) back into point 0 and checks it on the chip.
    /// </summary>
    public bool recoveryZero()
    {
        TempPoints[0].ZeroAdjustmentDAC = readCalibratedkVz();
        WriteAllChanges();
        return Math.Abs(TempPoints[0].ZeroAdjustmentDAC - readkVz()) < 2;
    }

    /// <summary>
    /// [0] for U0, [1] for Um: a, b, c of a*Rtp^2 + b*Rtp + c through the three first-test rows.
    /// </summary>
    public double[][] calcCoefs()
    {
        double x0 = FirstTestData[0].Rtp, x1 = FirstTestData[1].Rtp, x2 = FirstTestData[2].Rtp;
        double d = (x0 - x1) * (x0 - x2) * (x1 - x2);
        if (d == 0)
            throw new ApplicationException("Пересчет невозможен: совпадают значения Rtp");
        Func<Func<FirstTestDataRow, float>, double[]> fit = y =>
        {
            double y0 = y(FirstTestData[0]), y1 = y(FirstTestData[1]), y2 = y(FirstTestData[2]);
            return new[]
            {
                (x2 * (y1 - y0) + x1 * (y0 - y2) + x0 * (y2 - y1)) / d,
                (x2 * x2 * (y0 - y1) + x1 * x1 * (y2 - y0) + x0 * x0 * (y1 - y2)) / d,
                (x1 * x2 * (x1 - x2) * y0 + x2 * x0 * (x2 - x0) * y1 + x0 * x1 * (x0 - x1) * y2) / d
            };
        };
        return new[] { fit(r => r.U0), fit(r => r.Um) };
    }

    /// <summary>
    /// Copies what the protocol record carries into this sensor; the rows are filled in place,
    /// because the grid is bound to them, and Index stays.
    /// </summary>
    public void FillCurrentSens(ISensor s)
    {
        for (int i = 0; i < 3; i++)
            SetRow(FirstTestData[i], RowValues(s.FirstTestData[i]));
        Pnommin = s.Pnommin;
        Pnommax = s.Pnommax;
        Nelin = s.Nelin;
        DV = s.DV;
        useNelin = s.useNelin;
        dt = s.dt;
    }

    /// <summary>
    /// FormCalc0iD "Настроить 0" calls this right after V0 was measured with MeasurePower
    /// ("измерить 0 для 4-20"), so V0 is the loop current and the nominal zero is 4 mA. Kkvz is
    /// DAC counts per output unit (Step3: dKVz / dOut), so the zero of point 0 moves by
    /// Kkvz * (4 - V0), as 003's AutoCorrectZero moves it by Kkvz * (needed - current). Points
    /// 1..16 hold slopes, so the zero of every point moves with it. Then counted, dated and
    /// written to the chip, as AutoCorrectZero does.
    /// </summary>
    public void correct0()
    {
        TempPoints[0].ZeroAdjustmentDAC = (ushort)(TempPoints[0].ZeroAdjustmentDAC + Kkvz * (NominalZero - V0));
        zeroCount++;
        date = DateTime.Now.ToFileTime();
        WriteAllChanges();
    }

    public void correctD()
    {
        throw new NotImplementedException();
    }

    public string checkControlSum(bool isControlSumEx)
    {
        return memory.checkControlSum(isControlSumEx);
    }
    #endregion

    #region PGA309
    public Register1 Reg1 { get { return eeprom.Reg1; } }
    public Register2 Reg2 { get { return eeprom.Reg2; } }
    public Register3 Reg3 { get { return eeprom.Reg3; } }
    public Register4 Reg4 { get { return eeprom.Reg4; } }
    public Register5 Reg5 { get { return eeprom.Reg5; } }
    public Register6 Reg6 { get { return eeprom.Reg6; } }

    public decimal R0 { get { return eeprom.R0; } set { eeprom.R0 = value; } }
    public decimal RD1 { get { return eeprom.RD1; } set { eeprom.RD1 = value; } }
    public decimal RD2 { get { return eeprom.RD2; } set { eeprom.RD2 = value; } }
    public decimal VRef { get { return eeprom.VRef; } set { eeprom.VRef = value; } }
    public decimal Kexc { get { return eeprom.Kexc; } set { eeprom.Kexc = value; } }

    public bool defInputMux { get { return eeprom.defInputMux; } }

    /// <summary>
    /// Recomputes defInputMux for the DeviceType just set; the DV sensor inverts the mux.
    /// </summary>
    public void setInputMux(bool isDV)
    {
        eeprom.setDefInputMux();
        Reg4.InputMux = defInputMux ^ isDV;
    }

    public ushort readCalibratedkVz()
    {
        return memory.readCalibratedkVz();
    }

    public ushort readkVz()
    {
        return memory.readkVz();
    }

    /// <summary>
    /// MainForm binds a label to this name.
    /// </summary>
    public int coarseOffsetValue { get { return CoarseOffset; } }
    #endregion

    private static float[] RowValues(FirstTestDataRow r)
    {
        return new[] { r.TemperatureValue, r.Rtp, r.U0, r.U2, r.U3, r.U4, r.Um, r.Pmin, r.P14, r.P24, r.P34, r.Pizm };
    }

    private static void SetRow(FirstTestDataRow r, float[] v)
    {
        r.TemperatureValue = v[0]; r.Rtp = v[1]; r.U0 = v[2]; r.U2 = v[3]; r.U3 = v[4]; r.U4 = v[5];
        r.Um = v[6]; r.Pmin = v[7]; r.P14 = v[8]; r.P24 = v[9]; r.P34 = v[10]; r.Pizm = v[11];
    }

    private static double ParseDouble(string s)
    {
        double v;
        if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            throw new FormatException("Неверное значение: " + s);
        return v;
    }

    /// <summary>
    /// Parsed as float, not through double, so the "R" text gives back the same value.
    /// </summary>
    private static float ParseFloat(string s)
    {
        float v;
        if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            throw new FormatException("Неверное значение: " + s);
        return v;
    }

    private static bool ParseBool(string s)
    {
        if (s != "0" && s != "1")
            throw new FormatException("Неверное значение: " + s);
        return s == "1";
    }
}
