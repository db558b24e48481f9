/*
 * Keeps the fieldbus setup of one axis: two 34-slot tables of PDO mapping objects (rPDO marked as
 * output, tPDO as input), the selected drive profile, the operation mode, and the owning
 * PSD_Device used for fieldbus-type checks. ResetMapping is called by the constructor and
 * allocates the tables. ACT_DeleteMapping and ACT_DeleteOperationMode clear them in place. The
 * count, bit, byte and word methods recompute sizes from the tables on every call. The validity
 * checks combine those counts with the operation mode and the fieldbus type. Operation-mode names
 * are fixed strings whose leading number SetOperationMode parses back into the mode.
 */
using System;
using DorveRel;
using System.Collections.Specialized;

namespace DorveRel
{
    public class PSD_Ax_Fieldbus
    {
        /// <summary>
        /// The count methods take slot 1 as the first entry and the first null slot after it as the
        /// end of a table.
        /// </summary>
        private PSD_FB_MappingObj[] rPDO; // Output
        private PSD_FB_MappingObj[] tPDO; // Input
        /// <summary>
        /// These counters are only stored and zeroed in this class; the count methods scan the
        /// tables and do not read them.
        /// </summary>
        private UInt32 rPDOs; // number of OutputMappingObj
        private UInt32 tPDOs; // number of InputMappingObj

        /// <summary>
        /// 0 lets DriveProfile_ choose by fieldbus, 1 forces DS402 and 2 forces PROFIdrive.
        /// </summary>
        private Int16 selDriveProfile;
        private eOperationMode operationMode;
        /// <summary>
        /// Stored by the constructor without a null check; the parameterless
        /// PDO_HasValidMappingTable reads FB_IsCANopen and FB_IsEtherCat from it.
        /// </summary>
        PSD_Device thePSDdevice;

        // Mapping
        public bool STATUS_UL_OK = false;
        public StringCollection DL_ErrorLog;
        
        // Konstruktor
        public PSD_Ax_Fieldbus(PSD_Device thePsdDevice)
        {
            this.thePSDdevice = thePsdDevice;
            this.selDriveProfile = 0;
            this.operationMode = eOperationMode.M0_NoOperationModedefined;
            // Allocates the tables, so every method that indexes rPDO or tPDO works right after
            // construction.
            this.ResetMapping();
        }

        // Reset-Methode
        public void ResetMapping()
        {
            // Both tables get 34 slots. ACT_DeleteMapping clears slots 0 to 33, and the count
            // methods scan slots 1 to 32, so slot 33 is only read by the bit totals.
            this.rPDO = new PSD_FB_MappingObj[34];
            this.tPDO = new PSD_FB_MappingObj[34];
            this.rPDOs = 0;
            this.tPDOs = 0;
        }

        // Eigenschaftsmethoden des gekapselten Felds
        // Output - 34 Elemente
        public PSD_FB_MappingObj[] R_PDO
        {
            get { return this.rPDO; }
            // Any array is accepted, but ACT_DeleteMapping indexes up to slot 33 and the count
            // methods up to slot 32, so a shorter array makes them throw IndexOutOfRangeException.
            set { this.rPDO = value; }
        }

        // Input - 34 Elemente
        public PSD_FB_MappingObj[] T_PDO
        {
            get { return this.tPDO; }
            set { this.tPDO = value; }
        }
        public eOperationMode OperationMode
        {
            get { return this.operationMode; }
            set { this.operationMode = value; }
        }

        // Eigenschaftsmethoden
        public UInt32 R_PDOs
        {
            get { return this.rPDOs; }
            set { this.rPDOs = value; }
        }

        public UInt32 T_PDOs
        {
            get { return this.tPDOs; }
            set { this.tPDOs = value; }
        }

        public Int16 SelDriveProfile
        {
            get { return this.selDriveProfile; }
            set { this.selDriveProfile = value; }
        }

        public string RPDO_GetMappingDisplayName(int n)
        {
            // n is a raw slot index, 0 to 33 for the table ResetMapping creates; an empty slot
            // gives an empty string.
            return PDO_GetMappingDisplayName(R_PDO[n]);
        }
        public string TPDO_GetMappingDisplayName(int n)
        {
            return PDO_GetMappingDisplayName(T_PDO[n]);
        }

        public string PDO_GetMappingDisplayName(PSD_FB_MappingObj o)
        {
            // Index is printed as four uppercase hex digits and SubIndex as unpadded hex, so index
            // 255, subindex 10, name "Foo" and 16 bits give "0x00FF.A  Foo  [16b]".
            if (o == null) return "";
            else return string.Format("0x{0}.{1}  {2}  [{3}b]", o.Index.ToString("X4"), o.SubIndex.ToString("X"), o.Name, o.BitSize);
        }

