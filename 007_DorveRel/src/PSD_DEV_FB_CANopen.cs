/*
 * Holds a CANopen PDO mapping: four receive and four transmit PDOs with four mapping slots each,
 * per-TPDO inhibit or event-timer settings, and the bit rate. Reads and writes all of it as a
 * CANopen INI section. Slots are addressed with 1-based PDO and subindex numbers, either directly
 * or parsed from tags such as "ROBJ23". Each entry is serialized as
 * Name@Index@SubIndex@BitSize@Firmware@ChangeSet. Entries must stay packed from subindex 1,
 * because counting and byte sums stop at the first empty slot, and deleting shifts later entries
 * down to keep that. A PDO holding more than 8 bytes is flagged as invalid.
 */
using System;

namespace DorveRel
{
    public class PSD_DEV_FB_CANopen
    {
        public enum eCANopenBitRate : ushort
        {
            _20_kBit = 20,
            _50_kBit = 50,
            _100_kBit = 100,
            _125_kBit = 125,
            _250_kBit = 250,
            _500_kBit = 500,
            _800_kBit = 800,
            _1000_kBit = 1000,
        }

        private PSD_Device theDevice;

        private PSD_FB_MappingObj[,] rxPDO;     // control commands (MDMC --> PSD)
        private PSD_FB_MappingObj[,] txPDO;     // status  return    (PSD --> MDMC)
        /// <summary>
        /// Per TPDO, index 0 to 3: whether the value is an inhibit time in 0.1 ms steps rather than
        /// an event timer in ms, and that value.
        /// </summary>
        private bool[] useInhibitTime_TPDOx;
        private ushort[] valueTPDOx;
        private PSD_DEV_FB_CANopen.eCANopenBitRate bitRate;

        public PSD_FB_MappingObj[,] RxPDO { get { return rxPDO; }  set { rxPDO = value; } }

        public PSD_FB_MappingObj[,] TxPDO { get { return txPDO; } set { txPDO = value; } }

        public bool[] UseInhibitTime_TPDOx { get { return useInhibitTime_TPDOx; } set { useInhibitTime_TPDOx = value; } }

        public ushort[] ValueTPDOx { get { return valueTPDOx; } set { valueTPDOx = value; } }

        public string CANopen {get {return "CANopen"; }}

        public string CANopenStr(int id)
        {
            if (id == 1)
                return "CANopen Mapping";
            return CANopen;
        }

        public string Tag { get; set; }

        public UInt16 BitRate
        {
            get { return (UInt16)bitRate; }
            // Any number that is not one of the enum members, such as 300, falls back to 1000
            // kBit, while 125 is kept as it is.
            set
            {
                try
                {
                    bitRate = (eCANopenBitRate)value;
                    ushort n = (ushort)bitRate;
                    if (n < 20 || n != value || !Enum.IsDefined(typeof(eCANopenBitRate), bitRate))
                    {
                        bitRate = eCANopenBitRate._1000_kBit;
                    }
                }
                catch
                {
                    bitRate = eCANopenBitRate._1000_kBit;
                }
            }
        }

        public eCANopenBitRate eBitRate
        {
            get { return bitRate; }
            set { bitRate = value; }
        }

        public PSD_DEV_FB_CANopen(PSD_Device thedevice)
        {
            theDevice = thedevice;
            ACT_CreateNewEmptyMapping();
        }

        /// <summary>
        /// MemberwiseClone copies only references, so the copy shares the PDO and timer arrays with
        /// this instance, and a slot change on one shows on the other.
        /// </summary>
        public PSD_DEV_FB_CANopen SwallowCopy()
        {
            return (PSD_DEV_FB_CANopen)MemberwiseClone();
        }

        /// <summary>
        /// Reads the PDO number from character 4 and the subindex from character 5 of a tag. For
        /// example, "TOBJ23" gives 2 with xpar set and 3 without, and a non-digit gives -1. The tag
        /// needs at least six characters.
        /// </summary>
        private int Calc_(bool xpar, string args)
        {
            int n = -1;
            if (string.IsNullOrEmpty(args))
                return -1;
            if (xpar)
            {
                if (!Int32.TryParse(args[4].ToString(), out n))
                    return -1;
            }
            else
            {
                if (!Int32.TryParse(args[5].ToString(), out n))
                    return -1;
            }

            return n;
        }

