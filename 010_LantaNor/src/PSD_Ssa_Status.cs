using System;

namespace LantaNor
{
    /// <summary>
    /// State of one frequency response measurement, shared by the optimization view and the
    /// online loop. Status, State and Progress are the drive's object 0x24A1.1-3.
    /// </summary>
    public class PSD_Ssa_Status
    {
        public eSsaActionState ActionState { get; set; } = eSsaActionState.Off;
        public int ValueArrPtr { get; set; } = 0;

        public uint Status { get; set; }
        public uint State { get; set; }
        public uint Progress { get; set; }
        public bool StatusValuesAreValid { get; set; }

        // Status bits as the scope status has them: bit 0 running, bit 2 new values
        public bool IsRunning { get { return (Status & 0x0001) == 0x0001; } }
        public bool HasNewData { get { return (Status & 0x0004) == 0x0004; } }
        public bool IsStopOrRaus { get { return !IsRunning; } }

        public string CH1_Object { get; set; } = "";
        public string CH1_DataType { get; set; } = "";
        public string CH2_Object { get; set; } = "";
        public string CH2_DataType { get; set; } = "";
    }

    /// <summary>
    /// What to measure, as sent to the drive's object 0x24A0 (subindex 2..9).
    /// </summary>
    public class PSD_Ssa_Settings
    {
        public eSystemNo SystemNo { get; set; } = eSystemNo.UserDefined;
        public string SystemNoStr { get { return SystemNo.ToString(); } }
        public int Samples { get; set; } = 1000;
        public int Amplitude { get; set; } = 10;
        public int BandWidthNo { get; set; } = 0;
        public int CouplingPoint { get; set; } = 2;
        public string InputObjAdr { get; set; } = "";
        public string OutputObjAdr { get; set; } = "";
    }
}