        public void ACT_DeleteOperationMode()
        {
            operationMode = eOperationMode.M0_NoOperationModedefined;
            // Mode and mapping are cleared together; with M0 set,
            // PDO_HasValidMappingTable(eFieldbusType) returns false for every fieldbus except
            // CANopen.
            ACT_DeleteMapping();
        }
        public void ACT_DeleteMapping()
        {
            // All slots, 0 to 33, are cleared here.
            for (int i = 0; i <= 33; i++)
            {
                rPDO[i] = null;
                tPDO[i] = null;
            }
            // The stored counters are zeroed together with the slots.
            rPDOs = 0;
            tPDOs = 0;
        }
        public int RPDO_GetCountMappingObj()
        {
            int cnt = 0;
            // Slot 0 is skipped and counting stops at the first null, so entries after a gap are
            // not counted: slots 1, 2 and 4 filled gives 2, and only slot 0 filled gives 0.
            for (int i = 1; i <= 32; i++)
            {
                if (rPDO[i] == null) break;
                cnt++;
            }
            return cnt;
        }
        public int TPDO_GetCountMappingObj()
        {
            int cnt = 0;
            // Same rule as RPDO_GetCountMappingObj, applied to tPDO.
            for (int i = 1; i <= 32; i++)
            {
                if (tPDO[i] == null) break;
                cnt++;
            }
            return cnt;
        }
        /// <summary>
        /// Checks run in order: CANopen is valid with any mode and any tables; otherwise mode M0 is
        /// invalid; EtherCAT with M129 is valid without tables; in every other case one entry in
        /// slot 1 of either table is enough.
        /// </summary>
        public bool PDO_HasValidMappingTable(eFieldbusType fieldbus)
        {
            // CANopen ohne Check
            if (fieldbus == eFieldbusType.CANopen) return true;
            
            // No Operation Mode defined?
            if (operationMode == eOperationMode.M0_NoOperationModedefined) return false;

            // EtherCAT and Settings via Master: Mapping is valid
            if (fieldbus == eFieldbusType.EtherCAT)
            {
                if (operationMode == eOperationMode.M0_NoOperationModedefined) return false;
                if (operationMode == eOperationMode.M129_Settings_via_Master) return true;
            }

            // Checke Mapping Tables
            if (RPDO_GetCountMappingObj() > 0) return true;
            if (TPDO_GetCountMappingObj() > 0) return true;
            return false;

        }

        // Checke die Mapping-Tabellen, ob sie gültige Werte enthalten
        // Bemerkung: Es muss je mind. ein Mapping-Eintrag vorhanden sein.
        public bool PDO_HasValidMappingTable()
        {
            // CANopen - ohne gültige PDO-Mappingtabelle
            if (thePSDdevice.FB_IsCANopen) return true;

            // EtherCAT and Settings via Master: Mapping is valid
            if (thePSDdevice.FB_IsEtherCat)
            {
                // The fieldbus type comes from the owning device rather than from a parameter;
                // EtherCAT with M129 is valid whatever the tables hold.
                if (operationMode == eOperationMode.M129_Settings_via_Master) return true;
            }

            // Anzahl der RPDO Mapping-Tabelleneinträge
            int countRPDO = RPDO_GetCountMappingObj();

            // Anzahl der TPDO Mapping-Tabelleneinträge
            int countTPDO = TPDO_GetCountMappingObj();

            // Unlike the overload that takes a fieldbus, both tables need an entry in slot 1 and
            // mode M0 is not checked, so M0 with both tables filled still returns true.
            if (countRPDO > 0 && countTPDO > 0) return true;
            else return false;

        }

        // Get Bitlänge
        public int RPDO_GetCountBits()
        {
            // The foreach covers all 34 slots, including 0 and 33, and skips nulls, so it also
            // adds entries the count methods ignore: slot 1 at 8 bits, slot 2 null and slot 3 at
            // 16 bits total 24.
            int bits = 0;

            // Zähle wie viele Bits an Daten
            // im RPDO SOLL eingetragen sind.

            foreach (PSD_FB_MappingObj o in rPDO)
            {
                if (o != null)
                {
                    // der Objektwert wird immer wie
                    // in "Bits" angegeben
                    bits += o.BitSize;
                }
            }

            return bits;
        }

        public int TPDO_GetCountBits()
        {
            // Same totalling over every tPDO slot.
            int bits = 0;

            // Zähle wie viele Bits an Daten
            // im TPDO SOLL eingetragen sind.

            foreach (PSD_FB_MappingObj o in tPDO)
            {
                if (o != null)
                {
                    // der Objektwert wird immer wie
                    // in "Bits" angegeben
                    bits += o.BitSize;
                }
            }

            return bits;
        }