        /// <summary>
        /// Takes 1-based numbers in the range 1 to 4; zero or less gives null.
        /// </summary>
        public PSD_FB_MappingObj Get_RTxPDOn_si(bool rx, int n, int si)
        {
            n--;
            if (n < 0)
                return null;
            si--;
            if (si < 0)
                return null;
            if (rx)
                return rxPDO[n, si];
            return txPDO[n, si];
        }

        public void Set_XxPDOn_si(bool rx, string args, PSD_FB_MappingObj o)
        {
            Set_XxPDOn_si(rx, Calc_(true, args), Calc_(false, args), o);
        }

        private void DEBUG_Set(bool rx, int n, int si, PSD_FB_MappingObj o)
        {

            string tmp = "SET ";
            if (rx)
                tmp = tmp + "RX ";
            else
                tmp = tmp + "TX ";
            tmp = string.Format("{0}[{1},{2}]", tmp, n, si);
            if (o == null)
            {
                tmp = string.Format("{0} = null", tmp);
            }
            else
            {
                tmp = string.Format("{0} = 0x{1}.{2} {3}", tmp, o.Index.ToString("X4"), o.SubIndex, o.Name);
            }
            System.Diagnostics.Debug.WriteLine(tmp);

        }
        
        /// <summary>
        /// Logs the assignment, then stores o at the zero-based position; o may be null to clear a
        /// slot. Numbers below 1 are ignored.
        /// </summary>
        public void Set_XxPDOn_si(bool rx, int n, int si, PSD_FB_MappingObj o)
        {
            DEBUG_Set(rx, n, si, o);
            n--;
            if (n < 0)
                return;
            si--;
            if (si < 0)
            {
                return;
            }
            if (rx)
            {
                rxPDO[n, si] = o;
            }
            else
            {
                txPDO[n, si] = o;
            }
        }

        /// <summary>
        /// Tags starting with ROBJ delete from a receive PDO and TOBJ from a transmit PDO. Anything
        /// else returns false without changes.
        /// </summary>
        public Boolean DELETE_XxPDO(string args)
        {
            if (string.IsNullOrEmpty(args))
                return false;
            if (args.StartsWith("ROBJ"))
            {
                DELETE_XxPDO(true,args);
                return true;
            }
            if (args.StartsWith("TOBJ"))
            {
                DELETE_XxPDO(false, args);
                return true;
            }
            return false;
        }

        public void DELETE_XxPDO(bool rx, string args)
        {
            DELETE_XxPDO(rx, Calc_(true, args), Calc_(false, args));
        }

        /// <summary>
        /// Ignores PDO or subindex numbers outside 1 to 4.
        /// </summary>
        public void DELETE_XxPDO(bool rx, int n, int si)
        {
            n--;
            if (!ArrayCheck(n))
                return;
            si--;
            if (!ArrayCheck(si))
                return;
            PSD_FB_MappingObj[,] tmpPDOx;
            if (rx)
            {
                tmpPDOx = rxPDO;
            }
            else
            {
                tmpPDOx = txPDO;
            }

            // move back by one
            for (int i = si; i <= 2; i++)
            {
                // Deleting subindex 2 from A, B, C, D leaves A, C, D and an empty last slot, so
                // the entries stay packed from subindex 1.
                tmpPDOx[n, i] = tmpPDOx[n, i + 1];
            }
            tmpPDOx[n, 3] = null;
        }

        private Boolean ArrayCheck(int x)
        {
            if (x < 0)
                return false;
            if (x > 3)
                return false;
            return true;
        }

        /// <summary>
        /// n is 1-based; values above 4 give false.
        /// </summary>
        public Boolean UseInhibit_TxPDOn(int n)
        {
            n -= 1;
            if (n > 3)
                return false;
            return useInhibitTime_TPDOx[n];
        }

        public UInt16 GetValue_TxPDO_Time(int n)
        {
            n -= 1;
            if (n < 0)
                return 0;
            if (n > 3)
                return 0;
            return valueTPDOx[n];
        }

        public void SetValue_TxPDO_Time(int n, UInt16 value)
        {
            n -= 1;
            if (n < 0)
                return;
            if (n > 3)
                return;
            valueTPDOx[n] = value;
        }

