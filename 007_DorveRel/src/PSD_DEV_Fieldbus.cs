/*
 * Models the fieldbus part of a cold configuration: the chosen fieldbus type, a parameter channel
 * setting taken from a raw 32-bit value, and per-axis Rx and Tx sizes. The sizes are summed into
 * input and output totals. They are turned into text in bytes, 16-bit words or 32-bit dwords by
 * str_n_1632BitWords, chosen by SizeFormat and the fieldbus type. ResetOffset with EntryTextTX or
 * EntryTextRX forms a running byte-offset cursor. ResetOffset must be called for an axis before
 * that axis's entries are listed, and each entry call then advances the cursor.
 */
using System;

namespace DorveRel
{
    /// <summary>
    /// part of a coldconfiguration closely associated with pd in out configuration
    /// </summary>
    public class PSD_DEV_Fieldbus
    {
        /// <summary>
        /// The integer value of this enum is used as a byte count (APA_Bytes), and half of it as a
        /// word count (APA_Words).
        /// </summary>
        eProfiNetPKW apa;
        eMultiFieldbus multiFieldbusType;
        /// <summary>
        /// Raw value kept as given; only its top byte feeds apa.
        /// </summary>
        uint Ox2600_5; // PN_0x2600_5
        ushort Ox2605_1; // rack station

        /// <summary>
        /// Public field choosing the unit used by every size string below.
        /// </summary>
        public eShowMapping SizeFormat;
       
       
        public PSD_DEV_Fieldbus()
        {

            apa = eProfiNetPKW.ParameterChannel_not_used;
            multiFieldbusType = eMultiFieldbus.defFieldbus;
            SizeFormat = eShowMapping.show_default_format;
         
        }
        /// <summary>
        /// property that reflects the OxC240 PNO_PKW object
        /// </summary>
        public eProfiNetPKW APA
        {
            get
            {
                return apa;
            }
            set
            {
                apa = value;
            }
        }

        /// <summary>
        /// Various intrafaces
        /// PN, Eth.IP, CANopen, Ethercat
        /// </summary>
        public eMultiFieldbus MultiFieldbus
        {
            get
            {
                return multiFieldbusType;
            }
            set
            {
                multiFieldbusType = value;
            }
        }

        /// <summary>
        /// Compares the text against enum names; any unmatched string, including one that differs
        /// only in letter case, leaves defFieldbus, because the field is reset first.
        /// </summary>
        public void SetNewMultiFieldbus(string newfieldbus)
        {
            multiFieldbusType = eMultiFieldbus.defFieldbus;
            if (newfieldbus == (eMultiFieldbus.Profinet).ToString())
            {
                multiFieldbusType = eMultiFieldbus.Profinet;
            }
            else if(newfieldbus == (eMultiFieldbus.Ethernet_IP).ToString())
            {
                multiFieldbusType = eMultiFieldbus.Ethernet_IP;
            }
            else if (newfieldbus == (eMultiFieldbus.EtherCAT).ToString())
            {
                multiFieldbusType = eMultiFieldbus.EtherCAT;
            }
            else if (newfieldbus == (eMultiFieldbus.CANopen).ToString())
            {
                multiFieldbusType = eMultiFieldbus.CANopen;
            }
            
        }
        
        public uint PN_0x2600_5
        {
            get
            {
                return Ox2600_5;
            }
        }
        /// <summary>
        /// The top byte selects the channel setting: for example, 0x04000000 &gt;&gt; 24 gives 4,
        /// which is cast to eProfiNetPKW. The lower 24 bits remain only in PN_0x2600_5.
        /// </summary>
        public void Set_APA(uint x2600_5)
        {
            Ox2600_5 = x2600_5;
                       
            apa = eProfiNetPKW.ParameterChannel_not_used;
            try
            {
                int i = (int)(Ox2600_5 >> 24);

                apa = (eProfiNetPKW)i;
                
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                
            }

        }
        public uint APA_Words
        {
            get
            {
                // Integer division rounds down, so an apa value of 5 gives 2 words.
                return ((uint)apa) / 2;
            }
        }
        public uint APA_Bytes
        {
            get
            {
                return ((uint)apa);
            }
        }
        public uint A1RxWords
        {
            get;
            set;
        }
        public uint A2RxWords
        {
            get;
            set;
        }
        public uint A3RxWords
        {
            get;
            set;
        }
        public uint A1TxWords
        {
            get;
            set;
        }
        public uint A2TxWords
        {
            get;
            set;
        }
        public uint A3TxWords
        {
            get;
            set;
        }
       
