/*
 * Holds the configured reaction for nine device errors, each addressed by a numeric object ID.
 * ResetValues, which the constructor also runs, gives all nine the same quick ramp-down reaction.
 * SetValue and GetValue dispatch on the ID through matching if-chains, and the integer overload of
 * SetValue converts to the enum before delegating. CFG_GetValueToWrite reads through GetValue and
 * formats one ID=value text line. For an unknown ID, SetValue changes nothing and reports through
 * GUI_ShowError_DevOnly. GetValue reports through GUI_ShowError and returns the default reaction.
 */
using System;
namespace DorveRel
{
    public class PSD_DEV_ErrorReaction
    {
        private eErrorReaction continousOverCurrentDrive;
        private eErrorReaction dCLinkOverVoltage;
        private eErrorReaction dCLinkUnderVoltage;
        private eErrorReaction excessTemperatureDevice;
        private eErrorReaction systemOverload3125us;
        private eErrorReaction systemTimingFpgaFault;
        private eErrorReaction errorDuringValidateConfiguration;
        private eErrorReaction storedDataInvalid;
        private eErrorReaction noObjectsAvailable;
        public PSD_DEV_ErrorReaction()
        {
            // Runs the reset so a new object starts with every reaction at the common default
            // rather than at the enum's zero value.
            ResetValues();
        }

        public void ResetValues()
        {
            // A single local sets all nine fields, so the defaults cannot drift apart; changing it
            // changes every default at once.
            eErrorReaction cstErrorReactionDef = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            noObjectsAvailable = cstErrorReactionDef;
            storedDataInvalid = cstErrorReactionDef;
            errorDuringValidateConfiguration = cstErrorReactionDef;
            systemOverload3125us = cstErrorReactionDef;
            systemTimingFpgaFault = cstErrorReactionDef;
            excessTemperatureDevice = cstErrorReactionDef;
            continousOverCurrentDrive = cstErrorReactionDef;
            dCLinkUnderVoltage = cstErrorReactionDef;
            dCLinkOverVoltage = cstErrorReactionDef;
        }

        public eErrorReaction ContinousOverCurrentDrive
        {
            get
            {
                return continousOverCurrentDrive;
            }
            set
            {
                continousOverCurrentDrive = value;
            }
        }
        public eErrorReaction DCLinkOverVoltage
        {
            get
            {
                return dCLinkOverVoltage;
            }
            set
            {
                dCLinkOverVoltage = value;
            }
        }
        public eErrorReaction DCLinkUnderVoltage
        {
            get
            {
                return dCLinkUnderVoltage;
            }
            set
            {
                dCLinkUnderVoltage = value;
            }
        }
        public eErrorReaction ExcessTemperatureDevice
        {
            get
            {
                return excessTemperatureDevice;
            }
            set
            {
                excessTemperatureDevice = value;
            }
        }
        public eErrorReaction SystemOverload3125us
        {
            get
            {
                return systemOverload3125us;
            }
            set
            {
                systemOverload3125us = value;
            }
        }
        public eErrorReaction SystemTimingFpgaFault
        {
            get
            {
                return systemTimingFpgaFault;
            }
            set
            {
                systemTimingFpgaFault = value;
            }
        }
        public eErrorReaction ErrorDuringValidateConfiguration
        {
            get
            {
                return errorDuringValidateConfiguration;
            }
            set
            {
                errorDuringValidateConfiguration = value;
            }
        }
        public eErrorReaction StoredDataInvalid
        {
            get
            {
                return storedDataInvalid;
            }
            set
            {
                storedDataInvalid = value;
            }
        }
        public eErrorReaction NoObjectsAvailable
        {
            get
            {
                return noObjectsAvailable;
            }
            set
            {
                noObjectsAvailable = value;
            }
        }
        /// <summary>
        /// Starts from the default reaction, casts the integer to eErrorReaction and leaves the ID
        /// lookup to the enum overload below.
        /// </summary>
        public void SetValue(int canOpenID, int newvalue)
        {
            eErrorReaction cnewvalue = eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            try
            {
                cnewvalue = (eErrorReaction)newvalue;
            }
            catch
            {
            }
            SetValue(canOpenID, cnewvalue);
        }
        /// <summary>
        /// IDs must match exactly; for example, 0x3210 sets dCLinkOverVoltage. An unmatched ID such
        /// as 0x1234 leaves every field unchanged and reports "no item found with CanOpenID 1234",
        /// using four lowercase hex digits.
        /// </summary>
        public void SetValue(int canOpenID, eErrorReaction newvalue)
        {
            if (canOpenID == 0xFF42) // 65346
            {
                noObjectsAvailable = newvalue;
            }
            else if (canOpenID == 0xFF41) // 65345
            {
                storedDataInvalid = newvalue;
            }
            else if (canOpenID == 0xFF26) // 65318
            {
                errorDuringValidateConfiguration = newvalue;
            }
            else if (canOpenID == 0xFF25) // 65317
            {
                systemTimingFpgaFault = newvalue;
            }
            else if (canOpenID == 0x2312)// 8978
            {
                continousOverCurrentDrive = newvalue;
            }
            else if (canOpenID == 0x3210) // 12816
            {
                dCLinkOverVoltage = newvalue;
            }
            else if (canOpenID == 0x3220) // 12832
            {
                dCLinkUnderVoltage = newvalue;
            }
            else if (canOpenID == 0x4210) // 16912
            {
                excessTemperatureDevice = newvalue;
            }
            else if (canOpenID == 0x6082) // 24706
            {
                systemOverload3125us = newvalue;
            }
            
            else
                PSD_core.GUI_ShowError_DevOnly("Device ErrorReaction SetValue(..", "no item found with CanOpenID " + canOpenID.ToString("x4"));
        }
        /// <summary>
        /// Uses the same nine IDs as SetValue, and both chains must be changed together. An unknown
        /// ID shows an error and returns the default reaction, so from the value alone a caller
        /// cannot tell an unknown ID from one that holds the default.
        /// </summary>
        public eErrorReaction GetValue(int canOpenID)
        {

            if (canOpenID == 0xFF42) // 65346
                return noObjectsAvailable;
            else if (canOpenID == 0xFF41) // 65345
                return storedDataInvalid;
            else if (canOpenID == 0xFF26)// 65318
                return errorDuringValidateConfiguration;
            else if (canOpenID == 0xFF25)// 65317
                return systemTimingFpgaFault;
            else if (canOpenID == 0x2312)// 8978
                return continousOverCurrentDrive;
            else if (canOpenID == 0x3210)// 12816
                return dCLinkOverVoltage;
            else if (canOpenID == 0x3220)// 12832
                return dCLinkUnderVoltage;
            else if (canOpenID == 0x4210)// 16912
                return excessTemperatureDevice;
            else if (canOpenID == 0x6082)// 24706
                return systemOverload3125us;
            else
            {
                PSD_core.GUI_ShowError("DeviceErrorReaction GetValue(..", "no item found with CanOpenID " + canOpenID.ToString("x4"));
                return eErrorReaction.Ramp_down_with_quick_down_ramp__Disable_control_loops;
            }

        }
        public string CFG_GetValueToWrite(int canOpenId)
        {
            // Formats the ID as four uppercase hex digits and the reaction as its integer, so ID
            // 0xff42 gives "ERxFF42=" followed by that number. An unknown ID still yields a line,
            // after the error is shown, carrying the default reaction.
            return String.Format("ERx{0}={1}", canOpenId.ToString("X4"), ((int)GetValue(canOpenId)).ToString());
        }
    }
}