        public void USE_Inhibit_TxPDO(int n, bool value)
        {
            n -= 1;
            if (n > 3)
                return;
            useInhibitTime_TPDOx[n] = value;
        }

        public string Get_UseInhibit_TxPDOn(int n)
        {
            if (UseInhibit_TxPDOn(n))
                return "1";
            return "0";
        }

        /// <summary>
        /// Counts filled slots from subindex 1 and stops at the first empty one, so an entry after
        /// a gap is not counted.
        /// </summary>
        public int Get_used_PDOs(Boolean rx, int n)
        {
            int used = 0;
            for (int i = 1; i <= 4; i++)
            {
                PSD_FB_MappingObj o = Get_RTxPDOn_si(rx, n, i);
                if (o != null)
                {
                    used++;
                }
                else
                {
                    break;
                }
            }
            return used;
        }

        public int Get_used_Bytes_PDOs(Boolean rx, int n)
        {
            int used = 0;
            for (int i = 1; i <= 4; i++)
            {
                PSD_FB_MappingObj o = Get_RTxPDOn_si(rx, n, i);
                if (o != null)
                {
                    used += o.BitSize;
                }
                else
                {
                    break;
                }
            }
            // Sums BitSize over the same packed slots and divides by 8 with truncation, so 32 + 16
            // + 8 bits give 7 bytes.
            return used/8;
        }

        public int Get_used_Bytes_PDOs(bool rx)
        {
            int used = 0;
            for (int n = 1; n <= 4; n++)
            {
                used += Get_used_Bytes_PDOs(rx, n);
            }
            return used;
        }

        /// <summary>
        /// True when any receive PDO maps more than the 8 data bytes of a CAN frame.
        /// </summary>
        public bool ERR_Invalid_RPDO_Mapping
        {
            get
            {
                for (int i = 1; i <= 4; i++)
                {
                    if (Get_used_Bytes_PDOs(true,i) > 8)
                        return true;
                }
                return false;
            }
        }

        public bool ERR_Invalid_TPDO_Mapping
        {
            get
            {
                for (int i = 1; i <= 4; i++)
                {
                    if (Get_used_Bytes_PDOs(false,i) > 8)
                        return true;
                }
                return false;
            }
        }

        #region PDO_

        public string PDO_GetMappingDisplayName(PSD_FB_MappingObj o)
        {
            if (o == null)
                return "";
            return string.Format("0x{0}.{1}  {2}  [{3}b]",o.Index.ToString("X4"), o.SubIndex.ToString("X"), o.Name, o.BitSize );
        }

        public string PDO_BuildObjIdxSidx(bool rx, int n, int si)
        {
            // Mapping parameters start at 0x1600 for receive and 0x1A00 for transmit PDOs, one per
            // PDO number. For example, receive PDO 2, subindex 3 gives "0x1601.3".
            int i = rx ? 0x1600 : 0x1A00;
            i += (n-1);
            return string.Format("0x{0}.{1}", i.ToString("X4"), si);
        }
        #endregion

        /// <summary>
        /// Editable tags start with R or T followed by ADD or OBJ, such as "RADD" or "TOBJ23". The
        /// tag needs at least four characters.
        /// </summary>
        public Boolean TAGID_IsEditable(string tagid)
        {
            if (string.IsNullOrEmpty(tagid))
                return false;
            char c2 = tagid[0];
            if (c2 != 'R' && c2 != 'T')
                return false;
            string s2 = tagid.Substring(1, 3);
            if (s2 != "ADD" && s2 != "OBJ")
                return false;
            return true;
        }

        public Boolean TAGID_IsRxCmd(string tagid)
        {
            if (string.IsNullOrEmpty(tagid))
                return false;
            char c2 = tagid[0];
            return (c2=='R');
        }

        public Boolean TAGID_IsTxCmd(string tagid)
        {
            if (string.IsNullOrEmpty(tagid))
                return false;
            char c2 = tagid[0];
            return (c2 == 'T');
        }

        public Boolean TAGID_IsEditableTx(string tagid)
        {
            if (!TAGID_IsTxCmd(tagid))
                return false;
            return TAGID_IsEditable(tagid);
        }

        public Boolean TAGID_IsTimex(string tagid)
        {
            if (string.IsNullOrEmpty(tagid))
                return false;
            return tagid.StartsWith("TIME");
        }