        /// <summary>
        /// Only the APA term switches between bytes and words; the axis Tx counts are added as
        /// stored in both branches, and OutputSize does the same with Rx counts.
        /// </summary>
        public uint InputSize(bool useBytes)
        {
            if (useBytes)
            {
                return APA_Bytes + A1TxWords + A2TxWords + A3TxWords;
            }
            else
                return APA_Words + A1TxWords + A2TxWords + A3TxWords;
        }
        public uint OutputSize(bool useBytes)
        {
            if (useBytes)
            {
                return APA_Bytes + A1RxWords + A2RxWords + A3RxWords;
            }
            else
                return APA_Words + A1RxWords + A2RxWords + A3RxWords;
        }
        public uint TxOffset
        {
            get;
            set;
        }
        public uint RxOffset
        {
            get;
            set;
        }
        /// <summary>
        /// Both cursors start just past the parameter channel in bytes. With apa 8, APA_Words is 4,
        /// so the cursors start at 8 bytes; with A1TxWords 3, axis 2's TxOffset is 8 + 6 = 14. Any
        /// axis number other than 2 or 3 starts right after the channel.
        /// </summary>
        public void ResetOffset(int axisno)
        {
            TxOffset = APA_Words * 2;
            RxOffset = APA_Words * 2;


            if (axisno == 2)
            {
                TxOffset += A1TxWords * 2;
                RxOffset += A1RxWords * 2;
            }
            if (axisno == 3)
            {
                TxOffset += A1TxWords * 2 + A2TxWords * 2;
                RxOffset += A1RxWords * 2 + A2RxWords * 2;
            }
        }
        public string EntryTextTX(int entryno, int bytesize)
        {
            // Returns the offset before advancing it, so entries listed in order get consecutive
            // offsets: at TxOffset 14, a 4-byte entry shows 14 and the next entry shows 18.
            string s = String.Format("Entry {0} @ ByteOffset {1}", entryno, TxOffset);
            TxOffset += (uint)bytesize;
            return s;
        }
        public string EntryTextRX(int entryno, int bytesize)
        {
            string s = String.Format("Entry {0} @ ByteOffset {1}", entryno, RxOffset);
            RxOffset += (uint)bytesize;
            return s;
        }
        /// <summary>
        /// Firmware dependend, the PDO assignment is in part dependent in the multiaxis modulo combination
        /// and the number of axises 
        /// </summary>
        /// <param name="axisNo">axisnumber</param>
        /// <param name="rxpdo">rx po or standard tx pdo</param>
        /// <param name="multiAxis">combi with others or not</param>
        /// <returns>text with axis and PDO</returns>
        public string FB_SettingsInfo(int axisNo, bool rxpdo, bool multiAxis)
        {
            // A single axis uses PDO 1. With multiAxis, axes 1, 2 and 3 use 16, 32 and 48, and any
            // other axis number keeps 16.
            int PDO = 1;


            if (multiAxis)
            {
                PDO = 16;
                if (axisNo == 2) PDO = 32;
                if (axisNo == 3) PDO = 48;
            }

            if (rxpdo)
            {
                return String.Format("Axis {0}   RxPDO {1}", axisNo, PDO);
            }
            else
            {
                return String.Format("Axis {0}   TxPDO {1}", axisNo, PDO);

            }
        }
        public string FB_AnXx_SizeStr(int axisNo, bool isRxWord, bool useBytes)
        {
            // Stays 0 for an axis number outside 1 to 3, giving a zero-size string.
            uint n = 0;
            if (isRxWord)
            {
                if (axisNo == 1)
                    n = A1RxWords;
                if (axisNo == 2)
                    n = A2RxWords;
                if (axisNo == 3)
                    n = A3RxWords;
            }
            else
            {
                if (axisNo == 1)
                    n = A1TxWords;
                if (axisNo == 2)
                    n = A2TxWords;
                if (axisNo == 3)
                    n = A3TxWords;
            }
            return str_n_1632BitWords(n,useBytes);

        }
        public string FB_xxxput_SizeStr(bool output, bool useBytes)
        {
            if (output)
            {
                return str_n_1632BitWords(OutputSize(useBytes),useBytes);
            }
            else
                return str_n_1632BitWords(InputSize(useBytes),useBytes);
            
        }
        /// <summary>
        /// Booleantest whether or not a number is even
        /// </summary>
        /// <param name="Zahl"></param>
        /// <returns>true: even number; else false</returns>
        private bool IstGerade(uint Zahl)
        {
            return (Zahl % 2 == 0);
        }
        /// <summary>
        /// type of field used Profinet has largest word defnition =1
        /// </summary>
        private bool FB_TypeIsEtherXXX
        {
            // Every type other than Profinet counts as Ether here, including defFieldbus.
            get
            {
                if (multiFieldbusType == eMultiFieldbus.Profinet)
                    return false;
                else
                    return true;

            }
        }
        /// <summary>
        /// Generic size convertion function to words for profinet or ether xxx
        /// </summary>
        /// <param name="n">the number of bytes</param>
        /// <param name="useBytes">the format as forced by the menu interrupt menu viewer</param>
        /// <returns></returns>
        private string str_n_1632BitWords(uint n, bool useBytes)
        {
            // n is taken as bytes when useBytes is set, otherwise as 16-bit words and doubled. The
            // byte count is then rounded up to whole 16-bit and 32-bit units. For example, 5 words
            // give 10 bytes, 5 words and 3 dwords, while 3 bytes give 2 words and 1 dword.
            uint nBytes;
            if (useBytes)
            {
                nBytes = n;
            }
            else
            {
                nBytes = n * 2;
            }

            uint n16b;
            if (IstGerade(nBytes))
            {
                n16b = nBytes / 2;
            }
            else
            {
                n16b = (nBytes + 1) / 2;
            }
            uint n32b;
            if (IstGerade(n16b))
            {
                n32b = n16b / 2;
            }
            else
            {
                n32b = (n16b + 1) / 2;
            }


            // In the default format, Profinet shows 16-bit words and every other fieldbus shows
            // bytes.
            if (SizeFormat == eShowMapping.show_default_format)
            { // the prf default width for Byte, Ether for word profinet for 16 bit
                if (FB_TypeIsEtherXXX)
                {
                    return String.Format("{0}   bytes", nBytes);
                }
                else
                {
                    return String.Format("{0}   16 bit words", n16b);
                }
            }
            else if (SizeFormat == eShowMapping.show_8Bit_values)
            {
                return String.Format("{0}   bytes", nBytes);
            }
            else if (SizeFormat == eShowMapping.show_16Bit_word_values)
            {
                return String.Format("{0}   16 bit words", n16b);

            }
            else // eShowMapping.show_32Bit_word_values)
                return String.Format("{0}   32 bit dwords", n32b);

        }
        /// <summary>
        /// the size of APA in 16 bit format
        /// </summary>
        /// <returns></returns>
        public string FB_APA_1632BitWords()
        {
            // APA_Words is passed as a word count, so it is doubled to bytes before rounding.
            return str_n_1632BitWords(APA_Words,false);
        }
        /// <summary>
        /// Reports the larger of the axis's Rx and Tx sizes; an axis number outside 1 to 3 reports
        /// 0.
        /// </summary>
        public string FB_PD_IO_Sizestr(int axisNo, bool useBytes)
        {
            uint w = 0;
            uint b = 0;
            if (axisNo == 1)
            {
                w = A1RxWords;
                b = A1TxWords;
            }
            if (axisNo == 2)
            {
                w = A2RxWords;
                b = A2TxWords;
            }
            if (axisNo == 3)
            {
                w = A3RxWords;
                b = A3TxWords;
            }
            if (b > w)
                return str_n_1632BitWords(b,useBytes);
            else
                return str_n_1632BitWords(w,useBytes);

        }
        /// <summary>
        /// part of the cold configuration
        /// </summary>
        public ushort FBI_Ethernet_Control
        {
            get
            {
                // Raw value stored and returned unchanged, with no conversion.
                return Ox2605_1;
            }
            set
            {
                Ox2605_1 = value;
            }
        }
    }
}
