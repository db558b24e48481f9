/*
 * Holds plain data objects and one grid control. PSD_DEV_Safety keeps a device's firmware version,
 * CRCs, identity strings and upload/download dates. Before a download it asks each configured axis
 * whether download is allowed, and it shows an error for the first axis that refuses.
 * PSD_E2prom_ModulData holds a module's EEPROM strings and has a validity check. PSD_FB_MappingObj
 * packs index, subindex and bit size into one 32-bit mapping value. PSDgui_Grid sets its look and
 * keyboard behaviour when InitPropertyGrid is called.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using VisualHint.SmartPropertyGrid;



namespace DorveRel
{
    public class PSD_DEV_Safety
    {
        /// <summary>
        /// Raw 16-bit firmware version; fw1 and fw2 hold its low and high bytes and are kept in
        /// step only by the SucFirmwareVersion setter, so write the version through that property
        /// rather than this field.
        /// </summary>
        private ushort fwVersion;
        private byte fw1;
        private byte fw2;

            
        // safety flags
        private Boolean hardwareSTOModeActive;

        // CRC variables
        private UInt32 downloadCRC;
        private UInt32 uploadCRC;

        private int dataTypeVersion;

        private String machineName;


        /// <summary>
        /// Byte range limits this to 0..255 seconds.
        /// </summary>
        private Byte speedComputationTime;       // [s]

        private DateTime uploadDate;
        private DateTime downloadDate;

        /// <summary>
        /// The version is set before ResetValues, which does not touch it, so a later reset keeps
        /// the data type version.
        /// </summary>
        public PSD_DEV_Safety()
        {
            // set version 3
            dataTypeVersion = 3;
            // reset values
            ResetValues();
        }

        /// <summary>
        /// Goes through SucFirmwareVersion so fw1 and fw2 also return to 0; dates, the Suc identity
        /// strings, NodeAdress, FW_Upload bytes and UserNames keep their current values (UserNames
        /// stays null unless assigned).
        /// </summary>
        public void ResetValues()
        {
            SucFirmwareVersion = 0;

            hardwareSTOModeActive = true;
            // A non-empty default, so UL_SetMachineName will not replace the name after a reset.
            machineName = "NotSet";
            speedComputationTime = 1;              // seconds

            PAO_NameID = "";

            uploadCRC = 0;
            downloadCRC = 0;
            UploadMode = "";
            DownloadMode = "";
        }

        public Boolean HardwareSTOModeActive
        {
            get { return hardwareSTOModeActive; }
            set { hardwareSTOModeActive = value; }
        }

        public String MachineName
        {
            get { return machineName; }
            set { machineName = value; }
        }

        public int DataTypeVersion
        {
            get { return dataTypeVersion; }
            set { dataTypeVersion = value; }
        }

        public Byte SpeedComputationTime
        {
            get { return speedComputationTime; }
            set { speedComputationTime = value; }
        }

        public Byte FW_00XX
        {
            get { return fw1; }
        }
        public Byte FW_XX00
        {
            get { return fw2; }
        }

        public Byte FW_UploadByte0 { get; set; }

        public Byte FW_UploadByte1 { get; set; }


        public UInt32 DownloadCRC
        {
            get { return downloadCRC; }
            set { downloadCRC = value; }
        }

        public UInt32 UploadCRC
        {
            get { return uploadCRC; }
            set { uploadCRC = value; }
        }

        /// <summary>
        /// Example: setting 0x0203 stores fw1 = 0x03 and fw2 = 0x02, so FirmwareVersion reads
        /// "v2.3".
        /// </summary>
        public UInt16 SucFirmwareVersion
        {
            get { return fwVersion; }
            set 
            { 
                fwVersion = value;
                fw1 = (byte)(fwVersion & 0x00ff);
                fw2 = (byte)((fwVersion & 0xff00) >> 8);
            }
        }

        public String SucTypeNo { get; set; }
        public String SucPartNo { get; set; }

        public String SucSerialNo { get; set; }

        public UInt16 SucErrorCode { get; set; }
        public String SucErrortext { get; set; }

        public String PAO_NameID { get; set; }

        public Boolean SucSdCardPresent { get; set; }

        public String UploadMode { get; set; }
        public String DownloadMode { get; set; }

        public UInt16 NodeAdress { get; set; }
        public string GetNodeAdress
        {
            get
            {
                // Example: NodeAdress 26 gives "0x1A / 26"; X2 pads to at least two hex digits,
                // and values above 255 show more.
                return string.Format("0x{0} / {1}", NodeAdress.ToString("X2"), NodeAdress);
            }
        }

        public List<String> UserNames{get; set; }


        public DateTime UploadDate
        {
            get
            {
                return uploadDate;
            }
        }
        public DateTime DownloadDate
        {
            get
            {
                return downloadDate;
            }
        }

        public void SetUploadDateNow()
        {
            uploadDate = DateTime.Now;
        }

        /// <summary>
        /// upload true writes uploadDate, false writes downloadDate; DateTime.Parse uses the
        /// current culture, and on a null or unparsable string the exception only goes to debug
        /// output and the stored date stays as it was.
        /// </summary>
        public void Set__Date(bool upload, String date)
        {
            try
            {
                DateTime returnValue = DateTime.Parse(date);
                if (upload)
                {
                    uploadDate = returnValue;

                }
                else
                {
                    downloadDate = returnValue;
                }
            }
            catch(Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        public void SetDownloadDateNow()
        {
            downloadDate = DateTime.Now;
        }

        public String FirmwareVersion
        {
            get
            {
                // Major part comes from the high byte fw2, minor from the low byte fw1.
                return String.Format("v{0}.{1}", fw2, fw1);
            }
        }

        /// <summary>
        /// Only fills an empty name, with "UL" followed by the current local time in the culture's
        /// default format.
        /// </summary>
        public void UL_SetMachineName()
        {
            if (machineName != "") return;
            machineName = String.Format("UL{0}", DateTime.Now.ToString());
        }

        /// <summary>
        /// Checks axes in order 1, 2, 3 up to AxisCount and stops at the first whose
        /// Safety.DownloadAllowed(SafetyAdv) is false, showing that axis's reason and returning
        /// false. Axis 1 is checked whatever AxisCount is, and counts above 3 still check only
        /// three axes. Example: AxisCount 2 checks axes 1 and 2.
        /// </summary>
        public bool DO_PreCfgDownloadCheck(PSD_CFG_Core thePsdCfgCore)
        {
            int usedAxes = thePsdCfgCore.thePSD.Device.AxisCount;


            if (!thePsdCfgCore.thePSDAxis1.Safety.DownloadAllowed(thePsdCfgCore.thePSDAxis1.SafetyAdv))
            {
                GUI_ShowReason(1, thePsdCfgCore.thePSDAxis1.Safety.GUI_GetDownloadReasonStr);
                return false;
            }

            if (usedAxes > 1)
            {
                if (!thePsdCfgCore.thePSDAxis2.Safety.DownloadAllowed(thePsdCfgCore.thePSDAxis2.SafetyAdv))
                {
                    GUI_ShowReason(2, thePsdCfgCore.thePSDAxis2.Safety.GUI_GetDownloadReasonStr);
                    return false;
                }

                if (usedAxes > 2)
                {
                    if (!thePsdCfgCore.thePSDAxis3.Safety.DownloadAllowed(thePsdCfgCore.thePSDAxis3.SafetyAdv))
                    {
                        GUI_ShowReason(3, thePsdCfgCore.thePSDAxis3.Safety.GUI_GetDownloadReasonStr);
                        return false;
                    }
                }
            }
            return true;
        }

        private void GUI_ShowReason(int axisno, String reason)
        {
            // Example: axis 2 gives the detail text "Axis 2: " plus its reason under the fixed
            // heading.
            PSD_core.GUI_ShowError("Safety Download not possible because of", String.Format("Axis {0}: {1}", axisno, reason));
        }

    }

    /// <summary>
    /// Public fields filled by the caller; the constructor only sets the name and placeholder
    /// values.
    /// </summary>
    public class PSD_E2prom_ModulData
    {
        public String Name;

        // read data
        public String IdCode;
        public String SerialNumber;
        public String DateOfProduction;

        // write data
        public String Remark;

        public String E2Data;

        public PSD_E2prom_ModulData(String name)
        {
            Name = name;

            IdCode = "?";
            // SerialNumber "0" makes DataValid false until real data is stored.
            SerialNumber = "0";
            DateOfProduction = "20150101";

            Remark = "";
            E2Data = "";
        }

        /// <summary>
        /// Returns the four characters at index 12 when IdCode has at least 16 characters, so a
        /// 16-character IdCode yields its last four; shorter text, or a null IdCode whose exception
        /// is swallowed, yields "?".
        /// </summary>
        public String Rxxx
        {
            get 
            {
                try
                {
                    if (IdCode.Length > 15)
                    {
                        return IdCode.Substring(12, 4);
                    }
                }
                catch { }
                return "?";
            }
        }

        public Boolean DataValid
        {
            get
            {
                // Comparisons are exact: the default IdCode "?" passes this test, so a new object
                // is invalid only through its default SerialNumber.
                if (IdCode == "??")
                    return false;

                if (SerialNumber == "0")
                    return false;

                return true;
            }
        }


    }

    /// <summary>
    /// Values are fixed at construction; only ChangeParameter alters name and bit size afterwards.
    /// </summary>
    public class PSD_FB_MappingObj
    {
        private int index;
        private int subindex;
        /// <summary>
        /// Occupies the low byte of the mapping value.
        /// </summary>
        private byte bitSize;               // max. 32 bits
        private String objname;

        // Infos about minimum firmware version and changeset for use of object (maps to AppLibVersion and FbChangeSet in FB_NetxAppl.c)
        private UInt32 fwVersion;
        private UInt32 fwChangeset;

        public int Index
        {
            get 
            {
                return index;
            }
        }
        public int SubIndex
        {
            get
            {
                return subindex;
            }
        }
        public String Name
        {
            get
            {
                return objname;
            }
        }
        public UInt32 Fwversion
        {
            get { return fwVersion; }
        }
        public UInt32 FwChangeSet
        {
            get { return fwChangeset; }
        }
        public Byte BitSize
        {
            get
            {
                return bitSize;
            }
        }


        // constructor
        public PSD_FB_MappingObj(int idx, int sidx, String name, byte bitsize, UInt32 fwversion, UInt32 fwchangeset)
        {
            index = idx;
            subindex = sidx;
            objname = name;
            fwVersion = fwversion;
            fwChangeset = fwchangeset;
            bitSize = bitsize;
        }

        /// <summary>
        /// Builds placeholder objects: index 5, 6 or 7 with 8, 16 or 32 bits and subindex 0; for
        /// any other enum value the name stays null and index and bit size stay 0.
        /// </summary>
        public PSD_FB_MappingObj(eDummyObject theDummy)
        {
            fwVersion = 0;
            fwChangeset = 0;

            subindex = 0;
            // which type dummy?
            if (theDummy == eDummyObject.do8Bit)
            {
                objname = "DummyObj_8Bit";
                index = 5;
                bitSize = 8;
            }
            else if (theDummy == eDummyObject.do16Bit)
            {
                objname = "DummyObj_16Bit";
                index = 6;
                bitSize = 16;
            }
            else if (theDummy == eDummyObject.do32Bit)
            {
                objname = "DummyObj_32Bit";
                index = 7;
                bitSize = 32;
            }
        }

        public void ChangeParameter(String newname, Byte bitsize)
        {
            objname = newname;
            bitSize = bitsize;
        }

        /// <summary>
        /// Index goes to bits 16 and up, subindex to bits 8-15, bit size to bits 0-7. Example:
        /// index 0x6040, subindex 1, 16 bits gives 0x60400110; the 16-bit dummy gives 0x00060010. A
        /// subindex above 255 adds into the index bits.
        /// </summary>
        public UInt32 GetMappingValue()
        {
            return ((UInt32)((index * 65536) + (subindex * 256) + bitSize));
        }


    }


    /// <summary>
    /// Adds an opacity and a form back colour, which are only stored here, to the grid, plus a
    /// setup method.
    /// </summary>
    public class PSDgui_Grid : VisualHint.SmartPropertyGrid.PropertyGrid
    {
        private Int32 _opacity = 0;
        private ReadOnlyAttribute attrRO;                    // for para read only 
        private ReadOnlyAttribute attrRW;                    // para changeable in this mode

        private Color _backColor;

        public PSDgui_Grid()
        {
        }

        /// <summary>
        /// The grid's min/max validator keeps edited values within 0..100.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 100)]
        public Int32 Opacity
        {
            get { return this._opacity; }
            set { this._opacity = value; }
        }

        public Color FormBackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        // please note: Platform dialog uses own control - see platform.CS
        public void InitPropertyGrid(PSD_CFG_WizMetaData metadata)
        {
            // Attributes are rebuilt on every call and kept in fields for marking parameters
            // read-only or editable.
            attrRO = new ReadOnlyAttribute(true);                    // for para read only 
            attrRW = new ReadOnlyAttribute(false);                    // para changeable in this mode

            this.CommentsVisibility = true;
            this.CommentsHeight = 70;
            this.DrawingManager = DrawManagers.LightColorDrawManager;


            this.ToolbarVisibility = false;         // no !
            this.SelectedNotFocusedBackColor = Color.WhiteSmoke;
            // This assignment replaces the light colour draw manager set just above, so the Dotnet
            // manager is the one in effect.
            this.DrawingManager = DrawManagers.DotnetDrawManager;
            // Clear empties the grid so repeated setup starts without old properties before
            // RefreshProperties redraws it.
            this.Clear();

            this.TabKeyNavigationMode = TabKeyNavigationModes.Grid;

            this.RefreshProperties();

        }
    }


}
