/*
 * Models one servo drive as a device object, three axis objects bound to that device, a metadata
 * object and a device-info object, all created in the constructor. The device is built first, with
 * a reference back to this drive, because each axis is constructed from it.
 * STATE_Ready_For_ConfigDownload checks the device's order code and then its mains voltage. It
 * then refreshes the configure status of as many axes as Device.AxisCount reports and succeeds
 * when any one of them is configured. ResetValues hands the reset on to the device and to each
 * axis with its own number.
 */
using System.Windows.Forms;

namespace DorveRel
{
    /// <summary>
    /// represents the complete PSD servodrive
    /// with it it's device, axes, flashparameters and the online parameter set
    /// </summary>
    /// 
    public class PSDServoDrive
    {
        private PSD_Device device;
        private PSD_Ax axis1;
        private PSD_Ax axis2;
        private PSD_Ax axis3;
        private PSD_MetaData metadata;
        private PSD_CDS_DdDeviceInfo Codesys_DeviceInfo;
        /// <summary>
        /// Result of the last readiness check: 0 when the check reached the axis stage, 1 for an
        /// invalid order code, 2 for an undefined mains voltage.
        /// </summary>
        private int chkErrCode;

        public PSDServoDrive()
        {
            // Must come before the axes, since each axis receives this device in its constructor.
            device = new PSD_Device(this);
            
            axis1 = new PSD_Ax(1, device);
            axis2 = new PSD_Ax(2, device);
            axis3 = new PSD_Ax(3, device);
            metadata = new PSD_MetaData();
            Codesys_DeviceInfo = new PSD_CDS_DdDeviceInfo();
        }
        public PSD_Ax Axis1
        {
            get
            {
                return axis1;
            }
            set
            {
                axis1 = value;
            }
        }
        public PSD_Ax Axis2
        {
            get
            {
                return axis2;
            }
            set
            {
                axis2 = value;
            }
        }
        public PSD_Ax Axis3
        {
            get
            {
                return axis3;
            }
            set
            {
                axis3 = value;
            }
        }
        public PSD_Device Device
        {
            get
            {
                return device;
            }
            set
            {
                device = value;
            }
        }
        public PSD_CDS_DdDeviceInfo CodesysDeviceInfo
        {
            get
            {
                return Codesys_DeviceInfo;
            }
            set
            {
                Codesys_DeviceInfo = value;
            }
        }
        public PSD_MetaData MetaData
        {
            get
            {
                return metadata;
            }
            set
            {
                metadata = value;
            }
        }
        /// <summary>
        /// Maps 1, 2 and 3 to the matching axis; any other number, such as 0 or 4, returns the
        /// first axis instead of null.
        /// </summary>
        public PSD_Ax Axis(int axisno)
        {
            if (axisno == 1)
                return Axis1;
            else if (axisno == 2)
                return Axis2;
            else if (axisno == 3)
                return Axis3;
            else
                return axis1;// fout, maar geen keuze. dit is best om NPE te voorkomen
        }
        /// <summary>
        /// check preconditions for download and action. This is done with respect to te ordercode so valid4download() als controls 
        /// mains voltage and overloaded axis configurations
        /// </summary>
        /// <returns></returns>
        public bool STATE_Ready_For_ConfigDownload()
        {
            // Cleared first so that an error code from an earlier failed check does not survive a
            // later one.
            chkErrCode = 0;
            if (!Device.ValidOrderCode)
            {
                chkErrCode = 1;
                return false;
            }

            if (Device.MainsVoltageIsUndefined)
            {
                chkErrCode = 2;
                return false;
            }

            // The first axis is refreshed before the count is examined, so this happens for every
            // count, including one outside 1 to 3.
            axis1.GetConfigureStatus();
            if (Device.AxisCount == 1)
            {
                return axis1.IsConfigured;
            }
            else if (Device.AxisCount == 2)
            {
                axis2.GetConfigureStatus();
                // One configured axis is enough: with two axes, an unconfigured axis 1 and a
                // configured axis 2 give true.
                return axis1.IsConfigured || axis2.IsConfigured;
            }

            else if (Device.AxisCount == 3)
            {

                axis2.GetConfigureStatus();
                axis3.GetConfigureStatus();
                return axis1.IsConfigured || axis2.IsConfigured || axis3.IsConfigured;
            }
            // Reached for an axis count outside 1 to 3, such as 0; the result is false while
            // chkErrCode stays 0.
            return false;
           
        }
        /// <summary>
        /// Perform reset of all its members
        /// </summary>
        public void ResetValues()
        {
            Device.ResetValues();
            // Each axis receives its own number again, matching the number it was constructed
            // with.
            Axis1.ResetValues(1);
            Axis2.ResetValues(2);
            Axis3.ResetValues(3);
        }

    
    }
}
