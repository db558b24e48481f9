/*
 * Holds extended motor data: nameplate fields, per-voltage rated-value tables for a nominal and an
 * alternative operating point, and saturation settings. It also picks the reference point
 * (current, speed, torque or force) for a wrapped PSD_Ax_Motor. The RP__ properties keep no values
 * of their own: they read and write the rated fields of the motor passed to the constructor,
 * choosing rotary or linear fields by its type. When RP_Active is true, RP_Update takes the
 * motor's rated values. Otherwise RP_GetValues_NEW_ caches the device's mains voltage, picks the
 * matching or nearest voltage column from the nominal or AB tables, writes it into the motor, and
 * keeps the voltage distance in RP__DiffVoltage for RP_NeedsUserPermission to judge.
 */
using System;

namespace DorveRel
{
    public class PSD_Ax_MotorExt1 : ICloneable
    {
        /// <summary>
        /// Every RP__ property and RP_GetRatedValues go through this reference. Clone copies the
        /// reference rather than the motor, so a clone's reference-point writes land on the same
        /// motor object.
        /// </summary>
        private PSD_Ax_Motor theMotor;

        public PSD_Ax_MotorExt1(PSD_Ax_Motor parentmotor)
        {
            // The motor must be assigned before ResetValues runs. ResetValues sets defaults such
            // as LdLqRatio and clears the AB tables, but does not touch the nominal voltage tables
            // or the rated values held in the motor.
            theMotor = parentmotor;
            ResetValues();
        }

        public sbyte RP__AlphaAngle;
        public bool STATUS_UploadHasExtensionObjects;
        public DateTime UploadDate;
        public bool STATUS_DownloadsupportsExtensionObjects;
        public DateTime DownloadDate;
        public eSource FromSource;

        /// <summary>
        /// Mains voltage cached by RP_GetValues_NEW_. Until that first runs it is 0, which makes
        /// RP_NeedsUserPermission return false even when RP_Active is off.
        /// </summary>
        private int mainsVoltage;
        /// <summary>
        /// Absolute distance between the mains voltage and the table column applied, or 65535 when
        /// the search found no usable column; RP_GetValues_NEW_ also returns it.
        /// </summary>
        public int RP__DiffVoltage;
        /// <summary>
        /// Column voltage (115, 230, 400 or 480) applied by the last successful RP_CheckValues.
        /// </summary>
        public int RP__UsedVoltage;

        public void ResetValues()
        {
            // Restores defaults for the strings, source, ratio, inertia variant and saturation,
            // and switches back to the rated reference point. Nameplate numbers and the nominal
            // voltage tables keep their values.
            MotorCalibrationDate = "";
            AB_SectionUsageDescription = "";
            MotorSerial = "";
            FromSource = eSource.NotAssigned;
            RP_Active = true;
            // Goes through Set_LdLqRatio, so the default 1000 is what gets stored.
            Set_LdLqRatio(LdLqRatio_default);
            AdditiveMassInertiaVariant = eAdditiveInertiaMass.Standard;

            SaturationMinimalInductance = SaturationMinimalInductance_default;
            StartSaturation = StartSaturation_default;
            EndSaturation = EndSaturation_default;

            AB_ResetValues();
        }


        /// <summary>
        /// Decides whether RP_GetValues_NEW_ reads the nominal or the AB_ tables, and which stall
        /// current RP_Current_MAX uses.
        /// </summary>
        public eUserselection AB_UserSelection { get; set; }




        // Nameplate 
        public byte Nameplate_Version { get; set; }
        public byte Nameplate_Revision { get; set; }

        public ushort MotorSeriesTypeModel { get; set; }
        public string MotorSeriesTypeModelStr
        {
            get
            {
                // Ranges of the 16-bit code map to fixed labels. 0 gives undefined; 1–8191,
                // 8192–16383, 16384–32767 and 32768–49151 each give one family label; 49152–65533
                // give reserved; 65534 and 65535 each have their own user-defined label.
                int i = MotorSeriesTypeModel;
                if (i < 1) return "undefined";
                if (i >= 1 && i <= 8191) return "Seldelio SBC";
                if (i >= 8192 && i <= 16383) return "Seldelio Pritavex";
                if (i >= 16384 && i <= 32767) return "Seldelio EME other";
                if (i >= 32768 && i <= 49151) return "Seldelio EMN";
                if (i >= 49152 && i <= 65533) return "reserved";
                if (i == 65534) return "user rot defined";
                if (i == 65535) return "user lin defined";
                return "--";
            }
        }

        public ushort ProductionYearWeek { get; set; }
        public string ProductionYearWeekStr 
        {
            get
            {
                // Year and week are packed as decimal digits: everything above the last two digits
                // is the year past 2000, and the last two digits are the week. Any value under 100
                // gives year 2000 and is shown as N/A.
                int year = ProductionYearWeek / 100;
                int week = ProductionYearWeek - (100 * year);

                year += 2000;
                if (year < 2001)
                {
                    return "N/A";
                }
                return String.Format("{0} Week {1}", year, week);
            }
        }

        public byte ManufacturerCode { get; set; }


