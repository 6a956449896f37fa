/*
 * Holds the decoded contents of a PGA sensor's EEPROM image and converts it between three forms.
 * The first is the raw byte stream read from or written to the device, the second a
 * colon-separated key=value text, and the third the public fields and registers a caller edits.
 * ParseTo walks the stream in a fixed layout, filling fields and summing each block's 16-bit words
 * into the controlSumNcalc values, which checkControlSum compares with the stored sums.
 * getBinaryData rebuilds the same layout and SetCheckSums stamps fresh sums into it. The stream
 * last parsed or written is kept as a baseline: WriteAllChanges writes only differences against it
 * when it exists, then reads the zero and gain DACs back to decide whether the write took.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using BaseSensor_ns;
using Oblador.PGASensor.Registers;
using static System.String;

namespace Oblador.PGASensor
{
    /// <summary>
    /// Image layout as getBinaryData builds it and ParseTo reads it, all words little-endian. Block
    /// 1 spans 0x00–0x0D (three fixed words, then Reg3–Reg6), with its sum at 0x0E. Block 2 starts
    /// at 0x10 (temperature points, a 32-bit 0x7FFF filler, padding), with its sum at 0x7A. Block 3
    /// starts at 0x80 (TpNumber, SerialNumber, calibration word, log), with its sum at 0xAA. Block
    /// 4 runs 0xAC–0xE5, with its sum at 0xE6. Each sum is 0xFFFF minus the 16-bit wrapped total of
    /// the words it covers.
    /// </summary>
    public class EepromData : BaseMemory, IMemory
    {
        //Отступ данных
        protected const UInt16 AuxDataPosition = 128;

        //Длинна массива в 8-битных словах EEPROM для датчика
        public const ushort EepromDataLength = 240;

        /// <summary>
        /// True only for the device types listed in inputMuxFromDeviceType; it is set by ParseTo
        /// and setDefInputMux, and nothing else in this class writes it.
        /// </summary>
        public bool defInputMux { get; private set; }

        //человекочиаемые регистры
        public readonly Register3 Reg3;
        /// <summary>
        /// Its OS field backs CoarseOffset, and its OWD flag is cleared by WriteAll before the
        /// image is built.
        /// </summary>
        public readonly Register4 Reg4;
        public readonly Register5 Reg5;
        public readonly Register6 Reg6;

        /// <summary>
        /// Baseline image: the stream object last parsed or written. WriteAllChanges diffs against
        /// it when it is set; resetStream clears it to force a full write, and dumpMemory hands out
        /// this same object.
        /// </summary>
        private Stream originalStream;
        /// <summary>
        /// The inherited reader cast once in the constructor; used here for register writes,
        /// whole-EEPROM reads and clearing, while device writes of the image go through the
        /// inherited reader directly.
        /// </summary>
        private readonly PgaReader pgaReader;

        /// <summary>
        /// Reg1 and Reg2 are not part of the EEPROM image, since getBinaryData writes only
        /// Reg3–Reg6. These two reach the chip only through WriteInternalRegs or WriteInternalReg,
        /// and persist only in Serialize text.
        /// </summary>
        public Register1 Reg1;
        public Register2 Reg2;

        /// <summary>
        /// Both flags are packed into bits 0 and 1 of the word at 0xAE; getBinaryData sets every
        /// higher bit of that word to one.
        /// </summary>
        public bool IsR0enabled;
        public bool IsRD2enabled;
        /// <summary>
        /// The circuit values are stored on the device as 4-byte BCD (see DecimalToBCD). In
        /// Serialize text they travel as double bit patterns, so a text round trip passes them
        /// through double precision.
        /// </summary>
        public decimal R0;
        public decimal RD1;
        public decimal RD2;
        public decimal VRef;
        public decimal Kexc;
        public decimal R6;
        public decimal R8;
        public decimal R9;

        //Контрольные суммы
        public UInt16 controlSum1 { get; private set; }
        public UInt16 controlSum2 { get; private set; }
        public UInt16 controlSum3 { get; private set; }
        public UInt16 controlSum4 { get; private set; }

        //Ссумма 
        public UInt16 controlSum1calc { get; private set; }
        /// <summary>
        /// The calc values are computed only by ParseTo. RestoreFromString changes the stored sums
        /// but leaves these untouched, so after a restore checkControlSum still compares against
        /// the last parse.
        /// </summary>
        public UInt16 controlSum2calc { get; private set; }
        public UInt16 controlSum3calc { get; private set; }
        public UInt16 controlSum4calc { get; private set; }

        /// <summary>
        /// Returns the baseline stream itself, not a copy, at whatever position earlier reads left
        /// it; null before any parse and after resetStream.
        /// </summary>
        public Stream dumpMemory()
        {
            return originalStream;
        } //return all memory flash (original vesrion)

        /// <summary>
        /// Emits key=value pairs joined by ':' in image block order, ending with controlSum4 and no
        /// trailing colon. Integers go out as decimal text, booleans as 1 or 0, and DeviceType as
        /// its integer. The R, RT and Nelin decimals go out as the Int64 bit pattern of their
        /// double value, so RestoreFromString rebuilds the exact double. Only the stored checksums
        /// are written, never the calculated ones.
        /// </summary>
        public string Serialize()
        {
            var body = new StringBuilder();

            //Сохранение человекопонятных регистров
            //Первый регист
            body.Append("Reg1=").Append(Reg1.ZeroDAC.ToString());
            body.Append(":");
            body.Append("Reg2=").Append(Reg2.GainDAC.ToString());
            body.Append(":");
            body.Append("Reg3=").Append(Reg3.GetRegister().ToString());
            body.Append(":");
            body.Append("Reg4=").Append(Reg4.GetRegister().ToString());
            body.Append(":");
            body.Append("Reg5=").Append(Reg5.GetRegister().ToString());
            body.Append(":");
            body.Append("Reg6=").Append(Reg6.GetRegister().ToString());
            body.Append(":");

            body.Append("controlSum1=").Append(controlSum1.ToString());
            body.Append(":");

            // All 17 temperature points, or the 9 of a 3D instance, and 4 log entries are written.
            body.Append("Index0=").Append(TempPoints[0].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDAC0=").Append(TempPoints[0].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDAC0=").Append(TempPoints[0].GainAdjustmentDAC);
            body.Append(":");

            body.Append("Index1=").Append(TempPoints[1].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDAC1=").Append(TempPoints[1].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDAC1=").Append(TempPoints[1].GainAdjustmentDAC);
            body.Append(":");

            body.Append("Index2=").Append(TempPoints[2].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDAC2=").Append(TempPoints[2].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDAC2=").Append(TempPoints[2].GainAdjustmentDAC);
            body.Append(":");

            body.Append("Index3=").Append(TempPoints[3].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDAC3=").Append(TempPoints[3].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDAC3=").Append(TempPoints[3].GainAdjustmentDAC);
            body.Append(":");

            body.Append("Index4=").Append(TempPoints[4].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDAC4=").Append(TempPoints[4].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDAC4=").Append(TempPoints[4].GainAdjustmentDAC);
            body.Append(":");

            body.Append("Index5=").Append(TempPoints[5].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDAC5=").Append(TempPoints[5].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDAC5=").Append(TempPoints[5].GainAdjustmentDAC);
            body.Append(":");

            body.Append("Index6=").Append(TempPoints[6].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDAC6=").Append(TempPoints[6].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDAC6=").Append(TempPoints[6].GainAdjustmentDAC);
            body.Append(":");

            body.Append("Index7=").Append(TempPoints[7].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDAC7=").Append(TempPoints[7].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDAC7=").Append(TempPoints[7].GainAdjustmentDAC);
            body.Append(":");

            body.Append("Index8=").Append(TempPoints[8].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDAC8=").Append(TempPoints[8].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDAC8=").Append(TempPoints[8].GainAdjustmentDAC);
            body.Append(":");

            // The array length decides whether the second group is emitted, so indices 9–16 appear
            // only for a 17-point array.
            if (TempPoints.Length > 9)
            {
                body.Append("Index9=").Append(TempPoints[9].Index);
                body.Append(":");
                body.Append("ZeroAdjustmentDAC9=").Append(TempPoints[9].ZeroAdjustmentDAC);
                body.Append(":");
                body.Append("GainAdjustmentDAC9=").Append(TempPoints[9].GainAdjustmentDAC);
                body.Append(":");

                body.Append("Index10=").Append(TempPoints[10].Index);
                body.Append(":");
                body.Append("ZeroAdjustmentDAC10=").Append(TempPoints[10].ZeroAdjustmentDAC);
                body.Append(":");
                body.Append("GainAdjustmentDAC10=").Append(TempPoints[10].GainAdjustmentDAC);
                body.Append(":");

                body.Append("Index11=").Append(TempPoints[11].Index);
                body.Append(":");
                body.Append("ZeroAdjustmentDAC11=").Append(TempPoints[11].ZeroAdjustmentDAC);
                body.Append(":");
                body.Append("GainAdjustmentDAC11=").Append(TempPoints[11].GainAdjustmentDAC);
                body.Append(":");

                body.Append("Index12=").Append(TempPoints[12].Index);
                body.Append(":");
                body.Append("ZeroAdjustmentDAC12=").Append(TempPoints[12].ZeroAdjustmentDAC);
                body.Append(":");
                body.Append("GainAdjustmentDAC12=").Append(TempPoints[12].GainAdjustmentDAC);
                body.Append(":");

                body.Append("Index13=").Append(TempPoints[13].Index);
                body.Append(":");
                body.Append("ZeroAdjustmentDAC13=").Append(TempPoints[13].ZeroAdjustmentDAC);
                body.Append(":");
                body.Append("GainAdjustmentDAC13=").Append(TempPoints[13].GainAdjustmentDAC);
                body.Append(":");

                body.Append("Index14=").Append(TempPoints[14].Index);
                body.Append(":");
                body.Append("ZeroAdjustmentDAC14=").Append(TempPoints[14].ZeroAdjustmentDAC);
                body.Append(":");
                body.Append("GainAdjustmentDAC14=").Append(TempPoints[14].GainAdjustmentDAC);
                body.Append(":");

                body.Append("Index15=").Append(TempPoints[15].Index);
                body.Append(":");
                body.Append("ZeroAdjustmentDAC15=").Append(TempPoints[15].ZeroAdjustmentDAC);
                body.Append(":");
                body.Append("GainAdjustmentDAC15=").Append(TempPoints[15].GainAdjustmentDAC);
                body.Append(":");

                body.Append("Index16=").Append(TempPoints[16].Index);
                body.Append(":");
                body.Append("ZeroAdjustmentDAC16=").Append(TempPoints[16].ZeroAdjustmentDAC);
                body.Append(":");
                body.Append("GainAdjustmentDAC16=").Append(TempPoints[16].GainAdjustmentDAC);
                body.Append(":");
            }

            body.Append("controlSum2=").Append(controlSum2.ToString());
            body.Append(":");

            // TpNum, SerialNumber and PredvCalibr come between the second and third sums, matching
            // their place at the start of block 3.
            body.Append("TpNum=").Append(TpNumber);
            body.Append(":");
            body.Append("SerialNumber=").Append(SerialNumber);
            body.Append(":");
            body.Append("PredvCalibr=").Append(PredvCalibr ? 1 : 0);
            body.Append(":");

            body.Append("IndexLog0=").Append(Log[0].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDACLog0=").Append(Log[0].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDACLog0=").Append(Log[0].GainAdjustmentDAC);
            body.Append(":");
            body.Append("SetNullLog0=").Append(Log[0].SetNull ? 1 : 0);
            body.Append(":");
            body.Append("SetRangeLog0=").Append(Log[0].SetRange ? 1 : 0);
            body.Append(":");

            body.Append("IndexLog1=").Append(Log[1].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDACLog1=").Append(Log[1].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDACLog1=").Append(Log[1].GainAdjustmentDAC);
            body.Append(":");
            body.Append("SetNullLog1=").Append(Log[1].SetNull ? 1 : 0);
            body.Append(":");
            body.Append("SetRangeLog1=").Append(Log[1].SetRange ? 1 : 0);
            body.Append(":");

            body.Append("IndexLog2=").Append(Log[2].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDACLog2=").Append(Log[2].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDACLog2=").Append(Log[2].GainAdjustmentDAC);
            body.Append(":");
            body.Append("SetNullLog2=").Append(Log[2].SetNull ? 1 : 0);
            body.Append(":");
            body.Append("SetRangeLog2=").Append(Log[2].SetRange ? 1 : 0);
            body.Append(":");

            body.Append("IndexLog3=").Append(Log[3].Index);
            body.Append(":");
            body.Append("ZeroAdjustmentDACLog3=").Append(Log[3].ZeroAdjustmentDAC);
            body.Append(":");
            body.Append("GainAdjustmentDACLog3=").Append(Log[3].GainAdjustmentDAC);
            body.Append(":");
            body.Append("SetNullLog3=").Append(Log[3].SetNull ? 1 : 0);
            body.Append(":");
            body.Append("SetRangeLog3=").Append(Log[3].SetRange ? 1 : 0);
            body.Append(":");

            body.Append("controlSum3=").Append(controlSum3.ToString());
            body.Append(":");

            body.Append("ConfigVersion=").Append(ConfigVersion);
            body.Append(":");
            body.Append("DeviceType=").Append((int)DeviceType);
            body.Append(":");
            body.Append("IsR0enabled=").Append(IsR0enabled ? 1 : 0);
            body.Append(":");
            body.Append("IsRD2enabled=").Append(IsRD2enabled ? 1 : 0);
            body.Append(":");
            // For example, R0 = 12.5 is written as 4623226492472524800, which is
            // 0x4029000000000000, the bits of the double 12.5.
            body.Append("R0=").Append(BitConverter.DoubleToInt64Bits((double)R0));
            body.Append(":");
            body.Append("RD1=").Append(BitConverter.DoubleToInt64Bits((double)RD1));
            body.Append(":");
            body.Append("RD2=").Append(BitConverter.DoubleToInt64Bits((double)RD2));
            body.Append(":");
            body.Append("VRef=").Append(BitConverter.DoubleToInt64Bits((double)VRef));
            body.Append(":");
            body.Append("Kexc=").Append(BitConverter.DoubleToInt64Bits((double)Kexc));
            body.Append(":");
            body.Append("RT=").Append(BitConverter.DoubleToInt64Bits((double)RT));
            body.Append(":");
            body.Append("Nelin=").Append(BitConverter.DoubleToInt64Bits((double)Nelin));
            body.Append(":");
            body.Append("R6=").Append(BitConverter.DoubleToInt64Bits((double)R6));
            body.Append(":");
            body.Append("R8=").Append(BitConverter.DoubleToInt64Bits((double)R8));
            body.Append(":");
            body.Append("R9=").Append(BitConverter.DoubleToInt64Bits((double)R9));
            body.Append(":");
            body.Append("Kkvz=").Append(Kkvz);
            body.Append(":");
            body.Append("firstkVz=").Append(firstkVz);
            body.Append(":");
            body.Append("zeroCount=").Append(zeroCount);
            body.Append(":");
            // date is written as the raw Int64, with no conversion to a calendar value.
            body.Append("date=").Append(date);
            body.Append(":");
            body.Append("controlSum4=").Append(controlSum4.ToString());

            return body.ToString();
        }

        /// <summary>
        /// Splits the text on ':' and then on '=', and assigns each recognised key in place, so
        /// keys may come in any order and any subset. Failures raise an exception: an unknown key,
        /// a piece without '=' (f[1] out of range), or an unparsable or overflowing number. So does
        /// an Index9–16 key on a 9-point instance. Fields assigned before the failing piece keep
        /// their new values, and an empty string yields one empty key that fails the same way.
        /// </summary>
        public void RestoreFromString(string data)
        {
            var pars = data.Split(':');

            foreach (var ar in pars)
            {
                // Only the first two parts are used, so a piece such as "a=b=c" takes "b" as its
                // value.
                var f = ar.Split('=');
                try
                {
                    switch (f[0])
                    {
                        case "Reg1":
                            Reg1.ZeroDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Reg2":
                            Reg2.GainDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Reg3":
                            Reg3.SetRegister(Convert.ToUInt16(f[1]));
                            break;
                        case "Reg4":
                            Reg4.SetRegister(Convert.ToUInt16(f[1]));
                            break;
                        case "Reg5":
                            Reg5.SetRegister(Convert.ToUInt16(f[1]));
                            break;
                        case "Reg6":
                            Reg6.SetRegister(Convert.ToUInt16(f[1]));
                            break;
                        case "controlSum1":
                            controlSum1 = Convert.ToUInt16(f[1]);
                            break;
                        case "Index0":
                            TempPoints[0].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC0":
                            TempPoints[0].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC0":
                            TempPoints[0].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index1":
                            TempPoints[1].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC1":
                            TempPoints[1].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC1":
                            TempPoints[1].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index2":
                            TempPoints[2].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC2":
                            TempPoints[2].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC2":
                            TempPoints[2].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index3":
                            TempPoints[3].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC3":
                            TempPoints[3].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC3":
                            TempPoints[3].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index4":
                            TempPoints[4].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC4":
                            TempPoints[4].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC4":
                            TempPoints[4].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index5":
                            TempPoints[5].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC5":
                            TempPoints[5].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC5":
                            TempPoints[5].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index6":
                            TempPoints[6].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC6":
                            TempPoints[6].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC6":
                            TempPoints[6].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index7":
                            TempPoints[7].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC7":
                            TempPoints[7].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC7":
                            TempPoints[7].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index8":
                            TempPoints[8].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC8":
                            TempPoints[8].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC8":
                            TempPoints[8].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index9":
                            TempPoints[9].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC9":
                            TempPoints[9].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC9":
                            TempPoints[9].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index10":
                            TempPoints[10].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC10":
                            TempPoints[10].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC10":
                            TempPoints[10].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index11":
                            TempPoints[11].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC11":
                            TempPoints[11].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC11":
                            TempPoints[11].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index12":
                            TempPoints[12].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC12":
                            TempPoints[12].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC12":
                            TempPoints[12].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index13":
                            TempPoints[13].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC13":
                            TempPoints[13].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC13":
                            TempPoints[13].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index14":
                            TempPoints[14].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC14":
                            TempPoints[14].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC14":
                            TempPoints[14].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index15":
                            TempPoints[15].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC15":
                            TempPoints[15].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC15":
                            TempPoints[15].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "Index16":
                            TempPoints[16].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDAC16":
                            TempPoints[16].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDAC16":
                            TempPoints[16].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "controlSum2":
                            controlSum2 = Convert.ToUInt16(f[1]);
                            break;
                        case "TpNum":
                            TpNumber = Convert.ToUInt32(f[1]);
                            break;
                        case "SerialNumber":
                            SerialNumber = Convert.ToUInt32(f[1]);
                            break;
                        case "PredvCalibr":
                            // Any positive integer means true, and zero or a negative value means
                            // false; the same rule applies to every flag key below.
                            PredvCalibr = Convert.ToInt32(f[1]) > 0;
                            break;
                        case "IndexLog0":
                            Log[0].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDACLog0":
                            Log[0].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDACLog0":
                            Log[0].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "SetNullLog0":
                            Log[0].SetNull = Convert.ToInt32(f[1]) > 0;
                            break;
                        case "SetRangeLog0":
                            Log[0].SetRange = Convert.ToInt32(f[1]) > 0;
                            break;
                        case "IndexLog1":
                            Log[1].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDACLog1":
                            Log[1].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDACLog1":
                            Log[1].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "SetNullLog1":
                            Log[1].SetNull = Convert.ToInt32(f[1]) > 0;
                            break;
                        case "SetRangeLog1":
                            Log[1].SetRange = Convert.ToInt32(f[1]) > 0;
                            break;
                        case "IndexLog2":
                            Log[2].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDACLog2":
                            Log[2].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDACLog2":
                            Log[2].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "SetNullLog2":
                            Log[2].SetNull = Convert.ToInt32(f[1]) > 0;
                            break;
                        case "SetRangeLog2":
                            Log[2].SetRange = Convert.ToInt32(f[1]) > 0;
                            break;
                        case "IndexLog3":
                            Log[3].Index = Convert.ToUInt16(f[1]);
                            break;
                        case "ZeroAdjustmentDACLog3":
                            Log[3].ZeroAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "GainAdjustmentDACLog3":
                            Log[3].GainAdjustmentDAC = Convert.ToUInt16(f[1]);
                            break;
                        case "SetNullLog3":
                            Log[3].SetNull = Convert.ToInt32(f[1]) > 0;
                            break;
                        case "SetRangeLog3":
                            Log[3].SetRange = Convert.ToInt32(f[1]) > 0;
                            break;
                        case "controlSum3":
                            controlSum3 = Convert.ToUInt16(f[1]);
                            break;
                        case "ConfigVersion":
                            ConfigVersion = Convert.ToByte(f[1]);
                            break;
                        case "DeviceType":
                            // The integer is narrowed to a byte before the enum cast, so only its
                            // low 8 bits survive, matching the single byte the image holds. For
                            // example, 261 becomes 5.
                            DeviceType = (DeviceType)(byte)Convert.ToInt32(f[1]);
                            break;
                        case "IsR0enabled":
                            IsR0enabled = Convert.ToInt32(f[1]) > 0;
                            break;
                        case "IsRD2enabled":
                            IsRD2enabled = Convert.ToInt32(f[1]) > 0;
                            break;
                        case "R0":
                            // This is the inverse of Serialize: the long is reinterpreted as a
                            // double and then converted to decimal. A NaN or infinite pattern
                            // makes the decimal conversion throw, and the exception is rewrapped
                            // below.
                            R0 = (decimal)BitConverter.Int64BitsToDouble(Convert.ToInt64(f[1]));
                            break;
                        case "RD1":
                            RD1 = (decimal)BitConverter.Int64BitsToDouble(Convert.ToInt64(f[1]));
                            break;
                        case "RD2":
                            RD2 = (decimal)BitConverter.Int64BitsToDouble(Convert.ToInt64(f[1]));
                            break;
                        case "VRef":
                            VRef = (decimal)BitConverter.Int64BitsToDouble(Convert.ToInt64(f[1]));
                            break;
                        case "Kexc":
                            Kexc = (decimal)BitConverter.Int64BitsToDouble(Convert.ToInt64(f[1]));
                            break;
                        case "RT":
                            RT = (decimal)BitConverter.Int64BitsToDouble(Convert.ToInt64(f[1]));
                            break;
                        case "Nelin":
                            Nelin = (decimal)BitConverter.Int64BitsToDouble(Convert.ToInt64(f[1]));
                            break;
                        case "R6":
                            R6 = (decimal)BitConverter.Int64BitsToDouble(Convert.ToInt64(f[1]));
                            break;
                        case "R8":
                            R8 = (decimal)BitConverter.Int64BitsToDouble(Convert.ToInt64(f[1]));
                            break;
                        case "R9":
                            R9 = (decimal)BitConverter.Int64BitsToDouble(Convert.ToInt64(f[1]));
                            break;
                        case "Kkvz":
                            Kkvz = Convert.ToUInt16(f[1]);
                            break;
                        case "firstkVz":
                            firstkVz = Convert.ToUInt16(f[1]);
                            break;
                        case "zeroCount":
                            zeroCount = Convert.ToUInt16(f[1]);
                            break;
                        case "date":
                            date = Convert.ToInt64(f[1]);
                            break;
                        case "controlSum4":
                            controlSum4 = Convert.ToUInt16(f[1]);
                            break;
                        default:
                            throw new Exception("Ошибка восстановления данных из строки: у датчика не существует поля: " + f[0]);

                    }
                }
                catch (Exception ex)
                {
                    // Every failure, including the default case, surfaces as a plain Exception
                    // carrying the inner message as text. The original exception object is not
                    // attached.
                    throw new Exception("Ошибка восстановления данных из строки: " + ex.Message);
                }


            }
        }

        //Инициализирование датчика
        public EepromData()
            : this(false)
        {
        }

        /// <summary>
        /// is3D picks 9 or 17 temperature points, and that count fixes the TempPoints array and
        /// what getBinaryData accepts. The inherited reader must already be set when this body
        /// runs; a null reader ends construction with the exception below.
        /// </summary>
        public EepromData(bool is3D)
        {
            Reg3 = new Register3();
            Reg4 = new Register4();
            Reg5 = new Register5();
            Reg6 = new Register6();
            Reg1 = new Register1();
            Reg2 = new Register2();
            TempPointsCount = is3D ? 9 : 17;
            TempPoints = new TempPoint[TempPointsCount];
            isSupport3D = is3D;
            pgaReader = (PgaReader)reader;
            if (pgaReader == null)
                throw new ApplicationException("Попытка подсунуть неправильный обьект reader");
        }

        //Является ли этот экземпляр датчика 3D режимом
        public bool isSupport3D { get; }

        /// <summary>
        /// Считывает всю память целиком
        /// </summary>
        public void ReadAll()
        {
            // Has the same effect as Parse(): it reads EepromDataLength (240) bytes, and the
            // stream becomes both the parsed content and the baseline.
            ParseThis(pgaReader.ReadAllEeprom(EepromDataLength));
        }

        /// <summary>
        /// Проверяет контрольные суммы на правильность. Возвращает ошибку если не получилось
        /// </summary>
        public string checkControlSum(bool isControSumEx)
        {
            // Blocks 1 and 2 are always checked. Blocks 3 and 4 are checked only when
            // isControSumEx is true, and then a stored sum of 0xFFFF (or 0 for block 3) is treated
            // as unset and skipped. Returns the first failing block's message, or null when all
            // pass. The calc values come from ParseTo, so this is meaningful only after a parse.
            if (controlSum1 != controlSum1calc)
                return "Ошибка контрольной суммы 1";
            if (controlSum2 != controlSum2calc)
                return "Ошибка контрольной суммы 2";
            if (isControSumEx && (controlSum3 != 0xFFFF) && (controlSum3 != 0) && (controlSum3 != controlSum3calc))
                return "Ошибка контрольной суммы 3";
            if (isControSumEx && (controlSum4 != 0xFFFF) && (controlSum4 != controlSum4calc))
                return "Ошибка контрольной суммы 4";
            return null;
        }

        /// <summary>
        /// Строковое представление данных и регистров, для отладки
        /// </summary>
        public override string ToString()
        {
            // Debug dump showing Reg3–Reg6, then every temperature point and log entry as
            // five-digit zero-padded columns, then identity, flags and circuit parameters. Reg1,
            // Reg2 and the checksums are not shown.
            var sb = new StringBuilder();
            sb.AppendLine("Внутренние регистры: ");
            sb.AppendLine();
            sb.AppendLine(Reg3.ToString());
            sb.AppendLine(Reg4.ToString());
            sb.AppendLine(Reg5.ToString());
            sb.AppendLine(Reg6.ToString());
            sb.AppendLine("Температурные точки: ");
            sb.AppendLine("| Index | ZAdj  | GAdj  |");
            foreach (var tempPoint in TempPoints)
                sb.AppendFormat("| {0:D5} | {1:D5} | {2:D5} |" + Environment.NewLine, tempPoint.Index, tempPoint.ZeroAdjustmentDAC, tempPoint.GainAdjustmentDAC);
            sb.AppendLine();
            sb.AppendFormat("Номер ТП - {0}" + Environment.NewLine, TpNumber);
            sb.AppendFormat("Серийный номер - {0}" + Environment.NewLine, SerialNumber);
            // When PredvCalibr is true the gap is left empty; when false the negating word is
            // inserted.
            sb.AppendFormat("Предварительная калибровка {0} проведена" + Environment.NewLine, PredvCalibr ? "" : "не");
            sb.AppendFormat("Тип устройства - {0}" + Environment.NewLine, DeviceType);
            sb.AppendFormat("Версия конфигурации аттрибутов - {0}" + Environment.NewLine, ConfigVersion);
            sb.AppendLine(IsR0enabled ? "R0 включен" : "R0 выключен");
            sb.AppendLine(IsRD2enabled ? "RD2 включен" : "RD2 выключен");
            sb.AppendLine();
            sb.AppendLine("Лог датчика: ");
            sb.AppendLine("| АЦП Т | kVz   | kGf   | D | 0 |");
            foreach (var logPoint in Log)
                sb.AppendFormat("| {0:D5} | {1:D5} | {2:D5} | {3} | {4} |" + Environment.NewLine, logPoint.Index, logPoint.ZeroAdjustmentDAC, logPoint.GainAdjustmentDAC, (logPoint.SetRange ? '+' : '-'), (logPoint.SetNull ? '+' : '-'));
            sb.AppendLine();
            sb.AppendLine("Параметры схемы: ");
            sb.AppendFormat("R0 - {0}" + Environment.NewLine, R0);
            sb.AppendFormat("RD1 - {0}" + Environment.NewLine, RD1);
            sb.AppendFormat("RD2 - {0}" + Environment.NewLine, RD2);
            sb.AppendFormat("VRef - {0}" + Environment.NewLine, VRef);
            sb.AppendFormat("Kexc - {0}" + Environment.NewLine, Kexc);
            sb.AppendFormat("RT - {0}" + Environment.NewLine, RT);
            sb.AppendFormat("Nelin - {0}" + Environment.NewLine, Nelin);
            sb.AppendFormat("R6 - {0}" + Environment.NewLine, R6);
            sb.AppendFormat("R8 - {0}" + Environment.NewLine, R8);
            sb.AppendFormat("R9 - {0}" + Environment.NewLine, R9);
            sb.AppendFormat("firstkVz - {0}" + Environment.NewLine, firstkVz);
            sb.AppendFormat("Kkvz - {0}" + Environment.NewLine, Kkvz);
            sb.AppendFormat("Zero count - {0}" + Environment.NewLine, zeroCount);
            sb.AppendFormat("Дата - {0}" + Environment.NewLine, date);
            return sb.ToString();
        }

        // Kkvz - calibrated paramentr - real kVz  - uint16
        public UInt16 Kkvz { get; set; }

        //firstkVz
        //uint16 kVz compress rate при первичной калибровке
        public UInt16 firstkVz { get; set; }

        /// <summary>
        /// Расчетное смещение нуля измерения
        /// </summary>
        public int CoarseOffset
        {
            // Maps each OS enum member to its signed step from -14 to 14. V7x and V_7x give the
            // same ±7 as V7 and V_7, and any other value throws.
            get
            {
                switch (Reg4.OS)
                {
                    case CoarseOffsetAdjust.V_1:
                        return -1;
                    case CoarseOffsetAdjust.V_10:
                        return -10;
                    case CoarseOffsetAdjust.V_11:
                        return -11;
                    case CoarseOffsetAdjust.V_12:
                        return -12;
                    case CoarseOffsetAdjust.V_13:
                        return -13;
                    case CoarseOffsetAdjust.V_14:
                        return -14;
                    case CoarseOffsetAdjust.V_2:
                        return -2;
                    case CoarseOffsetAdjust.V_3:
                        return -3;
                    case CoarseOffsetAdjust.V_4:
                        return -4;
                    case CoarseOffsetAdjust.V_5:
                        return -5;
                    case CoarseOffsetAdjust.V_6:
                        return -6;
                    case CoarseOffsetAdjust.V_7:
                    case CoarseOffsetAdjust.V_7x:
                        return -7;
                    case CoarseOffsetAdjust.V_8:
                        return -8;
                    case CoarseOffsetAdjust.V_9:
                        return -9;
                    case CoarseOffsetAdjust.V0:
                        return 0;
                    case CoarseOffsetAdjust.V1:
                        return 1;
                    case CoarseOffsetAdjust.V10:
                        return 10;
                    case CoarseOffsetAdjust.V11:
                        return 11;
                    case CoarseOffsetAdjust.V12:
                        return 12;
                    case CoarseOffsetAdjust.V13:
                        return 13;
                    case CoarseOffsetAdjust.V14:
                        return 14;
                    case CoarseOffsetAdjust.V2:
                        return 2;
                    case CoarseOffsetAdjust.V3:
                        return 3;
                    case CoarseOffsetAdjust.V4:
                        return 4;
                    case CoarseOffsetAdjust.V5:
                        return 5;
                    case CoarseOffsetAdjust.V6:
                        return 6;
                    case CoarseOffsetAdjust.V7:
                    case CoarseOffsetAdjust.V7x:
                        return 7;
                    case CoarseOffsetAdjust.V8:
                        return 8;
                    case CoarseOffsetAdjust.V9:
                        return 9;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            set
            {
                // This is the inverse mapping for -14..14. Here ±7 always selects V7 or V_7, so
                // reading V7x and writing it back changes the register to V7. Values outside the
                // range throw without touching Reg4.
                switch (value)
                {
                    case -14:
                        Reg4.OS = CoarseOffsetAdjust.V_14;
                        break;
                    case -13:
                        Reg4.OS = CoarseOffsetAdjust.V_13;
                        break;
                    case -12:
                        Reg4.OS = CoarseOffsetAdjust.V_12;
                        break;
                    case -11:
                        Reg4.OS = CoarseOffsetAdjust.V_11;
                        break;
                    case -10:
                        Reg4.OS = CoarseOffsetAdjust.V_10;
                        break;
                    case -9:
                        Reg4.OS = CoarseOffsetAdjust.V_9;
                        break;
                    case -8:
                        Reg4.OS = CoarseOffsetAdjust.V_8;
                        break;
                    case -7:
                        Reg4.OS = CoarseOffsetAdjust.V_7;
                        break;
                    case -6:
                        Reg4.OS = CoarseOffsetAdjust.V_6;
                        break;
                    case -5:
                        Reg4.OS = CoarseOffsetAdjust.V_5;
                        break;
                    case -4:
                        Reg4.OS = CoarseOffsetAdjust.V_4;
                        break;
                    case -3:
                        Reg4.OS = CoarseOffsetAdjust.V_3;
                        break;
                    case -2:
                        Reg4.OS = CoarseOffsetAdjust.V_2;
                        break;
                    case -1:
                        Reg4.OS = CoarseOffsetAdjust.V_1;
                        break;
                    case 0:
                        Reg4.OS = CoarseOffsetAdjust.V0;
                        break;
                    case 1:
                        Reg4.OS = CoarseOffsetAdjust.V1;
                        break;
                    case 2:
                        Reg4.OS = CoarseOffsetAdjust.V2;
                        break;
                    case 3:
                        Reg4.OS = CoarseOffsetAdjust.V3;
                        break;
                    case 4:
                        Reg4.OS = CoarseOffsetAdjust.V4;
                        break;
                    case 5:
                        Reg4.OS = CoarseOffsetAdjust.V5;
                        break;
                    case 6:
                        Reg4.OS = CoarseOffsetAdjust.V6;
                        break;
                    case 7:
                        Reg4.OS = CoarseOffsetAdjust.V7;
                        break;
                    case 8:
                        Reg4.OS = CoarseOffsetAdjust.V8;
                        break;
                    case 9:
                        Reg4.OS = CoarseOffsetAdjust.V9;
                        break;
                    case 10:
                        Reg4.OS = CoarseOffsetAdjust.V10;
                        break;
                    case 11:
                        Reg4.OS = CoarseOffsetAdjust.V11;
                        break;
                    case 12:
                        Reg4.OS = CoarseOffsetAdjust.V12;
                        break;
                    case 13:
                        Reg4.OS = CoarseOffsetAdjust.V13;
                        break;
                    case 14:
                        Reg4.OS = CoarseOffsetAdjust.V14;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

        }

        //Декодирование из двоично-десятичного кода в десятичную дробь.
        private static decimal BCDtoDecimal(UInt32 value)
        {
            // Each byte of value, in BitConverter order, becomes two characters, high nibble
            // first, each nibble plus 48 ('0'). Nibbles 0–9 give digits; 0xA gives ':' and 0xD
            // gives '=', which the replacements below turn into the culture's decimal separator
            // and a minus sign. For example, 0xA5120000 yields bytes 00 00 12 A5, then the text
            // "000012:5", then the value 12.5.
            StringBuilder sb = new StringBuilder();
            foreach (byte b in BitConverter.GetBytes(value))
            {
                byte[] bs = { (byte)((b >> 4) + 48), (byte)((b & 15) + 48) };
                sb.Append(Encoding.ASCII.GetChars(bs));
            }
            sb.Replace('=', '-');
            sb.Replace(":", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            decimal result;
            // Text that does not parse, such as ';' or '?' produced by other nibble values, leaves
            // result at 0. Malformed BCD therefore reads as zero instead of throwing.
            decimal.TryParse(sb.ToString(), out result);
            return result;
        }

        //Перевод десятичной дроби в двоично-десятичный код.
        private static UInt32 DecimalToBCD(decimal value)
        {
            // Formats |value| with G, left-pads it to eight characters with '0', and swaps the
            // current culture's decimal separator for ':' so it packs as nibble 0xA. For example,
            // 12.5 becomes "    12.5", then "000012:5".
            char[] ch = String.Format("{0,8:G}", Math.Abs(value)).Replace(' ', '0').Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ":").ToCharArray();
            // A negative value overwrites the first character with '=' (nibble 0xD), replacing
            // that padding digit; BCDtoDecimal reads it back as '-'.
            if (value < 0)
                ch[0] = '=';
            var ab = Encoding.ASCII.GetBytes(ch);
            var ar = new byte[4];
            // Packs each pair of characters into one byte, the first character in the high nibble.
            // Only the first eight characters are used, so a longer rendering loses its tail.
            // Continuing the example, 00, 00, 12, A5 give 0xA5120000.
            for (int i = 0; i < 4; i++)
            {
                ar[i] = (byte)(((ab[i * 2] - 48) << 4) + (ab[i * 2 + 1] - 48));
            }
            return BitConverter.ToUInt32(ar, 0);
        }

        /// <summary>
        /// Recomputes the four sums over the image in place, in block order, writing each right
        /// after its block: at 0x0E, 0x7A, 0xAA and 0xE6. Every other byte must already be final,
        /// since each sum reads the bytes as they stand.
        /// </summary>
        private static void SetCheckSums(Stream stream)
        {
            // real time (as usual for EE on Atmel)
            var writer = new BinaryWriter(stream);
            var reader = new BinaryReader(stream);
            // With an end of 13, CalcCheckSum reads the seven words at 0, 2, … 12, the same span
            // CheckValid gets with an end of 12.
            var checkSum = CalcCheckSum(stream, 0, 13);
            stream.Position = 14;
            writer.Write(checkSum);
            // EE operate time
            checkSum = CalcCheckSum(stream, 0x10, 0x79);
            stream.Position = 0x7A;
            writer.Write(checkSum);

            checkSum = CalcCheckSum(stream, AuxDataPosition, 0xA9);
            stream.Position = 0xAA;
            writer.Write(checkSum);

            // Block 4's sum is not contiguous. It takes the ConfigVersion/DeviceType word at 0xAC
            // and skips the flags word and R0, RD1, RD2 (0xAE–0xBB). It takes VRef, Kexc, RT and
            // Nelin (0xBC–0xCB), skips R6, R8, R9 (0xCC–0xD7), and takes Kkvz through date
            // (0xD8–0xE5). ParseTo and CheckValid sum the same words.
            stream.Position = 0xAC;
            checkSum = 0;
            checkSum += reader.ReadUInt16(); //AC-AD
            stream.Position = 0xBC;
            checkSum += reader.ReadUInt16(); //BC-BD 
            checkSum += reader.ReadUInt16(); //BE-BF

            checkSum += reader.ReadUInt16(); //c0-c1
            checkSum += reader.ReadUInt16(); //c2-c3
            checkSum += reader.ReadUInt16(); //c4-c5
            checkSum += reader.ReadUInt16(); //c6-c7
            checkSum += reader.ReadUInt16(); //c8-c9
            checkSum += reader.ReadUInt16(); //ca-cb
            stream.Position = 0xD8;
            checkSum += reader.ReadUInt16(); //d8-d9
            checkSum += reader.ReadUInt16(); //da-db
            checkSum += reader.ReadUInt16(); //dc-dd
            checkSum += reader.ReadUInt16(); //de-df
            checkSum += reader.ReadUInt16(); //e0-e1
            checkSum += reader.ReadUInt16(); //e2-e3
            checkSum += reader.ReadUInt16(); //e4-e5
            // After the last read the stream sits at 0xE6, so the sum lands there without a seek.
            checkSum = (ushort)(0xffff - checkSum);
            writer.Write(checkSum);
        }

        /// <summary>
        /// Считает контрольную сумму для диапазона байт
        /// </summary>
        public static ushort CalcCheckSum(Stream stream, int begin, int end)
        {
            // Sums 16-bit words from begin for as long as the position is at most end, so a word
            // that starts at end is still read. With begin 0x10 and end 0x79 that is 53 words, the
            // last at 0x78, stopping at 0x7A. The total wraps at 16 bits before being subtracted
            // from 0xFFFF, and the stream is left after the last word read.
            stream.Position = begin;
            BinaryReader reader = new BinaryReader(stream);
            ushort checkSum = 0;
            while (stream.Position <= end)
                checkSum += reader.ReadUInt16();
            checkSum = (ushort)(0xffff - checkSum);
            return checkSum;
        }

        /// <summary>
        /// Производит проверку данных в потоке
        /// </summary>
        public static void CheckValid(Stream stream)
		{
			// Throws at the first problem instead of returning a status. First the three leading
			// words must equal FirstRegisters, and the exception carries the value found and its
			// index. Then each block sum must match its stored word, a mismatch reported with its
			// ChecksumType. Unlike checkControlSum, no stored value is treated as unset.
			stream.Position = 0;
			BinaryReader reader = new BinaryReader(stream);
			//проверка внутренних регистров:
			for (byte i = 0; i < FirstRegisters.Length; i++)
			{
			    var firstRegs = reader.ReadUInt16();
			    if (firstRegs != FirstRegisters[i])
			        throw new PgaEepromFirstRegException(firstRegs, i);
			}
			ushort actual;
			//действительная
			ushort checkSum = CalcCheckSum(stream, 0, 12);
			stream.Position = 14;
			actual = reader.ReadUInt16();
			if (checkSum != actual)
			    throw new PgaEepromChecksumException(ChecksumType.Registers);
			// EE operate time

			checkSum = CalcCheckSum(stream, 0x10, 0x79);
			// CalcCheckSum left the stream at 0x7A, but the explicit seek keeps this independent
			// of how the loop ends.
			stream.Position = 0x7A;
			if (checkSum != reader.ReadUInt16())
				throw new PgaEepromChecksumException(ChecksumType.TempPoints);
			checkSum = CalcCheckSum(stream, AuxDataPosition, 0xA9);
			stream.Position = 0xAA;
			if (checkSum != reader.ReadUInt16())
				throw new PgaEepromChecksumException(ChecksumType.LogAndTpNum);
			// -----------
			stream.Position = 0xac;
			checkSum = 0;
			checkSum += reader.ReadUInt16(); //AC-AD
			stream.Position = 0xbc;
			checkSum += reader.ReadUInt16(); //BC-BD
			checkSum += reader.ReadUInt16(); //BE-BF
			checkSum += reader.ReadUInt16(); //c0-c1
			checkSum += reader.ReadUInt16(); //c2-c3
			checkSum += reader.ReadUInt16(); //c4-c5
			checkSum += reader.ReadUInt16(); //c6-c7
			checkSum += reader.ReadUInt16(); //c8-c9
			checkSum += reader.ReadUInt16(); //ca-cb
			stream.Position = 0xd8;
			checkSum += reader.ReadUInt16(); //d8-d9
			checkSum += reader.ReadUInt16(); //da-db
			checkSum += reader.ReadUInt16(); //dc-dd
			checkSum += reader.ReadUInt16(); //de-df
			checkSum += reader.ReadUInt16(); //e0-e1
			checkSum += reader.ReadUInt16(); //e2-e3
			checkSum += reader.ReadUInt16(); //e4-e5
			checkSum = (ushort)(0xffff - checkSum);
			// The preceding reads leave the stream at 0xE6, where the stored fourth sum is.
			if (checkSum != reader.ReadUInt16())
				throw new PgaEepromChecksumException(ChecksumType.UserData);
		}

        /// <summary>
        /// Пользуйтесь статическим методом для разбора данных с датчика!
        /// </summary>
        public Stream getBinaryData() // why not - in/out param  Stream - don`t have to make a copies
		{
			// Builds a fresh MemoryStream image from the fields, skipping each checksum slot with
			// Position += 2; SetCheckSums fills those slots at the end. When a later write lands
			// beyond a skipped gap, the MemoryStream fills the gap with zeros.
			var writer = new BinaryWriter(new MemoryStream()) { BaseStream = { Position = 0 } };

			writer.Write(FirstRegisters[0]);
			writer.Write(FirstRegisters[1]);
			writer.Write(FirstRegisters[2]);

			writer.Write(Reg3.GetRegister());
			writer.Write(Reg4.GetRegister());
			writer.Write(Reg5.GetRegister());
			writer.Write(Reg6.GetRegister());
			writer.BaseStream.Position += 2; //Контрольная сумма после регистров
			// The array must still have the length fixed at construction, so an array of another
			// size assigned through IMemory is rejected here.
			if (TempPoints.Length != TempPointsCount)
				throw new PGAException("Неверное кол-во температурных точек");
			for (int i = 0; i < TempPoints.Length; i++)
			{
				writer.Write(TempPoints[i].Index);
				writer.Write(TempPoints[i].ZeroAdjustmentDAC);
				writer.Write(TempPoints[i].GainAdjustmentDAC);
			}
			// The 32-bit 0x7FFF follows the points; with 17 points it ends exactly at 0x7A. With 9
			// points it ends at 0x4A, the two skipped bytes stay zero, and 0xFF fills the rest up
			// to 0x80. That fill includes the 0x7A slot, which SetCheckSums then overwrites.
			writer.Write((uint)0x7FFF); //Ничего
			writer.BaseStream.Position += 2; //Контрольная сумма после точек
			
			
			while (writer.BaseStream.Position < AuxDataPosition) 
				writer.BaseStream.WriteByte(0xff);
			
			// Block 3 begins at 0x80 with TpNumber and SerialNumber as 32-bit values, then the
			// calibration word. That word is 0 when PredvCalibr is true and 0xFFFF when false,
			// mirroring ParseTo's test for 0.
			writer.Write(TpNumber);
			writer.Write(SerialNumber);
			writer.Write(!PredvCalibr ? (ushort)0xffff : (ushort)0);
			// Each log entry takes 8 bytes: three words, then SetNull and SetRange as single bytes
			// of 0xFF or 0. Only four entries end block 3 at 0xAA (0x8A + 32), which the 0xD8
			// guard below depends on.
			if (Log.Length != LogCount)
				throw new PGAException("Неверная длинна лога");
			for (int i = 0; i < Log.Length; i++)
			{
				writer.Write(Log[i].Index);
				writer.Write(Log[i].ZeroAdjustmentDAC);
				writer.Write(Log[i].GainAdjustmentDAC);
				writer.Write(Log[i].SetNull ? (byte)0xff : (byte)0);
				writer.Write(Log[i].SetRange ? (byte)0xff : (byte)0);
			}
			writer.BaseStream.Position += 2; //Контрольная сумма после лога и точек
			// ConfigVersion and DeviceType are single bytes at 0xAC and 0xAD. ParseTo reads them
			// back as one word for the fourth sum.
			writer.Write(ConfigVersion);
			writer.Write((byte)DeviceType);
			var configtype = (ushort)0;
			if (IsR0enabled) configtype |= 0x01;
			if (IsRD2enabled) configtype |= 0x02;
			// Every bit above 0 and 1 is forced to one, so the word written is one of 0xFFFC to
			// 0xFFFF.
			configtype |= 0xFFFC;
			writer.Write(configtype);
			// Ten 4-byte BCD values fill 0xB0–0xD7.
			writer.Write(DecimalToBCD(R0));
			writer.Write(DecimalToBCD(RD1));
			writer.Write(DecimalToBCD(RD2));
			writer.Write(DecimalToBCD(VRef));
			writer.Write(DecimalToBCD(Kexc));
			writer.Write(DecimalToBCD(RT));
			writer.Write(DecimalToBCD(Nelin));
			writer.Write(DecimalToBCD(R6));
			writer.Write(DecimalToBCD(R8));
			writer.Write(DecimalToBCD(R9));
			// These are layout guards: Kkvz must start at 0xD8 (216) and the date must end at 230
			// (0xE6). Any change in field sizes or counts before them trips one of these
			// exceptions.
			if (writer.BaseStream.Position != 0xD8)
				throw new ApplicationException("Значение Kkvz должно быть записано по адресу 216, а записывается по: " + writer.BaseStream.Position);
			writer.Write(Kkvz);
			writer.Write(firstkVz);
			writer.Write(zeroCount);
			writer.Write(date);
			if (writer.BaseStream.Position != 230)
				throw new ApplicationException("Окончание потока записи должно быть по адресу 230, а оно на: " + writer.BaseStream.Position);
			// SetCheckSums leaves the position at 0xE8 after the fourth sum. The returned stream
			// is 232 bytes long and is not rewound.
			SetCheckSums(writer.BaseStream);
			return writer.BaseStream;
		}

        /// <summary>
        /// Copies the input into a fixed-size MemoryStream, overwrites its first three words with
        /// FirstRegisters, and validates it with CheckValid. Returns the copy when every sum
        /// matches, or null when CheckValid throws. The first block's sum covers those overwritten
        /// words, so an image that held other values there fails that sum. The input's position
        /// moves but its bytes are left alone.
        /// </summary>
        public static Stream Restore(Stream binaryData)
		{
			var persistedData = new byte[binaryData.Length];
			binaryData.Position = 0;
			binaryData.Read(persistedData, 0, persistedData.Length);
			BinaryWriter writer = new BinaryWriter(new MemoryStream(persistedData));
			// The stream's array is the copy, so these writes change only the copy.
			foreach (var b in FirstRegisters)
				writer.Write(b);
			try
			{
				CheckValid(writer.BaseStream);
				return writer.BaseStream;
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Pushes all six registers to the chip in order 1–6, with Reg1 and Reg2 sent as their
		/// ZeroDAC and GainDAC values. Neither the fields nor originalStream are changed.
		/// </summary>
		public void WriteInternalRegs()
		{
            pgaReader.WriteToPGARegister(Reg1.ZeroDAC, 0x01);
            pgaReader.WriteToPGARegister(Reg2.GainDAC, 0x02);
            pgaReader.WriteToPGARegister(Reg3.GetRegister(), 0x03);
            pgaReader.WriteToPGARegister(Reg4.GetRegister(), 0x04);
            pgaReader.WriteToPGARegister(Reg5.GetRegister(), 0x05);
			pgaReader.WriteToPGARegister(Reg6.GetRegister(), 0x06);
		}

        /// <summary>
        /// Writes one register chosen by number: 1 to 6 select Reg1–Reg6, 7 is accepted and does
        /// nothing, and any other number throws.
        /// </summary>
        public void WriteInternalReg(int n)
        {
            if (n > 0 && n <= 6)
            {
                switch (n)
                {
                    case 1:
                        pgaReader.WriteToPGARegister(Reg1.ZeroDAC, 0x01);
                        break;
                    case 2:
                        pgaReader.WriteToPGARegister(Reg2.GainDAC, 0x02);
                        break;
                    case 3:
                        pgaReader.WriteToPGARegister(Reg3.GetRegister(), 0x03);
                        break;
                    case 4:
                        pgaReader.WriteToPGARegister(Reg4.GetRegister(), 0x04);
                        break;
                    case 5:
                        pgaReader.WriteToPGARegister(Reg5.GetRegister(), 0x05);
                        break;
                    case 6:
                        pgaReader.WriteToPGARegister(Reg6.GetRegister(), 0x06);
                        break;
                    default:
                        break;

                }

            }
            else if (n != 7)
                throw new Exception("Регистра " + n + " не существует");
        }

        /// <summary>
        /// Uses the parameterless constructor, so it always builds a 17-point instance; the given
        /// stream becomes that instance's baseline.
        /// </summary>
        public static EepromData Parse(Stream binaryData)
        {
            EepromData result = new EepromData();
            result.ParseThis(binaryData);
            return result;
        }
        
        /// <summary>
        /// Records the stream as the baseline before parsing. The same object, not a copy, is what
        /// WriteAllChanges later compares against.
        /// </summary>
        public void ParseThis(Stream binaryData)
            {
            originalStream = binaryData;
            ParseTo(binaryData, this);
        }

        /// <summary>
        /// Reads EepromDataLength bytes through pgaReader. The assignment to originalStream is
        /// repeated inside ParseThis, so the result matches ReadAll.
        /// </summary>
        public void Parse()
        {
            var data = pgaReader.ReadAllEeprom(EepromDataLength);
            originalStream = data;
            ParseThis(data);
        }

        /// <summary>
        /// With no baseline, the next WriteAllChanges writes the whole image and skips the
        /// read-back check.
        /// </summary>
        public void resetStream()
        {
            originalStream = null;
        }

        /// <summary>
        /// Builds the image and writes it. Without a baseline the whole image goes out and its
        /// length is returned. With one, a differing 4-byte value at 0x80 forces a full write;
        /// otherwise only the differences over the image length are written, and the count
        /// WriteMemoryChanges returns is the result. In both cases the zero and gain DACs are then
        /// read back. On success the new image becomes the baseline.
        /// </summary>
        public int WriteAllChanges()
        {
            Stream newData = getBinaryData();
            int result;
            
            if (originalStream == null)
            {
                reader.WriteAllMemory(newData);
                result = (int)newData.Length;
            }
            else
            {
                var newStream = new BinaryReader(newData);
                var oldStream = new BinaryReader(originalStream);

                newData.Position = AuxDataPosition;
                originalStream.Position = AuxDataPosition;

                // Compares the first four bytes of block 3, the TpNumber that getBinaryData writes
                // there.
                uint newValue = newStream.ReadUInt32();
                uint oldValue = oldStream.ReadUInt32();

                if (newValue != oldValue)
                {
                    reader.WriteAllMemory(newData);
                    result = (int)newData.Length;
                }
                else
                {
                    result = reader.WriteMemoryChanges(
                            newData,
                            originalStream,
                            0,
                            (ushort)(newData.Length));
                }

                // Waits 1.5 s before reading back, then treats both DACs reading 0x8000 as a
                // failed write.
                Thread.Sleep(1500);
                ushort zeroDAC = readZeroDAC();
                ushort gainDAC = readGainDAC();

                if (zeroDAC == 0x8000 && gainDAC == 0x8000)
                {
                    // The retry repeats the same kind of write chosen above, against the same
                    // baseline.
                    if (newValue != oldValue)
                    {
                        reader.WriteAllMemory(newData);
                        result = (int)newData.Length;
                    }
                    else
                    {
                        result = reader.WriteMemoryChanges(
                                newData,
                                originalStream,
                                0,
                                (ushort)(newData.Length));
                    }

                    Thread.Sleep(1500);
                    zeroDAC = readZeroDAC();
                    gainDAC = readGainDAC();

                    // A second failed read-back throws, so the baseline below is not replaced.
                    if (zeroDAC == 0x8000 && gainDAC == 0x8000)
                        throw new Exception("данные записались с ошибкой");
                }
            }

            // The baseline is replaced only when no exception was thrown, so a failed attempt
            // leaves the old baseline for the next call.
            originalStream = newData;
            return result;
        }

        /// <summary>
        /// Recomputes defInputMux from the current DeviceType; it is needed whenever DeviceType
        /// changes after a parse.
        /// </summary>
        public void setDefInputMux()
        {
            defInputMux = inputMuxFromDeviceType(DeviceType);
        }

        private static bool inputMuxFromDeviceType(DeviceType dt)
        {
            bool result;
            // True only for the three DepthUMKI…Eco types and the three FepUMKI types; every other
            // device type gives false.
            if ((dt == DeviceType.DepthUMKI1Eco || dt == DeviceType.DepthUMKI3Eco || dt == DeviceType.DepthUMKI2Eco)
                || dt == DeviceType.FepUMKI1 || dt == DeviceType.FepUMKI2 || dt == DeviceType.FepUMKI3)
                result = true;
            else
                result = false;
            return result;
        }

        /// <summary>
        /// Reads the image sequentially from offset 0 into result, accumulating each block's
        /// calculated sum as it goes; only block 3 is reached by a seek. The stream must hold at
        /// least 0xE8 bytes. Otherwise BinaryReader throws EndOfStreamException part-way and result
        /// is left partly filled.
        /// </summary>
        private static void ParseTo(Stream binaryData, EepromData result)
        {
            var reader = new BinaryReader(binaryData);
            binaryData.Position = 0;

            // The first three words, FirstRegisters on a valid image, are summed but not stored
            // anywhere.
            result.controlSum1calc = reader.ReadUInt16();

            result.controlSum1calc += reader.ReadUInt16();
            result.controlSum1calc += reader.ReadUInt16();

            UInt16 regvalue = reader.ReadUInt16();
            result.Reg3.SetRegister(regvalue);
            result.controlSum1calc += regvalue;

            regvalue = reader.ReadUInt16();
            result.Reg4.SetRegister(regvalue);
            result.controlSum1calc += regvalue;

            regvalue = reader.ReadUInt16();
            result.Reg5.SetRegister(regvalue);
            result.controlSum1calc += regvalue;

            regvalue = reader.ReadUInt16();
            result.Reg6.SetRegister(regvalue);
            result.controlSum1calc += regvalue;

            result.controlSum1calc = (UInt16)(0xffff - result.controlSum1calc);
            // The stored sum at 0x0E is read only after the calculated one is finalised, so it
            // never feeds its own total.
            result.controlSum1 = reader.ReadUInt16();

            result.controlSum2calc = 0;
            // The loop count comes from TempPoints.Length, 17 normally or 9 in 3D mode. A 3D
            // instance reads fewer points; the padding after them up to the fixed 0x7A of
            // checksum 2 (as in CheckValid and SetCheckSums) counts toward it too.
            for (int i = 0; i < result.TempPoints.Length; i++)
            {
                // Each point is three consecutive words: Index, zero DAC, gain DAC.
                regvalue = reader.ReadUInt16();
                result.TempPoints[i].Index = regvalue;
                result.controlSum2calc += regvalue;

                regvalue = reader.ReadUInt16();
                result.TempPoints[i].ZeroAdjustmentDAC = regvalue;
                result.controlSum2calc += regvalue;

                regvalue = reader.ReadUInt16();
                result.TempPoints[i].GainAdjustmentDAC = regvalue;
                result.controlSum2calc += regvalue;
            }

            // Both words of the 32-bit filler after the points count toward sum 2, as in
            // CalcCheckSum's contiguous span. With 17 points the loop below then has nothing left
            // to read before 0x7A.
            result.controlSum2calc += reader.ReadUInt16();
            result.controlSum2calc += reader.ReadUInt16();
            while (binaryData.Position < 0x7A)
                result.controlSum2calc += reader.ReadUInt16();

            // The stored sum 2 is at 0x7A; the seek that follows skips 0x7C–0x7F, which no sum
            // covers.
            result.controlSum2 = reader.ReadUInt16();
            result.controlSum2calc = (UInt16)(0xffff - result.controlSum2calc);

            // 128
            binaryData.Position = AuxDataPosition;

            result.controlSum3calc = 0;
            UInt16 firstBytes;
            UInt16 lastByte;

            regvalue = reader.ReadUInt16();

            result.controlSum3calc += regvalue;
            lastByte = reader.ReadUInt16();
            result.controlSum3calc += lastByte;
            // The two little-endian words are recombined as high*65536+low. For example, low
            // 0x0001 and high 0x0002 give TpNumber 0x00020001 = 131073.
            result.TpNumber = lastByte * (UInt32)(1 << 16) + regvalue;

            regvalue = reader.ReadUInt16();
            result.controlSum3calc += regvalue;
            lastByte = reader.ReadUInt16();
            result.controlSum3calc += lastByte;
            result.SerialNumber = lastByte * (UInt32)(1 << 16) + regvalue;

            regvalue = reader.ReadUInt16();
            result.controlSum3calc += regvalue;
            // Only a word of exactly 0 means the preliminary calibration is done; 0xFFFF or any
            // other value means it is not.
            result.PredvCalibr = (regvalue == 0);

            // The log length comes from the inherited array; four entries reach 0xAA, where the
            // stored sum 3 is read.
            for (int i = 0; i < result.Log.Length; i++)
            {
                regvalue = reader.ReadUInt16();
                result.controlSum3calc += regvalue;
                result.Log[i].Index = regvalue;
                regvalue = reader.ReadUInt16();
                result.controlSum3calc += regvalue;
                result.Log[i].ZeroAdjustmentDAC = regvalue;
                regvalue = reader.ReadUInt16();
                result.controlSum3calc += regvalue;
                result.Log[i].GainAdjustmentDAC = regvalue;

                regvalue = reader.ReadUInt16();
                result.controlSum3calc += regvalue;
                // The fourth word's low byte is SetNull and its high byte SetRange, matching the
                // two single bytes getBinaryData writes in that order. Any nonzero byte counts as
                // set.
                result.Log[i].SetNull = ((regvalue & 0xff) > 0);
                result.Log[i].SetRange = ((regvalue & 0xff00) > 0);
            }

            result.controlSum3 = reader.ReadUInt16();
            result.controlSum3calc = (UInt16)(0xffff - result.controlSum3calc);

            //DefineConfig
            result.controlSum4calc = 0;
            // Sum 4 starts from the ConfigVersion/DeviceType pair taken as one little-endian word
            // with DeviceType in the high byte. For example, version 3 and type 5 give 0x0503.
            result.ConfigVersion = reader.ReadByte();
            byte dev = reader.ReadByte();
            result.DeviceType = (DeviceType)dev;
            result.defInputMux = inputMuxFromDeviceType(result.DeviceType);
            result.controlSum4calc = (UInt16)(dev << 8);
            result.controlSum4calc |= result.ConfigVersion;

            // The flags word here and R0, RD1 and RD2 below are left out of sum 4, matching
            // SetCheckSums.
            regvalue = reader.ReadUInt16();
            result.IsR0enabled = ((regvalue & 1) != 0);
            result.IsRD2enabled = ((regvalue & 2) != 0);
            // R0 Decimal
            // RD1 Decimal
            // RD2 Decimal
            // VRef Decimal
            // Kexc Decimal
            // RT Decimal
            // Nelin Decimal
            // R6 Decimal
            // R8 Decimal
            // R9 Decimal


            result.R0 = BCDtoDecimal(reader.ReadUInt32());

            result.RD1 = BCDtoDecimal(reader.ReadUInt32());

            result.RD2 = BCDtoDecimal(reader.ReadUInt32());


            // VRef, Kexc, RT and Nelin are read as two words each so that both halves join sum 4.
            // Low word first, the rebuilt value equals what ReadUInt32 would return.
            regvalue = reader.ReadUInt16();
            result.controlSum4calc += regvalue;
            firstBytes = reader.ReadUInt16();
            result.controlSum4calc += firstBytes;
            result.VRef = BCDtoDecimal((UInt32)(firstBytes * (1 << 16) + regvalue));


            regvalue = reader.ReadUInt16();
            result.controlSum4calc += regvalue;
            firstBytes = reader.ReadUInt16();
            result.controlSum4calc += firstBytes;
            result.Kexc = BCDtoDecimal((UInt32)(firstBytes * (1 << 16) + regvalue));

            regvalue = reader.ReadUInt16();
            result.controlSum4calc += regvalue;
            firstBytes = reader.ReadUInt16();
            result.controlSum4calc += firstBytes;
            result.RT = BCDtoDecimal((UInt32)(firstBytes * (1 << 16) + regvalue));

            regvalue = reader.ReadUInt16();
            result.controlSum4calc += regvalue;
            firstBytes = reader.ReadUInt16();
            result.controlSum4calc += firstBytes;
            result.Nelin = BCDtoDecimal((UInt32)(firstBytes * (1 << 16) + regvalue));

            // R6, R8 and R9 are also outside sum 4.
            result.R6 = BCDtoDecimal(reader.ReadUInt32());
            result.R8 = BCDtoDecimal(reader.ReadUInt32());
            result.R9 = BCDtoDecimal(reader.ReadUInt32());

            result.Kkvz = reader.ReadUInt16();
            result.controlSum4calc += result.Kkvz;
            result.firstkVz = reader.ReadUInt16();
            result.controlSum4calc += result.firstkVz;
            result.zeroCount = reader.ReadUInt16();
            result.controlSum4calc += result.zeroCount;

            // The 64-bit date adds its four 16-bit quarters to sum 4; these are the same words
            // SetCheckSums reads at 0xDE–0xE5.
            var data = reader.ReadInt64();
            result.date = data;
            result.controlSum4calc += (UInt16)((data & 0xffff));
            result.controlSum4calc += (UInt16)((data >> 16) & 0xffff);
            result.controlSum4calc += (UInt16)((data >> 32) & 0xffff);
            result.controlSum4calc += (UInt16)((data >> 48) & 0xffff);

            // The stored sum 4 comes from 0xE6, leaving the stream at 0xE8 when parsing ends.
            result.controlSum4 = reader.ReadUInt16();
            result.controlSum4calc = (UInt16)(0xffff - result.controlSum4calc);
        }

        public void WriteAll()
        {
            // OWD is cleared in Reg4 itself before the image is built, so both the written image
            // and the in-memory register have it false.
            Reg4.OWD = false;
            Stream stream = getBinaryData();
            // Always writes the whole image from offset 0; once it has loaded, it is the baseline
            // for a later WriteAllChanges.
            reader.WriteMemory(stream, 0, (UInt16)(stream.Length));
            // The read-back check here runs once, with no retry, unlike in WriteAllChanges.
            Thread.Sleep(1500);
            ushort zeroDAC = readZeroDAC();
            ushort gainDAC = readGainDAC();

            if (zeroDAC == 0x8000 && gainDAC == 0x8000)
                throw new Exception("данные записались с ошибкой");
            originalStream = stream;
        }

        /// <summary>
        /// Every valid image starts with these three words: CheckValid demands them, Restore forces
        /// them, and getBinaryData writes them.
        /// </summary>
        public static readonly UInt16[] FirstRegisters = { 0x5449, 0x0, 0x0 };


        #region IMemory_realize
        /// <summary>
        /// The explicit IMemory members forward straight to the inherited members of the same
        /// names, so both views read and write one shared state.
        /// </summary>
        uint IMemory.TpNumber { get { return TpNumber; } set { TpNumber = value; } }
        uint IMemory.SerialNumber { get { return SerialNumber; } set { SerialNumber = value; } }
        TempPoint[] IMemory.TempPoints { get { return TempPoints; } set { TempPoints = value; } }
        DeviceType IMemory.DeviceType { get { return DeviceType; } set { DeviceType = value; } }
        bool IMemory.PredvCalibr { get { return PredvCalibr; } set { PredvCalibr = value; } }
        byte IMemory.ConfigVersion { get { return ConfigVersion; } set { ConfigVersion = value; } }
        decimal IMemory.RT { get { return RT; } set { RT = value; } }
        decimal IMemory.Nelin { get { return Nelin; } set { Nelin = value; } }
        UInt16 IMemory.zeroCount { get { return zeroCount; } set { zeroCount = value; } }
        Int64 IMemory.date { get { return date; } set { date = value; } }
        BaseSensor_ns.LogPoint[] IMemory.Log { get { return Log; } set { Log = value; } }

        UInt16 IMemory.readTIndexDAC() { return readTIndexDAC(); }
        UInt16 IMemory.readZeroDAC() { return readZeroDAC(); }
        UInt16 IMemory.readGainDAC() { return readGainDAC(); }
        Int32 IMemory.readNumTp() { return readNumTp(); }
        UInt16 IMemory.readCalibratedkVz() { return readCalibratedkVz(); }
        UInt16 IMemory.readkVz() { return readkVz(); }

        #endregion


        /// <summary>
        /// Uses the reader passed in, not this instance's pgaReader, to write one word at the given
        /// EEPROM address. The parsed fields and the baseline are not updated.
        /// </summary>
        public void WriteWord(IPgaReader reader, ushort word, ushort addres)
        {
            (reader as PgaReader).WriteToEEPROM(word, addres);
        }

        // очистка памяти
        public void ClearMemory()
        {
            // Only the device is affected. The fields and the baseline stream stay as they were,
            // so a later WriteAllChanges still diffs against the image from before the clear.
            pgaReader.WriteEepromZero();
        }
    }
}