        public Boolean TAGID_IsEditableRx(string tagid)
        {
            if (!TAGID_IsRxCmd(tagid))
                return false;
            return TAGID_IsEditable(tagid);
        }

        #region import export

        public Boolean Import_Config(string filepath)
        {
            PSD_inifile ini = new PSD_inifile(filepath);
            return Import_Config(ini);
        }

        /// <summary>
        /// Every one of the 32 slot keys is read. A missing entry, or one with fewer than six
        /// fields, clears that slot, so the file replaces the whole mapping rather than merging.
        /// Always returns true.
        /// </summary>
        public Boolean Import_Config(PSD_inifile ini)
        {
            // read ini file for RxPDO1_n
            for (int RPDO_n = 1; RPDO_n <= 4; RPDO_n++)
            {
                FB_RD_RxPDO(ini, RPDO_n, 1);
                FB_RD_RxPDO(ini, RPDO_n, 2);
                FB_RD_RxPDO(ini, RPDO_n, 3);
                FB_RD_RxPDO(ini, RPDO_n, 4);
            }
            // read ini file for TxPDO1_n
            for (int TPDO_n = 1; TPDO_n <= 4; TPDO_n++)
            {
                FB_RD_TxPDO(ini, TPDO_n, 1);
                FB_RD_TxPDO(ini, TPDO_n, 2);
                FB_RD_TxPDO(ini, TPDO_n, 3);
                FB_RD_TxPDO(ini, TPDO_n, 4);
                FB_RD_TxTime(ini, TPDO_n);
                
            }

            // The BitRate setter replaces an unsupported value with 1000 kBit.
            BitRate = (UInt16)ini.INI_RdInt(CANopen, "BitRate", 1000);

            return true;
        }

        public Boolean Export_Config(string filepath, PSD_CFG_WizMetaData md)
        {
            PSD_inifile ini = new PSD_inifile(filepath);
            if (md != null)
            {
                // Meta information is written under the "CANopen Mapping" name before the mapping
                // itself.
                md.Core.PSD_WR_MetaInfo(ini, CANopenStr(1));
            }
            return Export_Config(ini);
        }

        public bool Export_Config(PSD_inifile ini)
        {
            // save to ini file for RxPDO1_n
            for (int RPDO_n = 1; RPDO_n <= 4; RPDO_n++)
            {
                FB_WR_RxPDO(ini, RPDO_n, 1);
                FB_WR_RxPDO(ini, RPDO_n, 2);
                FB_WR_RxPDO(ini, RPDO_n, 3);
                FB_WR_RxPDO(ini, RPDO_n, 4);
            }
            // save to ini file for TxPDO1_n
            for (int TPDO_n = 1; TPDO_n <= 4; TPDO_n++)
            {
                FB_WR_TxPDO(ini, TPDO_n, 1);
                FB_WR_TxPDO(ini, TPDO_n, 2);
                FB_WR_TxPDO(ini, TPDO_n, 3);
                FB_WR_TxPDO(ini, TPDO_n, 4);
                FB_WR_TxTime(ini, TPDO_n);
            }
            ini.INI_WrInt(CANopen, "BitRate", (int)BitRate);
            return true;
        }

        /// <summary>
        /// Needs six @-separated fields. Fewer, as with the empty string read for a missing key,
        /// give null.
        /// </summary>
        private PSD_FB_MappingObj PSD_CreateMappingObj(string cnt)
        {
            string[] args = cnt.Split('@');
            if (args.Length < 6) return null;
            string Name = args[0];
            string s2 = args[1];
            // The index is stored as four hex digits without a prefix, so the 0X prefix is added
            // back before Str2Int.
            if (!s2.StartsWith("0X"))
            {
                s2 = "0X" + s2;
            }
            int Objidx = PSD_core.Str2Int(s2);
            int Subidx = PSD_core.Str2Int(args[2]);
            byte [] bsize = { (byte)PSD_core.Str2Int(args[3]), 0x00};
            UInt32 Firmware = (UInt32)PSD_core.Str2Int(args[4]);
            UInt32 FwChangeSet = (UInt32)PSD_core.Str2Int(args[5]);
            PSD_FB_MappingObj rx = new PSD_FB_MappingObj(Objidx, Subidx, Name, bsize[0], Firmware, FwChangeSet);
            return rx;
        }