        // Get Bytelänge
        public UInt32 RPDO_GetCountBytes()
        {
            // Integer division drops leftover bits: 20 bits gives 2 bytes.
            return (UInt32)(RPDO_GetCountBits() / 8);
        }
        public UInt32 TPDO_GetCountBytes()
        {
            return (UInt32)(TPDO_GetCountBits() / 8);
        }

        // Get Wordlänge
        public UInt32 RPDO_GetCountWords(bool usebytes)
        {
            // 8Bit = Byte ; 16Bit = Word
            
            if (usebytes)
                return RPDO_GetCountBytes();
            
            // Rounds the truncated byte count up to whole 16-bit words: 56 bits is 7 bytes and 3
            // words, and because 7 > 6 the result is 4; 64 bits is 8 bytes and exactly 4. With
            // usebytes set, the byte count is returned without rounding.
            int bits = RPDO_GetCountBits();
            int bytes = bits / 8;
            int words = bytes / 2;
        
            if (bytes > (words * 2))
                return (UInt32)(words + 1);
            else
                return (UInt32)words;
        }
        public UInt32 TPDO_GetCountWords(bool usebytes)
        {
            // With usebytes set, the unrounded byte count is returned, as in RPDO_GetCountWords.
            if (usebytes)
                return TPDO_GetCountBytes();

            int bits = TPDO_GetCountBits();
            int bytes = bits / 8;
            int words = bytes / 2;

            if (bytes > (words * 2))
                return (UInt32)(words + 1);
            else
                return (UInt32)words;
        }
        /// <summary>
        /// True for every even number, 0 included.
        /// </summary>
        private bool IstGerade(UInt32 Zahl)
        {
            // % = Modulo-Operator
            if ((Zahl % 2) == 0)
                return true;
            else
                return false;
            
        }
        public UInt32 PDO_GetCountBytes()
        {
            // resultEtherCAT holds the rPDO byte count and resultPROFINET the tPDO byte count. The
            // larger one is taken and an odd result is rounded up to even: 5 and 3 give 5, then 6;
            // 0 and 0 stay 0.
            UInt32 resultEtherCAT = RPDO_GetCountBytes();
            UInt32 resultPROFINET = TPDO_GetCountBytes();
            UInt32 selectedresult = resultPROFINET;
            if (resultEtherCAT > resultPROFINET)
                selectedresult = resultEtherCAT;

            if (!IstGerade(selectedresult))
                selectedresult += 1;

            return selectedresult;
        }
        public string DriveProfile(eFieldbusType fieldbus)
        {            
            // Profinet always reports PROFIdrive here, and otherwise only selDriveProfile 2 does.
            // With selDriveProfile 1 on Profinet this gives PROFIdrive while DriveProfile_ gives
            // DS402.
            if ((selDriveProfile == 2)||(fieldbus == eFieldbusType.Profinet)) return "PROFIdrive";
            return "DS402";
        }
        public eDriveProfile DriveProfile_(eFieldbusType fieldbus)
        {
            // An explicit selection wins, 2 checked before 1. A value of 0 or any other value
            // falls through to the fieldbus default, and a fieldbus not listed gets PROFIdrive.
            if (selDriveProfile == 2) return eDriveProfile.PROFIdrive;
            if (selDriveProfile == 1) return eDriveProfile.DS402;
            // Sonst je nach Feldbus
            if (fieldbus == eFieldbusType.EtherCAT) return eDriveProfile.DS402;
            if (fieldbus == eFieldbusType.Profinet) return eDriveProfile.PROFIdrive;
            if (fieldbus == eFieldbusType.Ethernet_IP) return eDriveProfile.DS402;
            if (fieldbus == eFieldbusType.CANopen) return eDriveProfile.DS402;
            return eDriveProfile.PROFIdrive;
        }
        public string RxPDO(int axisno, bool isPSD1M)
        {
            // Ausgangswerte - beziehen sich auf den TxPDO
            string s = "Output mapping ";
            // For PSD1M, axisno 1 and 2 each get their own PDO and any other value gets the third;
            // without PSD1M, axisno is ignored.
            if (isPSD1M)
            {
                if (axisno == 1) return s + "RxPDO16 (0x1610)";
                if (axisno == 2) return s + "RxPDO32 (0x1620)";
                return s + "RxPDO48 (0x1630)";
            }
            else
            {
                return s + "RxPDO1 (0x1600)";
            }
        }
        public string TxPDO(int axisno, bool isPSD1M)
        {
            // Eingangswerte - beziehen sich auf den RxPDO 
            string s = "Input mapping ";
            // Same axis selection as in RxPDO.
            if (isPSD1M)
            {
                if (axisno == 1) return s + "TxPDO16 (0x1A10)";
                if (axisno == 2) return s + "TxPDO32 (0x1A20)";
                return s + "TxPDO48 (0x1A30)";
            }
            else
            {
                return s + "TxPDO1 (0x1A00)";
            }
        }