        public string MotorCalibrationDate { get; set; }
        public string MotorCalibrationDateStr
        {
            get
            {
                // The calibration date is held as a hex string. Its decoded bytes carry a
                // big-endian day count in bytes 0–1 and a big-endian millisecond offset in bytes
                // 2–5; with fewer than six bytes both stay 0.
                byte[] buffer = PSD_core.HexstrToByteArray(MotorCalibrationDate);
                int d = 0, ms = 0;
                if (buffer.Length > 5)
                {
                    d = buffer[0] * 256 + buffer[1];
                    ms = buffer[2] * 16777216 + buffer[3] * 65536 + buffer[4] * 256 + buffer[5];
                }
                // A day count of 0 or 1 is treated as unset, and the raw string is shown instead.
                // Bytes 00 05 00 36 EE 80 give 5 days plus 3,600,000 ms, i.e. one hour, after the
                // base date.
                if (d <= 1)
                {
                    return String.Format("N/A: {0}", MotorCalibrationDate);
                }

                DateTime dateTime = new DateTime(1984, 1, 1);
                // If an addition leaves the DateTime range, the exception is swallowed and the
                // date keeps whatever was added before the failing step, so days may be present
                // without the time.
                try
                {
                    dateTime = dateTime.AddDays(d);
                    dateTime = dateTime.AddMilliseconds(ms);
                }
                catch
                {
                }
                // Only date, hour and minute are shown; seconds and milliseconds from the offset
                // are dropped.
                return String.Format("{0} - {1}:{2}", dateTime.ToShortDateString(), dateTime.Hour.ToString("D2"), dateTime.Minute.ToString("D2"));

            }
        }

        public string MotorSerial { get; set; }

        public uint MotorServicePeriod { get; set; }
        public eWarningReaction MotorTemperaturWarning { get; set; }


        public ushort LdLqRatio { get; set; }

        /// <summary>
        /// A zero ratio is replaced with LdLqRatio_default (1000), so after this call the stored
        /// ratio is not 0.
        /// </summary>
        public void Set_LdLqRatio(ushort val)
        {
            LdLqRatio = val;
            if (LdLqRatio <= 0)
            {
                LdLqRatio = LdLqRatio_default;
            }
        }

        public ushort Get_LdLqRatio()
        {
            if (LdLqRatio < 0)
            {
                LdLqRatio = LdLqRatio_default;
            }
            return LdLqRatio;
        }

        public ushort LdLqRatio_default
        {
            get{ return 1000; }
        }

        public eAdditiveInertiaMass AdditiveMassInertiaVariant { get; set; }





        // A) one reference point is always active: 


        public bool RP_Active { get; set; }






        /// <summary>
        /// Maps straight to the motor's RatedCurrent in both directions, for rotary and linear
        /// motors alike.
        /// </summary>
        public uint RP__Current
        {
            get
            {
                return theMotor.RatedCurrent;
            }
            set
            {
                theMotor.RatedCurrent = value;
            }
        }
        public uint RP__Speed
        {
            get
            {
                // Rotary is tested first. For a motor that is neither rotary nor linear, the
                // getter returns 0 and the setter stores nothing.
                if (theMotor.MotorTypeIsRotative)
                {
                    return (uint)theMotor.RotRatedSpeed;
                }
                if (theMotor.MotorTypeIsLinear)
                {
                    return (uint)theMotor.LinRatedSpeed_AtRecV;
                }
                return 0;
            }
            set
            {
                if (theMotor.MotorTypeIsRotative)
                {
                    theMotor.RotRatedSpeed = (int)value;
                }
                if (theMotor.MotorTypeIsLinear)
                {
                    theMotor.LinRatedSpeed_AtRecV = (int)value;
                }
            }
        }

        public void RP__CheckValues()
        {
            if(RP__Current < 1)
            {
            }
            if (RP__Speed < 1)
            {
            }
            if (RP__TorqueForce < 1)
            {
            }
        }


        public uint RP__TorqueForce
        {
            get
            {
                // Returns rated torque for rotary motors, rated force for linear ones, and 0
                // otherwise.
                if (theMotor.MotorTypeIsRotative)
                {
                    return theMotor.RotRatedTorque;
                }
                if (theMotor.MotorTypeIsLinear)
                {
                    return theMotor.LinRatedForce;
                }
                return 0;
            }
            set
            {
                if (theMotor.MotorTypeIsRotative)
                {
                    // A value of 0 is not stored as is; torque is derived from EMK and the current
                    // RatedCurrent, rounded to nearest. The divisor sqrt(6)·2π·1000/180 is about
                    // 85.5, so EMK 855 with RatedCurrent 3 gives floor(3·10 + 0.5) = 30. Because
                    // the current is read here, callers setting both must set the current first.
                    if (value < 1)
                    {
                        double f = theMotor.EMK / (Math.Sqrt(6) * 2 * Math.PI * 1000 / 180);
                        value = (uint)Math.Floor(theMotor.RatedCurrent * f + 0.5);
                    }
                    
                    theMotor.RotRatedTorque = value;
                }
                if (theMotor.MotorTypeIsLinear)
                {
                    // The linear fallback multiplies by sqrt(3)/sqrt(2) ≈ 1.2247, so EMK 10 with
                    // RatedCurrent 4 gives floor(48.99 + 0.5) = 49. With RatedCurrent 0 the result
                    // is 0.
                    if (value < 1)
                    {
                        double f = theMotor.EMK * Math.Sqrt(3) / Math.Sqrt(2);
                        value = (uint)Math.Floor(theMotor.RatedCurrent * f + 0.5);
                    }
                    theMotor.LinRatedForce = value;
                }
            }
        }