        public string PSD_Get_Fieldbus_xPDO(PSD_FB_MappingObj o)
        {
            if (o == null) return "";
            // The index goes out as four hex digits without a prefix, which PSD_CreateMappingObj
            // restores when reading.
            return string.Format("{0}@{1}@{2}@{3}@{4}@{5}", o.Name, o.Index.ToString("X4"), o.SubIndex, o.BitSize, o.Fwversion, o.FwChangeSet);
        }

        private void FB_RD_RxPDO(PSD_inifile ini, int n, int si)
        {
            string cnt = ini.INI_RdStr(CANopen, string.Format("RxPDO{0}_{1}",n,si), "");
            Set_XxPDOn_si(true, n, si, PSD_CreateMappingObj(cnt));
        }

        private void FB_RD_TxPDO(PSD_inifile ini, int n, int si)
        {
            string cnt = ini.INI_RdStr(CANopen, string.Format("TxPDO{0}_{1}", n, si), "");
            Set_XxPDOn_si(false, n, si, PSD_CreateMappingObj(cnt));

        }

        private void FB_RD_TxTime(PSD_inifile ini, int n)
        {
            bool b = ini.INI_RdBool(CANopen, string.Format("TxPDO{0}_UseInhibit", n), false);
            USE_Inhibit_TxPDO(n, b);

            UInt16 us = (UInt16)ini.INI_RdInt(string.Format("TxPDO{0}_Value", n), 0);
            SetValue_TxPDO_Time(n, us);
        }

        private void FB_WR_RxPDO(PSD_inifile ini, int n, int si)
        {
            ini.INI_WrStr(CANopen, string.Format("RxPDO{0}_{1}", n, si), PSD_Get_Fieldbus_xPDO(Get_RTxPDOn_si(true,n,si)));
        }

        private void FB_WR_TxPDO(PSD_inifile ini, int n, int si)
        {
            ini.INI_WrStr(CANopen, string.Format("TxPDO{0}_{1}", n, si), PSD_Get_Fieldbus_xPDO(Get_RTxPDOn_si(false, n, si)));
        }

        private void FB_WR_TxTime(PSD_inifile ini, int n)
        {
            // The flag is written as the text "1" or "0".
            ini.INI_WrStr(CANopen, string.Format("TxPDO{0}_UseInhibit", n), Get_UseInhibit_TxPDOn(n));
            ini.INI_WrStr(CANopen, string.Format("TxPDO{0}_Value", n), GetValue_TxPDO_Time(n).ToString());
        }
        #endregion

        /// <summary>
        /// Text 1 names the TPDO communication object entry, 0x1800 + n − 1, with subindex 3 for an
        /// inhibit time or 5 for an event timer; TPDO 2 with inhibit gives "0x1801.3". Text 2 shows
        /// the value in 0.1 ms or ms. Other text numbers give an empty string.
        /// </summary>
        public string GUI_GetUseInhibitText(int textid, int n)
        {
            if (UseInhibit_TxPDOn(n))
            {
                if (textid == 1)
                    return string.Format(string.Format("Inhibit Time  0x180{0}.3", n - 1));
                if (textid == 2)
                    return string.Format("{0} x 0.1 ms", GetValue_TxPDO_Time(n));
            }
            else
            {
                if (textid == 1)
                    return string.Format(string.Format("Event Timer  0x180{0}.5", n - 1));
                if (textid == 2)
                    return string.Format("{0} ms", GetValue_TxPDO_Time(n));
            }
            return "";
        }

        /// <summary>
        /// Creates empty 4 × 4 slot arrays, clears the TPDO time settings, sets 1000 kBit and tags
        /// the instance "Init". The constructor calls it, and calling it later drops the whole
        /// mapping.
        /// </summary>
        public void ACT_CreateNewEmptyMapping()
        {
            rxPDO = new PSD_FB_MappingObj[4, 4];
            txPDO = new PSD_FB_MappingObj[4, 4];
            useInhibitTime_TPDOx = new bool[4];
            valueTPDOx= new UInt16[4];
            bitRate = eCANopenBitRate._1000_kBit;
            this.Tag = "Init";
        }
    }
}