        public string Get_xx_SizeStr(bool input, eFieldbusType fb)
        {
            string instance = "";
            // Only EtherCAT gets the short labels; every other fieldbus, CANopen included, gets
            // the assembly-instance labels.
            if (fb == eFieldbusType.EtherCAT)
            {
                if (input)
                {
                    instance = "Input Size";
                }
                else
                {
                    instance = "Output Size";
                }
            }
            else
            {
                if (input)
                {
                    instance = "Assembly Instance ID 100 / Input Size (T -> O)";
                }
                else
                {
                    instance = "Assembly Instance ID 101 / Output Size (O -> T)";
                }
            }

            return instance;
        }

        public bool DL_MappingError { get; set; }

        public string[] OperationModes(eFieldbusType fb)
        {
            string[] s;

            // Only EtherCAT and CANopen under DS402 offer mode 129. Each entry is a display string
            // whose leading number SetOperationMode parses.
            if ((fb == eFieldbusType.EtherCAT) || (fb == eFieldbusType.CANopen))
            {
                if (DriveProfile_(fb) == eDriveProfile.DS402)
                {
                    // Diese Modes können sich zur Runtime ändern
                    s = new string[] { DS402_OperationModeStr(129), DS402_OperationModeStr(1), DS402_OperationModeStr(3) };
                }
                else
                {
                    // PROFIdrive offers the same two modes on every fieldbus.
                    s = new string[] { PROFILE_OperationModeStr(1), PROFILE_OperationModeStr(2) };
                }
                return s;
            }
            else
            {
                if (DriveProfile_(fb) == eDriveProfile.DS402)
                {
                    s = new string[] { DS402_OperationModeStr(1), DS402_OperationModeStr(3) };
                }
                else
                {
                    s = new string[] { PROFILE_OperationModeStr(1), PROFILE_OperationModeStr(2) };
                }
                return s;
            }
        }

        public string OperationModeSTR(eFieldbusType fb)
        {
            // The stored mode is cast to int and looked up in the current profile's table; a
            // number that table lacks gets the invalid-mode text.
            if (DriveProfile_(fb) == eDriveProfile.DS402)
                return DS402_OperationModeStr((int)operationMode);
            return PROFILE_OperationModeStr((int)operationMode);
        }

        public string PROFILE_OperationModeStr(int opmode)
        {
            // Each text starts with the mode number and a space, which is the prefix
            // SetOperationMode matches.
            if (opmode == 2) return "2   Positioning mode (AC3) with submode MDI (Manual Data Input)";
            if (opmode == 1) return "1   Speed mode (AC1)";
            if (opmode == 0) return "0   No operation mode selected";
            return OP_InvalidOPmode(opmode);
        }
        public string DS402_OperationModeStr(int opmode)
        {
            if (opmode == 3) return "3    Profile velocity mode (pv)";
            if (opmode == 1) return "1    Profile position mode (pp)";
            if (opmode == 129) return "129  Settings via master";
            if (opmode == 0) return "0    No operation mode selected";
            return OP_InvalidOPmode(opmode);
        }
        private string OP_InvalidOPmode(int opmode)
        {
            // opmode 7 gives "7   Invalid operation mode !!".
            return string.Format("{0}   Invalid operation mode !!", opmode);
        }

        public int SetOperationMode(string newmode)
        {
            // Starts from M0, so a string without a known prefix leaves no mode set. The space in
            // each prefix keeps "129  ..." from matching "1 ". A null newmode throws
            // NullReferenceException.
            operationMode = eOperationMode.M0_NoOperationModedefined;
            if (newmode.StartsWith("1 ")) operationMode = eOperationMode.M1_OperationMode;
            if (newmode.StartsWith("2 ")) operationMode = eOperationMode.M2_OperationMode;
            if (newmode.StartsWith("3 ")) operationMode = eOperationMode.M3_OperationMode;
            if (newmode.StartsWith("129 ")) operationMode = eOperationMode.M129_Settings_via_Master;
                                
            // Returns the numeric value of the enum member that was set.
            return (int)operationMode;
        }

        public bool OM_MappingViaMaster
        {
            get
            {
                return (operationMode == eOperationMode.M129_Settings_via_Master);
            }
        }

        public bool OM_HasSelectedMappingMode
        {
            get
            {
                // Only M0 and M129 count as no selection; any other mode returns true.
                if (operationMode == eOperationMode.M0_NoOperationModedefined) return false;
                if (operationMode == eOperationMode.M129_Settings_via_Master) return false;
                return true;
            }
        }

        public bool OM_CHK_OperationMode()
        {
            return false;
        }

    }

}