        public uint BrakeHoldingTorque { get; set; }
        public uint BrakeHoldingForce { get; set; }
        public uint BrakeCurrentDemand { get; set; }
        public uint BrakeUnitInertia { get; set; }
        public uint BrakeUnitMass { get; set; }

        public uint AdditiveRotorInertia1 { get; set; }
        public uint AdditiveRotorInertia2 { get; set; }
        public uint AdditiveForcerMass1 { get; set; }
        public uint AdditiveForcerMass2 { get; set; }

        public double ControlDampingFactorEMN { get; set; }



        // B) alternative reference point is optional

        public byte AB_SectionAvailable { get; set; }
        /// <summary>
        /// True when the section byte is 0; any nonzero value counts as available.
        /// </summary>
        public bool AB_SectionIsNotAvailable
        {
            get{ return AB_SectionAvailable == 0; }
        }


        // C) field weakening


        public byte FieldWeakening_OptimalTorque { get; set; }



        // D) field peak value

        public sbyte AlphaAngleRated_115V { get; set; }
        public sbyte AlphaAngleRated_230V { get; set; }
        public sbyte AlphaAngleRated_400V { get; set; }
        public sbyte AlphaAngleRated_480V { get; set; }
        public sbyte AlphaAnglePeak { get; set; }

        // E) normal outlet table:

        public uint ROT_RatedSpeed_115V { get; set; }
        public uint LIN_RatedSpeed_115V { get; set; }
        public uint ROT_RatedTorque_115V { get; set; }
        public uint LIN_RatedForce_115V { get; set; }
        public uint ROT_RatedCurrent_115V { get; set; }
        public uint LIN_RatedCurrent_115V { get; set; }

        public uint ROT_RatedSpeed_230V { get; set; }
        public uint LIN_RatedSpeed_230V { get; set; }
        public uint ROT_RatedTorque_230V { get; set; }
        public uint LIN_RatedForce_230V { get; set; }
        public uint ROT_RatedCurrent_230V { get; set; }
        public uint LIN_RatedCurrent_230V { get; set; }

        public uint ROT_RatedSpeed_400V { get; set; }
        public uint LIN_RatedSpeed_400V { get; set; }
        public uint ROT_RatedTorque_400V { get; set; }
        public uint LIN_RatedForce_400V { get; set; }
        public uint ROT_RatedCurrent_400V { get; set; }
        public uint LIN_RatedCurrent_400V { get; set; }

        public uint ROT_RatedSpeed_480V { get; set; }
        public uint LIN_RatedSpeed_480V { get; set; }
        public uint ROT_RatedTorque_480V { get; set; }
        public uint LIN_RatedForce_480V { get; set; }
        public uint ROT_RatedCurrent_480V { get; set; }
        public uint LIN_RatedCurrent_480V { get; set; }



        /// <summary>
        /// All three saturation defaults are 100. ResetValues copies them into these properties,
        /// and AB_ResetValues copies them into the AB_ counterparts.
        /// </summary>
        public int SaturationMinimalInductance { get; set; } 
        public int SaturationMinimalInductance_default
        {
            get { return 100; }
        }

        public int StartSaturation { get; set; } 
        public int StartSaturation_default
        {
            get { return 100; }
        }

        public int EndSaturation { get; set; } 
        public int EndSaturation_default
        {
            get { return 100; }
        }




        /// <summary>
        /// Alternative operating-point data, used instead of the nominal tables when
        /// AB_UserSelection is Alternative_1. AB_StallCurrent also sets the current limit for that
        /// selection.
        /// </summary>
        public string AB_SectionUsageDescription { get; set; }
        public uint AB_StallCurrent { get; set; }
        public uint AB_PeakCurrent { get; set; }

        public uint AB_PeakCurrentTime { get; set; }
        public uint AB_ThermalTimeConstant { get; set; }

        /// <summary>
        /// Same column rule as the nominal tables. After AB_ResetValues every column here is empty,
        /// so the search finds nothing in them.
        /// </summary>
        public uint AB_ROT_RatedSpeed_115V { get; set; }
        public uint AB_LIN_RatedSpeed_115V { get; set; }
        public uint AB_ROT_RatedTorque_115V { get; set; }
        public uint AB_LIN_RatedForce_115V { get; set; }
        public uint AB_ROT_RatedCurrent_115V { get; set; }
        public uint AB_LIN_RatedCurrent_115V { get; set; }

        public uint AB_ROT_RatedSpeed_230V { get; set; }
        public uint AB_LIN_RatedSpeed_230V { get; set; }
        public uint AB_ROT_RatedTorque_230V { get; set; }
        public uint AB_LIN_RatedForce_230V { get; set; }
        public uint AB_ROT_RatedCurrent_230V { get; set; }
        public uint AB_LIN_RatedCurrent_230V { get; set; }

        public uint AB_ROT_RatedSpeed_400V { get; set; }
        public uint AB_LIN_RatedSpeed_400V { get; set; }
        public uint AB_ROT_RatedTorque_400V { get; set; }
        public uint AB_LIN_RatedForce_400V { get; set; }
        public uint AB_ROT_RatedCurrent_400V { get; set; }
        public uint AB_LIN_RatedCurrent_400V { get; set; }

