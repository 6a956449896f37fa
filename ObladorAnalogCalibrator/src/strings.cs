/*
 * Enum types for the calibrator: work steps, sensor kinds, temperature level (low, medium, high),
 * single versus group temperature handling, and whether an entry was added automatically, manually
 * or by edit.
 */
using System;

namespace Oblador.AnalogCalibrator
{
    public enum work
    {
        Start,
        U0,
        Um,
        CalD,
        CalDcancel,
        /// <summary>
        /// Cal0 and CalD each have a matching cancel value.
        /// </summary>
        Cal0, 
        Cal0cancel,
        Restore,
        LoadFromDb,
        PriorCalc,
        ResetZero,
        ReadAll,
        WriteAll,
        dataToZero,
        SaveInProtocol,
        nothing
    }


    public enum SensorType
    {
        Pga,
        Pga309,
        Pga900,
        PKN430fg4250

    }

    public enum stateT
    {
        Low,    // низкая
        Medium, //средняя 
        Hi      //верхняя
        
    }

    public enum stateG
    {
        Single,   // за один раз (температура одна)
        Group     // за раз (температуры групповые)
    }

    public enum whoAdd
    {
        Auto ,
        Manual ,
        Edit 
    }


}