        public uint AB_ROT_RatedSpeed_480V { get; set; }
        public uint AB_LIN_RatedSpeed_480V { get; set; }
        public uint AB_ROT_RatedTorque_480V { get; set; }
        public uint AB_LIN_RatedForce_480V { get; set; }
        public uint AB_ROT_RatedCurrent_480V { get; set; }
        public uint AB_LIN_RatedCurrent_480V { get; set; }
        public uint AB_SaturationMinimalInductance { get; set; }
        public uint AB_StartSaturation { get; set; }
        public uint AB_EndSaturation { get; set; }

        private bool MV024_DEV
        {
            get
            {
                return this.mainsVoltage >= 5 && this.mainsVoltage <= 24;
            }
        }
        /// <summary>
        /// The four helpers used by RP_GetValues_NEW_ test for exact columns: 110 or 115, exactly
        /// 230, 380 through 400, and exactly 480. Mains values between them, such as 240 or 440,
        /// match none and go to the nearest-column search in RP_CheckValue.
        /// </summary>
        private bool MV110_115V
        {
            get
            {
                return this.mainsVoltage == 110 || this.mainsVoltage == 115;
            }
        }
        private bool MV230_230V
        {
            get
            {
                return this.mainsVoltage == 230;
            }
        }
        private bool MV480_480V
        {
            get
            {
                return this.mainsVoltage == 480;
            }
        }
        private bool MV380_400V
        {
            get
            {
                return this.mainsVoltage >= 380 && this.mainsVoltage <= 400;
            }
        }
        private bool MV380_480V
        {
            get
            {
                return this.mainsVoltage >= 380 && this.mainsVoltage <= 480;
            }
        }
        public string AB_UserSelectionStr()
        {
            return AB_UserSelectionStr(AB_UserSelection);
        }
        /// <summary>
        /// Alternative_1 appends the usage description when one is set; enum values other than the
        /// two handled here fall back to their enum name.
        /// </summary>
        public string AB_UserSelectionStr(eUserselection v)
        {
            switch (v)
            {
                case eUserselection.Nominal_0:
                    {
                        return "0 Nominal Operation Point";
                    }
                case eUserselection.Alternative_1:
                    {
                        if (string.IsNullOrEmpty(AB_SectionUsageDescription))
                        {
                            return "1 Alternate Operation Point";
                        }

                        return string.Format("1  Alternate Operation Point:  {0}", AB_SectionUsageDescription);
                    }
            }
            return v.ToString();
        }

        /// <summary>
        /// Builds a new two-entry array on each read, nominal first, so the alternative label
        /// reflects the current AB_SectionUsageDescription.
        /// </summary>
        public string[] ReferencePoint_List
        {
            get
            {
                string[] refchoice = new string[2] {
                    AB_UserSelectionStr(eUserselection.Nominal_0),
                    AB_UserSelectionStr(eUserselection.Alternative_1) };
                return refchoice;
            }
        }
        /// <summary>
        /// Order matters: RP__TorqueForce's setter derives a missing torque or force from the
        /// current, so the current must already be written. Speed is set independently.
        /// </summary>
        public void RP_SetValues(uint newcurrentvalue, uint newspeedvalue, uint newtorquevalue)
        {
            this.RP__Current = newcurrentvalue;
            this.RP__Speed = newspeedvalue;
            this.RP__TorqueForce = newtorquevalue;
        }

        /// <summary>
        /// Returns RP__DiffVoltage: the voltage distance to the column applied, or 65535 when none
        /// was usable. For the motor's type it first tries the column matching the mains voltage
        /// exactly, from the nominal or AB tables depending on AB_UserSelection, then the
        /// nearest-column search.
        /// </summary>
        public int RP_GetValues_NEW_(PSD_Device psd)
        {
            // Saved so they can be written back if no column is usable.
            uint oldcurrentvalue = this.RP__Current;
            uint oldspeedvalue = this.RP__Speed;
            uint oldtorquevalue = this.RP__TorqueForce;

            // The MV helpers and RP_CheckValue read this field, so it must be set before any
            // voltage test runs; read before the zeroing, so a missing device leaves the values.
            // It also stays set for RP_NeedsUserPermission.
            mainsVoltage = psd.MainsVoltageINT;

            // These writes go to the motor itself. Zeroing the current before the torque makes the
            // torque setter's fallback compute 0 rather than a value from the old current.
            this.RP__Current = 0;
            this.RP__Speed = 0;
            this.RP__TorqueForce = 0;

            RP__DiffVoltage = 0;

            // The MV tests do not overlap, so at most one exact column is tried. If that column is
            // empty, the search below picks the nearest filled one.
            if (this.theMotor.MotorTypeIsLinear)
            {
                if (AB_UserSelection == eUserselection.Alternative_1)
                {
                    if (MV110_115V)
                    {
                        if (RP_CheckValues(115, AB_LIN_RatedCurrent_115V, AB_LIN_RatedSpeed_115V, AB_LIN_RatedForce_115V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (MV230_230V)
                    {
                        if (RP_CheckValues(230, AB_LIN_RatedCurrent_230V, AB_LIN_RatedSpeed_230V, AB_LIN_RatedForce_230V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (MV380_400V)
                    {
                        // Mains from 380 to 400 use the 400 column, so mains 380 returns a
                        // difference of 20.
                        if (RP_CheckValues(400, AB_LIN_RatedCurrent_400V, AB_LIN_RatedSpeed_400V, AB_LIN_RatedForce_400V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (this.MV480_480V)
                    {
                        if (this.RP_CheckValues(480, this.AB_LIN_RatedCurrent_480V, this.AB_LIN_RatedSpeed_480V, this.AB_LIN_RatedForce_480V))
                        {
                            return this.RP__DiffVoltage;
                        }
                    }
                    if (RP_CheckValue(
                        AB_LIN_RatedCurrent_115V, AB_LIN_RatedSpeed_115V, AB_LIN_RatedForce_115V,
                        AB_LIN_RatedCurrent_230V, AB_LIN_RatedSpeed_230V, AB_LIN_RatedForce_230V,
                        AB_LIN_RatedCurrent_400V, AB_LIN_RatedSpeed_400V, AB_LIN_RatedForce_400V,
                        AB_LIN_RatedCurrent_480V, AB_LIN_RatedSpeed_480V, AB_LIN_RatedForce_480V))
                    {
                        return RP__DiffVoltage;
                    }
                }
                else
                {
                    if (MV110_115V)
                    {
                        if (RP_CheckValues(115, LIN_RatedCurrent_115V, LIN_RatedSpeed_115V, LIN_RatedForce_115V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (MV230_230V)
                    {
                        if (RP_CheckValues(230, LIN_RatedCurrent_230V, LIN_RatedSpeed_230V, LIN_RatedForce_230V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (MV380_400V)
                    {
                        if (RP_CheckValues(400, LIN_RatedCurrent_400V, LIN_RatedSpeed_400V, LIN_RatedForce_400V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (MV480_480V)
                    {
                        if (RP_CheckValues(480, LIN_RatedCurrent_480V, LIN_RatedSpeed_480V, LIN_RatedForce_480V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (RP_CheckValue(
                        LIN_RatedCurrent_115V, LIN_RatedSpeed_115V, LIN_RatedForce_115V,
                        LIN_RatedCurrent_230V, LIN_RatedSpeed_230V, LIN_RatedForce_230V,
                        LIN_RatedCurrent_400V, LIN_RatedSpeed_400V, LIN_RatedForce_400V,
                        LIN_RatedCurrent_480V, LIN_RatedSpeed_480V, LIN_RatedForce_480V))
                    {
                        return RP__DiffVoltage;
                    }
                }
            }
            // Not an else: a linear motor that found no column also reaches this test.
            if (theMotor.MotorTypeIsRotative)
            {
                if (AB_UserSelection == eUserselection.Alternative_1)
                {
                    if (MV110_115V)
                    {
                        if (RP_CheckValues(115, AB_ROT_RatedCurrent_115V, AB_ROT_RatedSpeed_115V, AB_ROT_RatedTorque_115V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (MV230_230V)
                    {
                        if (RP_CheckValues(230, AB_ROT_RatedCurrent_230V, AB_ROT_RatedSpeed_230V, AB_ROT_RatedTorque_230V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (MV380_400V)
                    {
                        if (RP_CheckValues(400, AB_ROT_RatedCurrent_400V, AB_ROT_RatedSpeed_400V, AB_ROT_RatedTorque_400V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (MV480_480V)
                    {
                        if (RP_CheckValues(480, AB_ROT_RatedCurrent_480V, AB_ROT_RatedSpeed_480V, AB_ROT_RatedTorque_480V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (RP_CheckValue(
                        AB_ROT_RatedCurrent_115V, AB_ROT_RatedSpeed_115V, AB_ROT_RatedTorque_115V,
                        AB_ROT_RatedCurrent_230V, AB_ROT_RatedSpeed_230V, AB_ROT_RatedTorque_230V,
                        AB_ROT_RatedCurrent_400V, AB_ROT_RatedSpeed_400V, AB_ROT_RatedTorque_400V,
                        AB_ROT_RatedCurrent_480V, AB_ROT_RatedSpeed_480V, AB_ROT_RatedTorque_480V))
                    {
                        return RP__DiffVoltage;
                    }
                }
                else //or NORMAL OutletTable
                {
                    if (MV110_115V)
                    {
                        if (RP_CheckValues(115, ROT_RatedCurrent_115V, ROT_RatedSpeed_115V, ROT_RatedTorque_115V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (MV230_230V)
                    {
                        if (RP_CheckValues(230, ROT_RatedCurrent_230V, ROT_RatedSpeed_230V, ROT_RatedTorque_230V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (MV380_400V)
                    {
                        if (RP_CheckValues(400, ROT_RatedCurrent_400V, ROT_RatedSpeed_400V, ROT_RatedTorque_400V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (MV480_480V)
                    {
                        if (RP_CheckValues(480, ROT_RatedCurrent_480V, ROT_RatedSpeed_480V, ROT_RatedTorque_480V))
                        {
                            return RP__DiffVoltage;
                        }
                    }
                    if (RP_CheckValue(
                        ROT_RatedCurrent_115V, ROT_RatedSpeed_115V, ROT_RatedTorque_115V,
                        ROT_RatedCurrent_230V, ROT_RatedSpeed_230V, ROT_RatedTorque_230V,
                        ROT_RatedCurrent_400V, ROT_RatedSpeed_400V, ROT_RatedTorque_400V,
                        ROT_RatedCurrent_480V, ROT_RatedSpeed_480V, ROT_RatedTorque_480V))
                    {
                        return RP__DiffVoltage;
                    }
                }
            }

            // A failed search writes nothing beyond the zeros above. So when current or speed
            // still reads 0, the saved values go back into the motor; the 65535 marker is set
            // either way.
            if ((this.RP__Current == 0) || (this.RP__Speed == 0))
            {
                this.RP__Current = oldcurrentvalue;
                this.RP__Speed = oldspeedvalue;
                this.RP__TorqueForce = oldtorquevalue;
            }

            RP__DiffVoltage = 65535;
            return RP__DiffVoltage;
        }

        public bool RP_NeedsUserPermission
        {
            get
            {
                if (RP_Active)
                {
                    //is always in range
                    return false;
                }
                else
                {
                    // Mains up to 24 V never need permission. Above that, the distance must reach
                    // 27 % of the mains: at 400 V the threshold is 108, so a 230 column (distance
                    // 170) or the 65535 no-match marker needs permission, while a 400 column
                    // (distance 0) does not.
                    if (this.mainsVoltage <= 24)
                    {
                        return false;
                    }
                    // The cast truncates, so 230 V gives 62.1, used as 62.
                    int maybediff = (int)(this.mainsVoltage * 0.27);
                    return this.RP__DiffVoltage >= maybediff;
                }
            }
        }

        private int RP_CalcDiffVoltage(int voltage2)
        {
            // Stores and returns |mains − column voltage|. Mains 440 against the 400 column gives
            // 40, and against the 480 column also 40.
            this.RP__DiffVoltage = mainsVoltage - voltage2;
            if (RP__DiffVoltage < 0)
            {
                RP__DiffVoltage *= -1;
            }
            return RP__DiffVoltage;
        }
        private bool RP_CheckValues(int voltage2, uint current, uint speed, uint torque)
        {
            // A column is treated as empty when current or speed is 0; torque may be 0, since the
            // torque setter then derives it. On success the column is written into the motor at
            // once and the difference and used voltage are updated, so every successful trial
            // overwrites the one before.
            if (current == 0)
            {
                return false;
            }
            if (speed == 0)
            {
                return false;
            }
            this.RP_SetValues(current, speed, torque);
            this.RP_CalcDiffVoltage(voltage2);
            this.RP__UsedVoltage = voltage2;
            return true;
        }

        /// <summary>
        /// Nearest-column search over the twelve table values, relying on RP_CheckValues' side
        /// effects. Whichever column was last tried successfully is what the motor holds, which is
        /// why the comparing branches re-apply the earlier winner. Returns false only when no
        /// column has both nonzero current and nonzero speed.
        /// </summary>
        private bool RP_CheckValue(
            uint c_115, uint s_115, uint t_115, 
            uint c_230, uint s_230, uint t_230, 
            uint c_400, uint s_400, uint t_400, 
            uint c_480, uint s_480, uint t_480)
        {
            // Below 115 V the lowest filled column wins, trying upward; above 480 V the highest
            // filled column wins, trying downward.
            if (mainsVoltage < 115)
            {
                if (this.RP_CheckValues(115, c_115, s_115, t_115))
                {
                    return true;
                }
                if (this.RP_CheckValues(230, c_230, s_230, t_230))
                {
                    return true;
                }
                if (this.RP_CheckValues(400, c_400, s_400, t_400))
                {
                    return true;
                }
                if (this.RP_CheckValues(480, c_480, s_480, t_480))
                {
                    return true;
                }
            }
            if (this.mainsVoltage > 480)
            {
                if (this.RP_CheckValues(480, c_480, s_480, t_480))
                {
                    return true;
                }
                if (this.RP_CheckValues(400, c_400, s_400, t_400))
                {
                    return true;
                }
                if (this.RP_CheckValues(230, c_230, s_230, t_230))
                {
                    return true;
                }
                if (this.RP_CheckValues(115, c_115, s_115, t_115))
                {
                    return true;
                }
            }

            // bestdiff stays −1 until a column is found, so a later candidate with no rival is
            // accepted at once.
            int bestdiff = -1;
            uint bestcurrent = 0;
            uint bestspeed = 0;
            uint besttorque = 0;
            int bestvoltage = 0;

            // Below 230 V the 115 and 230 columns are compared. At mains 200, 115 gives 85 and 230
            // gives 30, so 230 stays applied; on a tie, or with 115 closer, 115 is written again.
            if (mainsVoltage < 230)
            {
                if (this.RP_CheckValues(115, c_115, s_115, t_115))
                {
                    bestdiff = this.RP__DiffVoltage;
                }
                if (this.RP_CheckValues(230, c_230, s_230, t_230))
                {
                    if (bestdiff < 0)
                    {
                        return true;
                    }
                    if (this.RP__DiffVoltage < bestdiff)
                    {
                        return true;
                    }
                    else
                    {
                        this.RP_CheckValues(115, c_115, s_115, t_115);
                        return true;
                    }
                }
                // Only the 115 column was found, and it is already applied.
                if (bestdiff > 0)
                {
                    return true;
                }
                if (this.RP_CheckValues(400, c_400, s_400, t_400))
                {
                    return true;
                }
                if (this.RP_CheckValues(480, c_480, s_480, t_480))
                {
                    return true;
                }
            }

            // From 230 to just under 400 V, the lower candidate is 230, or 115 when 230 is empty,
            // and it is recorded so it can be restored. At mains 300 with 230 and 400 filled, 230
            // gives 70 and 400 gives 100, so 230 is re-applied and RP__DiffVoltage ends at 70.
            if (mainsVoltage < 400)
            {
                if (this.RP_CheckValues(230, c_230, s_230, t_230))
                {
                    bestdiff = this.RP__DiffVoltage;
                    bestcurrent = c_230;
                    bestspeed = s_230;
                    besttorque = t_230;
                    bestvoltage = this.RP__UsedVoltage;
                }
                else
                    if (this.RP_CheckValues(115, c_115, s_115, t_115))
                    {
                        bestdiff = this.RP__DiffVoltage;
                        bestcurrent = c_115;
                        bestspeed = s_115;
                        besttorque = t_115;
                        bestvoltage = this.RP__UsedVoltage;
                    }
                if (this.RP_CheckValues(400, c_400, s_400, t_400))
                {
                    if (bestdiff < 0)
                    {
                        return true;
                    }
                    if (this.RP__DiffVoltage < bestdiff)
                    {
                        return true;
                    }
                    this.RP_CheckValues(bestvoltage, bestcurrent, bestspeed, besttorque);
                    return true;
                }
                // The 480 column is only tried here when the 400 column is empty.
                if (this.RP_CheckValues(480, c_480, s_480, t_480))
                {
                    if (bestdiff < 0)
                    {
                        return true;
                    }
                    if (this.RP__DiffVoltage < bestdiff)
                    {
                        return true;
                    }
                    this.RP_CheckValues(bestvoltage, bestcurrent, bestspeed, besttorque);
                    return true;
                }
            }

            // The last stage covers 400 to 480 V and anything still unresolved. The best lower
            // column is 400, then 230, then 115, compared against 480. At mains 440 both 400 and
            // 480 are 40 away, and the tie goes to 400.
            if (this.mainsVoltage <= 480)
            {
                if (this.RP_CheckValues(400, c_400, s_400, t_400))
                {
                    bestdiff = this.RP__DiffVoltage;
                    bestcurrent = c_400;
                    bestspeed = s_400;
                    besttorque = t_400;
                    bestvoltage = this.RP__UsedVoltage;
                }
                else
                    if (this.RP_CheckValues(230, c_230, s_230, t_230))
                    {
                        bestdiff = this.RP__DiffVoltage;
                        bestcurrent = c_230;
                        bestspeed = s_230;
                        besttorque = t_230;
                        bestvoltage = this.RP__UsedVoltage;
                    }
                    else
                        if (this.RP_CheckValues(115, c_115, s_115, t_115))
                        {
                            bestdiff = this.RP__DiffVoltage;
                            bestcurrent = c_115;
                            bestspeed = s_115;
                            besttorque = t_115;
                            bestvoltage = this.RP__UsedVoltage;
                        }
                if (this.RP_CheckValues(480, c_480, s_480, t_480))
                {
                    if (bestdiff < 0)
                    {
                        return true;
                    }
                    if (this.RP__DiffVoltage < bestdiff)
                    {
                        return true;
                    }
                    this.RP_CheckValues(bestvoltage, bestcurrent, bestspeed, besttorque);
                    return true;
                }
                // With no 480 column, the recorded lower column is re-applied. With none recorded,
                // the zero current makes this fail and the method returns false.
                if (this.RP_CheckValues(bestvoltage, bestcurrent, bestspeed, besttorque))
                {
                    return true;
                }
            }

            return false;
        }

        public bool RP_Speed_OK(PSD_Ax_Motor theMotor)
        {
            // The maximum comes from the motor passed in, which shadows the field, while RP__Speed
            // still reads the wrapped motor. Speed must be at least 1 and no higher than that
            // motor's linear or rotary maximum; for a motor of neither type the maximum is 0, so
            // the check fails.
            if (RP_Speed_Is0())
            {
                return false;
            }
            if (this.RP__Speed > RP_Speed_MAX(theMotor))
            {
                return false;
            }
            return true;
        }
        public bool RP_Speed_Is0()
        {
            return this.RP__Speed < 1;
        }
        public int RP_Speed_MAX(PSD_Ax_Motor theMotor)
        {
            if (theMotor.MotorTypeIsLinear)
            {
                return theMotor.LinMaxSpeed;
            }
            if (theMotor.MotorTypeIsRotative)
            {
                return theMotor.RotMaxMotorSpeed;
            }
            return 0;
        }

        public double RP_Current_MAX(PSD_Ax_Motor theMotor)
        {
            // The limit is 1.33 times the stall current of the selected point: the passed motor's
            // StallCurrent for nominal, AB_StallCurrent for the alternative. Any other selection
            // gives 0, so RP_Current_OK then fails.
            if (AB_UserSelection == eUserselection.Nominal_0)
            {
                return (1.33 * (double)theMotor.StallCurrent);
            }
            if (AB_UserSelection == eUserselection.Alternative_1)
            {
                return (1.33 * (double)this.AB_StallCurrent);
            }
            return 0;
        }
        public bool RP_Current_OK(PSD_Ax_Motor theMotor)
        {
            // Compares in double so the fractional limit is kept. Stall current 301 gives 400.33,
            // so a current of 400 passes and 401 fails; 0 always fails.
            double newcurrent = this.RP__Current;
            double currentmax = RP_Current_MAX(theMotor);
            return ((newcurrent <= currentmax) && (newcurrent > 0d));
        }
        public bool RP_Current_Is0()
        {
            return this.RP__Current < 1;
        }




        public bool RP_IsInvalid2
        {
            get
            {
                // True (invalid) when current, speed or torque/force reads 0 from the motor.
                if (RP__Current == 0)
                {
                    return true;//invalid
                }
                if (RP__Speed == 0)
                {
                    return true;//invalid
                }
                if (RP__TorqueForce == 0)
                {
                    return true;//invalid
                }
                return false;
            }
        }



        public bool RP_IsNotActive_NominalValueMissing
        {
            get
            {
                // Same test as RP_IsInvalid2, but only when RP_Active is off; with the rated point
                // active it is false.
                if (!RP_Active)
                {
                    if (RP__Current == 0)
                    {
                        return true;
                    }
                    if (RP__Speed == 0)
                    {
                        return true;
                    }
                    if (RP__TorqueForce == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }



        public bool RP_GetRatedValues()
        {
            // Because the RP__ properties wrap the motor's rated fields, this writes each rated
            // value back onto itself. The visible effect is that a zero rated torque or force is
            // replaced by the EMK-derived value from the torque setter. Returns true when a value
            // is still 0.
            this.RP__Current = this.theMotor.RatedCurrent;
            if (this.theMotor.MotorTypeIsRotative)
            {
                this.RP__Speed = (uint)this.theMotor.RotRatedSpeed;
                this.RP__TorqueForce = this.theMotor.RotRatedTorque;
            }
            if (this.theMotor.MotorTypeIsLinear)
            {
                this.RP__Speed = (uint)this.theMotor.LinRatedSpeed_AtRecV;
                this.RP__TorqueForce = this.theMotor.LinRatedForce;
            }

            return RP_IsInvalid2;
        }







        /// <summary>
        /// Exceptions from the voltage search are discarded here; without a device the RP values
        /// stay as they were.
        /// </summary>
        public void RP_Update(PSD_Device psd)
        {
            // Both results are discarded here, but RP__DiffVoltage and RP_IsInvalid2 still reflect
            // them afterwards.
            if (this.RP_Active)
            {
                // these are rated values
                this.RP_GetRatedValues();
            }
            else
            {
                try
                {
                    this.RP_GetValues_NEW_(psd);
                }
                catch
                {
                }
                //compare AB_reference values best fit to device, when no change at nominal values
            }
        }

        public void RP_Update2(PSD_Device psd)
        {
            // Unlike RP_Update, this does nothing when RP_Active is on, skips a null device
            // itself, and lets exceptions from the search propagate.
            if (!this.RP_Active)
            {
                if (psd != null)//=connected
                {
                    this.RP_GetValues_NEW_(psd);
                }
            }
        }


        public void AB_ResetValues()
        {
            // Clears every alternative-point table to 0, so each column counts as empty for the
            // voltage search. It also puts the AB saturation values back to the shared defaults
            // and selects the nominal point again.
            AB_SaturationMinimalInductance = (uint)SaturationMinimalInductance_default;
            AB_StartSaturation = (uint)StartSaturation_default;
            AB_EndSaturation = (uint)EndSaturation_default;

            AB_LIN_RatedCurrent_115V = 0;
            AB_LIN_RatedCurrent_230V = 0;
            AB_LIN_RatedCurrent_400V = 0;
            AB_LIN_RatedCurrent_480V = 0;
            AB_LIN_RatedForce_115V = 0;
            AB_LIN_RatedForce_230V = 0;
            AB_LIN_RatedForce_400V = 0;
            AB_LIN_RatedForce_480V = 0;
            AB_LIN_RatedSpeed_115V = 0;
            AB_LIN_RatedSpeed_230V = 0;
            AB_LIN_RatedSpeed_400V = 0;
            AB_LIN_RatedSpeed_480V = 0;
            AB_ROT_RatedCurrent_115V = 0;
            AB_ROT_RatedCurrent_230V = 0;
            AB_ROT_RatedCurrent_400V = 0;
            AB_ROT_RatedCurrent_480V = 0;
            AB_ROT_RatedTorque_115V = 0;
            AB_ROT_RatedTorque_230V = 0;
            AB_ROT_RatedTorque_400V = 0;
            AB_ROT_RatedTorque_480V = 0;
            AB_ROT_RatedSpeed_115V = 0;
            AB_ROT_RatedSpeed_230V = 0;
            AB_ROT_RatedSpeed_400V = 0;
            AB_ROT_RatedSpeed_480V = 0;
            AB_PeakCurrent = 0;
            AB_PeakCurrentTime = 0;
            AB_StallCurrent = 0;
            AB_ThermalTimeConstant = 0;
            AB_SectionUsageDescription = "";
            AB_UserSelection = eUserselection.Nominal_0;
        }




        public object Clone()
        {
            // MemberwiseClone makes a shallow copy: theMotor is shared, so the clone's RP__ values
            // are the original motor's values.
            return MemberwiseClone();
        }

    }
}
