/*
 * Downloads a servo drive project configuration over TCP. It checks the online device against the
 * project, shows a summary in a tree dialog, then writes device, per-axis, I/O board, fieldbus
 * mapping and PLC settings as object index/subindex writes, stores them to flash and restarts the
 * drive. DO_DL_CFG (interactive) and DO_BATCH_DL_CFG both start with DO_DL_CFG_Check_Requirements,
 * which identifies the device and fills PreStatusSummary; GUI_FillSummaryDialog then decides
 * whether the start button is enabled. The write sequence itself is S2_DO_DL_CFG(bool), handed as
 * a worker thread to DO__WorkerThread by S2_DO_DL_CFG(bool,bool,string). Every failed object write
 * raises dlErrorCnt and appends to dlLOG. The fields result, errorNo, dlErrorCnt, dlLOG and the
 * dialog dlg carry state between these stages, and the constructor is the only place where
 * dlErrorCnt and dlLOG start fresh.
 */
using DorveRel;
using ValreTro;
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Linq;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Security.Policy;

namespace LormeVel
{
    /// <summary>
    /// One instance holds the error counter, logs and dialog for a single download run; none of
    /// them are cleared between runs except errorNo and result, which SetResult resets.
    /// </summary>
    public class PSD_Tcp_DL_CFG
    {
        #region vars

        /// <summary>
        /// Supplies every TCP object write, the worker thread, the GUI status calls and the
        /// settings from which the two fields below are copied once in the constructor.
        /// </summary>
        private PSD_Tcp_Core theTcpCore;
        /// <summary>
        /// Taken from theTcpCore.Settings at construction and not refreshed, so it must already
        /// hold the project model that is to be downloaded.
        /// </summary>
        private PSD_CFG_Core theCfgCore;
        /// <summary>
        /// Source of the object directory file paths and the temporary project folder used for the
        /// download log.
        /// </summary>
        private PSD_ProjectContainer TheProject;

        /// Information for the error message 
        public string ErrorMessage1 = "";
        public string ErrorMessage2 = "";
        /// <summary>
        /// Last text passed to GUI_ShowStatus; GUI_ShowErrorDlg puts it on the first line of the
        /// error message so the user sees which step was running.
        /// </summary>
        private string actiontext;
        /// <summary>
        /// A mutable struct held as a field, so calls such as PreStatusSummary.ResetAll() change
        /// this field in place, while a caller that reads the public field gets a copy that does
        /// not see later updates.
        /// </summary>
        public DL_PreStatus PreStatusSummary;
        /// <summary>
        /// Diagnostic lines for this run: the constructor header, status texts, failed writes and
        /// error dialogs. ERR_WriteLogFile writes it to the error folder.
        /// </summary>
        private StringCollection dlLOG;
        /// <summary>
        /// Counts failed writes and failed steps during the download; ERR_StateActive turns it into
        /// the final success flag, and nothing but the constructor resets it.
        /// </summary>
        private int dlErrorCnt = 0;
        /// <summary>
        /// Outcome shared between the calling thread and the download worker: SetError clears it,
        /// SetResult sets it, and the worker overwrites it with !ERR_StateActive at its end.
        /// </summary>
        private bool result;
        /// <summary>
        /// Error code of the last SetError call; 0 means no error, and SetResult puts it back to 0.
        /// </summary>
        private int errorNo;

        /// <summary>
        /// Filled from the device fieldbus type during the requirements check and passed to each
        /// axis to test its fieldbus configuration.
        /// </summary>
        public eFieldbusType ERR_FieldbusType = eFieldbusType.NO_Fieldbus;
        /// <summary>
        /// Also passed to PSD_Tcp_Do_Cmd910 as its owner for the restart after the flash write.
        /// </summary>
        private Control parControlWindow = null; // null=no Parent window -> no modal form
        /// <summary>
        /// Cleared before the axes are written, set by S3_DO_WriteMappingTable when an axis reports
        /// a mapping error, and read by GUI_AskAndShowMappingDownload after each axis.
        /// </summary>
        private bool DL_FieldBusError = false;

        /// <summary>
        /// Written only as a side effect of reading CHK_OrderCode_Was_Changed; the summary reads it
        /// right after that property to add a power class warning.
        /// </summary>
        public bool Power_Class_Changed = false;
        /// <summary>
        /// Written only as a side effect of reading CHK_OrderCode_Was_Changed, which returns its
        /// negation.
        /// </summary>
        public bool OrderCode_can_be_used = false;

        /// <summary>
        /// Set to false at the start of S2_DO_DL_PLC_Files and true only when the PLC application
        /// download reports success.
        /// </summary>
        bool PLC_Download_Succesful = false;

        #endregion

        #region properties

        /// <summary>
        /// the number of the error code
        /// </summary>
        public int ErrorNo
        {
            get
            {
                return errorNo;
            }
        }

        /// <summary>
        /// Only SetError puts a nonzero errorNo; failed object writes during the download raise
        /// dlErrorCnt instead and reach errorNo only through SetError(6, ...) in S2_DO_DL_CFG.
        /// </summary>
        public bool IsErrorState
        {
            get
            {
                return (errorNo != 0);
            }
        }

        /// <summary>
        /// True once any write or step of the download has failed; the worker uses it as the final
        /// result and to decide whether to write the error log.
        /// </summary>
        bool ERR_StateActive
        {
            get
            {
                return (dlErrorCnt > 0);
            }
        }

        #endregion

        /// Constructor: here you find several initialisation commands
        public PSD_Tcp_DL_CFG(Control parent, PSD_Tcp_Core thetcpcore)
        {
            // thetcpcore and its Settings must be non-null, because the configuration core and the
            // project are read from them right away.
            theTcpCore = thetcpcore;
            theCfgCore = thetcpcore.Settings.theCfgCore;
            TheProject = thetcpcore.Settings.TheProject;
            ErrorMessage1 = "";
            ErrorMessage2 = "";
            dlErrorCnt = 0;
            dlLOG = new StringCollection();
            // The first dlLOG lines are a timestamp header and the machine, domain and user name,
            // so an error log written later can be traced to its run.
            dlLOG.Add(String.Format("PSD CFG download {0}", PSD_core.DateTime_GetNowString()));
            dlLOG.Add(String.Format(" {0}  [{1} {2}]", Environment.MachineName, Environment.UserDomainName, Environment.UserName));
            dlLOG.Add("");

            parControlWindow = parent;
            // Marks the configuration download as not ready; every exit path of the check and the
            // end of the worker set it true again.
            PSD_core.WT.STATUS_CFG_DL_Ready = false;
            // Puts the summary into its blocking defaults until S1_SetPreStatusSummary fills it
            // from the device and the project.
            PreStatusSummary.ResetAll();
        }

        /// <summary>
        /// Snapshot of what the online device and the project report before a download. Each axis
        /// has three configuration flags, and PSD_CFGDownloadPossible combines them into the
        /// A*_CFG_OK results.
        /// </summary>
        public struct DL_PreStatus
        {
            public string ONL_OrderCode;
            public string PRJ_OrderCode;
            public string ONL_Feckback_Beforechange;
            public bool ONL_DeviceIsPowered;
            public bool CFG_MainsVoltageNotDefined;
            public bool PRJ_ObjDirExists;
            public bool ERR_wrErr;
            public bool PSD_ServoManagerTooOld;
            public bool ONL_FeedbackDiffers;

            public int CHK_FW_ODIR_Version;

            public bool A1_MotorConfigured;
            public bool A2_MotorConfigured;
            public bool A3_MotorConfigured;

            public bool A1_FeedbackConfigured;
            public bool A2_FeedbackConfigured;
            public bool A3_FeedbackConfigured;

            public bool A1_OPmodeConfigured;
            public bool A2_OPmodeConfigured;
            public bool A3_OPmodeConfigured;

            public bool A1_CFG_OK;
            public bool A2_CFG_OK;
            public bool A3_CFG_OK;

            /// <summary>
            /// The flags that block a download (mains voltage undefined, device powered, version
            /// too old, feedback differs) start true, and the axis flags start false. Until the
            /// summary is filled, any check on this struct fails.
            /// </summary>
            public void ResetAll()
            {
                ONL_OrderCode = "";
                PRJ_OrderCode = "";
                CFG_MainsVoltageNotDefined = true;
                PRJ_ObjDirExists = false;
                ONL_DeviceIsPowered = true;
                PSD_ServoManagerTooOld = true;
                ONL_FeedbackDiffers = true;

                A1_MotorConfigured = false;
                A2_MotorConfigured = false;
                A3_MotorConfigured = false;

                A1_FeedbackConfigured = false;
                A2_FeedbackConfigured = false;
                A3_FeedbackConfigured = false;

                A1_OPmodeConfigured = false;
                A2_OPmodeConfigured = false;
                A3_OPmodeConfigured = false;

                A1_CFG_OK = false;
                A2_CFG_OK = false;
                A3_CFG_OK = false;
            }

            /// <summary>
            /// Recomputes A1..A3_CFG_OK and returns true if at least one axis has a motor, a
            /// feedback and an operation mode. Example: axis 1 has all three and axis 2 lacks its
            /// feedback, so A1_CFG_OK is true, A2_CFG_OK is false, and the result is true.
            /// </summary>
            public bool PSD_CFGDownloadPossible()
            {
                A1_CFG_OK = true;
                if (!A1_MotorConfigured) A1_CFG_OK = false;
                if (!A1_FeedbackConfigured) A1_CFG_OK = false;
                if (!A1_OPmodeConfigured) A1_CFG_OK = false;

                A2_CFG_OK = true;
                if (!A2_MotorConfigured) A2_CFG_OK = false;
                if (!A2_FeedbackConfigured) A2_CFG_OK = false;
                if (!A2_OPmodeConfigured) A2_CFG_OK = false;

                A3_CFG_OK = true;
                if (!A3_MotorConfigured) A3_CFG_OK = false;
                if (!A3_FeedbackConfigured) A3_CFG_OK = false;
                if (!A3_OPmodeConfigured) A3_CFG_OK = false;

                // The A*_CFG_OK flags stay set after the call; the summary status line reads them
                // to list the axes that will be downloaded.
                return A1_CFG_OK || A2_CFG_OK || A3_CFG_OK;
            }
        }

        #region Start - Make checks & summary

        /// <summary>
        /// Records the step in actiontext and dlLOG before showing it, so a later error dialog and
        /// the log name the step that was running.
        /// </summary>
        private void GUI_ShowStatus(string s)
        {
            actiontext = s;
            dlLOG.Add("GUI STATUS: " + s);
            theTcpCore.GUI_WT_StatusGUI2_Wait(s);
        }

        /// <summary>
        /// Returns true only if every precondition holds. Each failure goes through SetError, which
        /// logs the error, disconnects and shows a dialog, and its false result is returned
        /// straight away, so the first failing check decides the error number.
        /// </summary>
        bool DO_DL_CFG_Check_Requirements()
        {
            // Device identification must come first, because it fills PreStatusSummary, which all
            // of the following checks read.
            if (!S1_GetDeviceInfos())
            {
                return SetError(1, "Device identification failed");
            }

            if (string.IsNullOrEmpty(PreStatusSummary.PRJ_OrderCode))
            {
                return SetError(2, "No ordercode - project not configured");
            }

            if (PreStatusSummary.CFG_MainsVoltageNotDefined)
            {
                return SetError(3, "No mains voltage configured");
            }

            // A powered device stops the download with error 4.
            if (PreStatusSummary.ONL_DeviceIsPowered)
            {
                return SetError(4, "Device is powered no download possible");
            }

            if (PreStatusSummary.PSD_ServoManagerTooOld)
            {
                return SetError(10, "PSD Servomanager version too old");
            }

            // Only a warning: the user may cancel with error 11. In batch mode no dialog is shown
            // and the check passes.
            if (PreStatusSummary.ONL_FeedbackDiffers)
            {
                string title1 = "Important information";
                string msg1 = string.Format("{0}{1}{0}{2}{0}{3}{0} NO = break",
                    Environment.NewLine,
                    "The configured Feedback requires an other supply voltage as the actual used.",
                    "This change can damage the connected Feedback.",
                    "Please disconnect all feedbacks before change the type"
                    );

                if (PSD_core.PSD_BatchMode.Is_NOT_Active)
                {
                    if (PSD_core.GUI_ShowWarning(title1, msg1, false) == DialogResult.No)
                    {
                        return SetError(11, "User brake during feedback supply voltage change");
                    }
                }
            }

            // The axis checks use the axis count reported by the online device, so axes that exist
            // only in the project are not checked.
            uint yNumberOfAxes = theCfgCore.thePSD.Device.Online.NumberOfAxis;
            PSD_Ax axis = theCfgCore.thePSDAxis1;

            ERR_FieldbusType = theCfgCore.thePSD.Device.FB_Type;

            // Each axis whose fieldbus setup is invalid for the device's fieldbus type gives error
            // 10 plus the axis number, for example 12 for axis 2.
            if (axis.CFG_IsConfiguredButNoValidFB(ERR_FieldbusType))
            {
                return SetError_Fieldbus_not_configured(1);
            }

            if (CHK_SuperVision_CFGERR(axis)) return false;

            if (yNumberOfAxes > 1)
            {
                axis = theCfgCore.thePSDAxis2;
                if (axis.CFG_IsConfiguredButNoValidFB(ERR_FieldbusType))
                {
                    return SetError_Fieldbus_not_configured(2);
                }
                if (CHK_SuperVision_CFGERR(axis)) return false;
            }

            if (yNumberOfAxes > 2)
            {
                axis = theCfgCore.thePSDAxis3;
                if (axis.CFG_IsConfiguredButNoValidFB(ERR_FieldbusType))
                {
                    return SetError_Fieldbus_not_configured(3);
                }
                if (CHK_SuperVision_CFGERR(axis)) return false;
            }

            // A type mismatch always fails with error 5 unless developer mode is active. In
            // developer mode the user is asked, and in batch mode the download goes on without
            // asking.
            if (!theCfgCore.thePSDdevice.CHK_OrderCode_Can_Be_Used())
            {
                string msg1 = "Online PSD type and project PSD type are different";
                if (!theCfgCore.USER_DevModeActive)
                {
                    return SetError(5, msg1);
                }

                string tit2 = "Target PSD device type different to online PSD device type!!";
                string msg2 = string.Format("Do you want to download{0} {1} configuration{0} to {2} ?", Environment.NewLine
                                           , PreStatusSummary.PRJ_OrderCode
                                           , PreStatusSummary.ONL_OrderCode);
                if (PSD_core.PSD_BatchMode.Is_NOT_Active)
                {
                    if (PSD_core.GUI_ShowWarning(tit2, msg2, false) == DialogResult.Yes)
                    {
                        // Do nothing - continue downlod
                    }
                    else
                    {
                        return SetError(5, msg1);
                    }
                }
            }

            // A different customer option needs confirmation in interactive mode; in batch mode no
            // dialog is shown and the download goes on.
            if (theCfgCore.thePSDdevice.CustomerOption_DifferentAndDangerous())
            {
                string tit5 = "Target PSD Customer Code different to online PSD Customer Code!!";
                string msg5 = string.Format("Do you want to download{0} {1} configuration{0} to {2} ?", Environment.NewLine
                                           , PreStatusSummary.PRJ_OrderCode
                                           , theCfgCore.thePSDdevice.Online.PSD_OrderCode);
                if (PSD_core.PSD_BatchMode.Is_NOT_Active)
                {
                    if (PSD_core.GUI_ShowWarning(tit5, msg5, false) == DialogResult.Yes)
                    {
                        // Do nothing - continue downlod
                    }
                    else
                    {
                        return SetError(5, "Online device and project device are different (customer option)");
                    }
                }
            }

            return true;
        }

        bool CHK_SuperVision_CFGERR(PSD_Ax axis)
        {
            return false;
        }

        # endregion

        #region GUI : Start config download

        /// <summary>
        /// configuration download for usermode
        /// </summary>
        public bool DO_DL_CFG()
        {
            // Runs the checks, shows the summary dialog and returns; the download itself starts
            // later, when the dialog calls StartDownload.
            if (!DO_DL_CFG_Check_Requirements())
            {
                // Sets the ready flag again, because the constructor cleared it and no worker will
                // run to set it.
                PSD_core.WT.STATUS_CFG_DL_Ready = true;
                return false;
            }

            dlg = new frmTreeDlg(theTcpCore);
            PSD_core.WT.CFG_DL_isActive = true;
            // The dialog's start callback; StartDownload runs the download with the dialog's
            // object directory checkbox and then closes the dialog.
            dlg.del_Start = StartDownload;

            if (parControlWindow != null)
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
            }
            else
            {
                dlg.StartPosition = FormStartPosition.CenterScreen;
            }
            dlg.TopMost = true;
            // Show returns at once, so this method does not wait for the user.
            dlg.Show();
            GUI_FillSummaryDialog(false);

            // SetResult reports success and disconnects as soon as the summary is shown; the
            // result of the later download comes from S2_DO_DL_CFG, not from this return value.
            return SetResult();
        }

        /// <summary>
        /// configuration download for batch mode
        /// </summary>
        public bool DO_BATCH_DL_CFG()
        {
            // Batch variant of DO_DL_CFG: it shows the same summary without user interaction and
            // starts the download itself if the summary allows it. Batch error texts 10, 11 and 12
            // mark the stage that failed.
            if (!DO_DL_CFG_Check_Requirements())
            {
                PSD_core.WT.STATUS_CFG_DL_Ready = true;
                PSD_core.PSD_BatchMode.SetErrorText(10, "CFG DL check failed");
                return false;
            }

            dlg = new frmTreeDlg(theTcpCore);
            dlg.StartPosition = FormStartPosition.CenterScreen;
            dlg.TopMost = true;
            dlg.Show();

            // isBatch disables the object directory download, so a batch run always takes the
            // preset-to-defaults path in the worker.
            if (GUI_FillSummaryDialog(true))
            {
                dlg.Enabled = false;
                // Keeps the disabled summary visible for one second before the download hides it.
                Thread.Sleep(1000);
                dlg.Hide();
                // Runs the download synchronously with downloadObjDir false; dlg must still exist
                // here, because S2_DO_DL_CFG hides it and the log step reads its checkbox.
                if (!S2_DO_DL_CFG(true, false, "Batch CFG download ..."))
                {
                    PSD_core.PSD_BatchMode.SetErrorText(12, "CFG DL failed");
                    dlg.Dispose();
                    return false;
                }
            }
            else
            {
                PSD_core.PSD_BatchMode.SetErrorText(11, "CFG DL Summary failed");
                dlg.Dispose();
                return false;
            }

            // Disposed here: a batch dialog left undisposed is finalized at exit after Mono's X11
            // driver is gone, which throws and makes the exit code 255 instead of the errno.
            dlg.Dispose();
            return SetResult();
        }

        /// <summary>
        /// Compares the project order code with the online one. An empty online code returns false
        /// and leaves both flags as they were; otherwise it sets OrderCode_can_be_used and
        /// Power_Class_Changed and returns true when the codes cannot be used together.
        /// </summary>
        bool CHK_OrderCode_Was_Changed
        {
            get
            {
                string s1 = theTcpCore.Settings.theCfgCore.thePSDdevice.OrderCode;
                string s2 = theTcpCore.Settings.theCfgCore.thePSDdevice.Online.PSD_OrderCode;
                if (string.IsNullOrEmpty(s2)) return false;

                OrderCode_can_be_used = theTcpCore.Settings.theCfgCore.thePSDdevice.CHK_OrderCode_Can_Be_Used(s1, s2, true);
                Power_Class_Changed = theTcpCore.Settings.theCfgCore.thePSDdevice.CHK_OrderCode_Different_PowerClass(s1, s2);

                return !OrderCode_can_be_used;
            }
        }

        /// <summary>
        /// Object directory version read from the project file by CHK_OBJDIR_Version_or_FW_is_Older
        /// and shown in the summary warning; it keeps its last value when the file is missing or
        /// too short.
        /// </summary>
        uint objdirVersion = 0;

        /// <summary>
        /// check object directory version
        /// </summary>
        bool CHK_OBJDIR_Version_or_FW_is_Older
        {
            get
            {
                PreStatusSummary.CHK_FW_ODIR_Version = 0;
                if (File.Exists(theTcpCore.Settings.TheProject.pathObjDir_Bin))
                {
                    Byte[] objFile = File.ReadAllBytes(theTcpCore.Settings.TheProject.pathObjDir_Bin);
                    // Files of 30 bytes or less are not read, so a missing or short file reports a
                    // version code of 0.
                    if (objFile.Count() > 30)
                    {
                        // BitConverter reads in the host byte order, and both reads need at least
                        // 20 bytes, which the length test above ensures.
                        UInt32 fwVersion = BitConverter.ToUInt32(objFile, 16);
                        objdirVersion = BitConverter.ToUInt32(objFile, 12);
                        // Code -1 means the object directory is newer than the device's; -2 is
                        // added for newer firmware. Example: both newer gives -1 + -2 = -3,
                        // firmware only gives -2, neither gives 0.
                        if (objdirVersion > theTcpCore.Settings.theCfgCore.thePSDdevice.Online.OBJDIR_Version) PreStatusSummary.CHK_FW_ODIR_Version = -1;
                        if (fwVersion > theTcpCore.Settings.theCfgCore.thePSDdevice.Online.FW_Version) PreStatusSummary.CHK_FW_ODIR_Version += -2;
                    }
                }
                return (PreStatusSummary.CHK_FW_ODIR_Version < 0);
            }
        }

        /// <summary>
        /// Summary
        /// Doc: .\Do_Help_3 - Repository\Project_download\Summary
        /// </summary>
        private bool GUI_FillSummaryDialog(bool isBatch)
        {
            dlg.TopMost = true;
            dlg.Text = "PSD project (configuration) download summary";
            dlg.btnStart.Text = "Start project Download";
            dlg.chkOption1.Text = "Download object directory before";
            if (theCfgCore.USER_DevModeActive)
            {
                dlg.chkOption2.Text = "Create CFG download log";
                dlg.chkOption2.Visible = true;
            }
            dlg.tv.ShowLines = false;

            // The object directory download is offered only if the project has an object directory
            // file; in batch mode it is always unchecked and disabled.
            if (PreStatusSummary.PRJ_ObjDirExists)
            {
                dlg.chkOption1.Checked = true;
            }
            else
            {
                dlg.chkOption1.Enabled = false;
                dlg.chkOption1.Checked = false;
            }
            if (isBatch)
            {
                dlg.chkOption1.Enabled = false;
                dlg.chkOption1.Checked = false;
            }

            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.tv.Nodes.Clear();

            // Refreshes PreStatusSummary from the current device and project before the summary is
            // built.
            S1_SetPreStatusSummary();

            uint yNumberOfAxes = theCfgCore.thePSD.Device.Online.NumberOfAxis;
            dlg.tv.Nodes.Add("PSD device data:");
            dlg.tv.Nodes.Add(string.Format(" Online  PSD:    {0}   Axes: {1}", theCfgCore.thePSD.Device.Online.PSD_OrderCode, yNumberOfAxes));
            dlg.tv.Nodes.Add(string.Format(" Project PSD:    {0}", theCfgCore.thePSD.Device.OrderCode));

            // CHK_OrderCode_Was_Changed must be read before Power_Class_Changed, because reading
            // it is what sets that flag.
            if (CHK_OrderCode_Was_Changed)
            {
                dlg.tv.Nodes.Add("ATTENTION: Project PSD ordercode changed ! -> no object directory download");
                dlg.chkOption1.Checked = false;
                dlg.chkOption1.Enabled = false;
            }
            else
            {
                if (Power_Class_Changed)
                {
                    dlg.tv.Nodes.Add(string.Format(" ATTENTION: Different power class - Project PSD: {0}", theCfgCore.thePSD.Device.OrderCode)).BackColor = Color.Yellow;
                }
            }

            if (theCfgCore.thePSDdevice.CFG_DL_isB1xToB2x)
            {
                dlg.tv.Nodes.Add(string.Format("           Fieldbus download B1x -> B2x allowed")).BackColor = Color.Yellow;
            }

            if (theCfgCore.thePSDdevice.CFG_DL_isBx1ToBx2)
            {
                dlg.tv.Nodes.Add(string.Format("           Feedback download Bx1 -> Bx2 allowed")).BackColor = Color.Yellow;
            }


            // A too-old device stops the summary here unless the INI key CFGDL/IgnoreObjVersion is
            // true; without it, the start button stays disabled and the method returns false
            // before any axis is listed.
            if (CHK_OBJDIR_Version_or_FW_is_Older)
            {
                string s = string.Format("ATTENTION: object/FW version too old: PRJ {0} PSD {1} ! -> no CFG download possible", objdirVersion, theCfgCore.thePSD.Device.Online.OBJDIR_Version);
                dlg.tv.Nodes.Add(s).BackColor = Color.OrangeRed;
                dlg.tv.Nodes.Add(string.Format(" Error code: {0}", PreStatusSummary.CHK_FW_ODIR_Version)).BackColor = Color.OrangeRed;
                dlg.tv.Nodes.Add("Please Update PSD firmware").BackColor = Color.OrangeRed;
                dlg.chkOption1.Checked = false;
                dlg.chkOption1.Enabled = true;

                // When the bypass is on, a yellow line is added and the summary goes on with the
                // remaining checks.
                if (!PSD_core.PSD_ServoManager.INI_RdBool("CFGDL", "IgnoreObjVersion", false))
                {
                    dlg.btnStart.Enabled = false;
                    return false;
                }
                dlg.tv.Nodes.Add("Mira bypass activated !").BackColor = Color.Yellow;
            }

            dlg.tv.Nodes.Add(string.Format("MainsVoltage: {0}", theCfgCore.thePSD.Device.mainsVoltageVACstr));
            dlg.tv.Nodes.Add(string.Format("Firmware v/b: {0}  Bootloader v/b [{1}]", theCfgCore.thePSD.Device.Online.FW__VersionBuildStr, theCfgCore.thePSD.Device.Online.BL__VersionBuildStr));
            dlg.tv.Nodes.Add(string.Format("Fieldbus:     {0} (actual running)", theCfgCore.thePSD.Device.Online.FB_FieldbusStr));
            dlg.tv.Nodes.Add(string.Format("Feedback:     {0}", theCfgCore.thePSD.Device.Online.Device_FeedbackType().ToString()));

            // The user unit warning is informational and does not change whether the download may
            // start.
            if (!theCfgCore.thePSD.Device.Online.PSD_FW_Supports_UserUnit)
            {
                GUI_DLG_TvAddYellowWarning("PSD Firmware supports not USER UNIT feature !");
            }
            dlg.tv.Nodes.Add("");

            // --- Print axis / motor data
            GUI_FillSummaryDialog(theCfgCore.thePSD.Axis1);
            GUI_FillSummaryDialog(theCfgCore.thePSD.Axis2);
            GUI_FillSummaryDialog(theCfgCore.thePSD.Axis3);

            // Button OK to start Download
            dlg.btnStart.Enabled = PreStatusSummary.PSD_CFGDownloadPossible();

            // --- Print PLC data
            GUI_FillSummaryDialog_PLC();

            // --- print IOBoard data
            if (!GUI_FillSummaryDialog_IOB())
            {
                // An I/O board check failure disables the start button, even if
                // PSD_CFGDownloadPossible enabled it just before for at least one fully configured
                // axis.
                dlg.btnStart.Enabled = false;
            }

            // The status line reflects the final button state. Example: axes 1 and 3 fully
            // configured gives "Download configuration:   Axis 1  Axis 3".
            if (!dlg.btnStart.Enabled)
            {
                dlg.GUI_ShowStatus_Yellow("CFG download not possible ! Reason no valid configuration");
            }
            else
            {
                string satus = "Download configuration: ";
                if (PreStatusSummary.A1_CFG_OK) satus += "  Axis 1";
                if (PreStatusSummary.A2_CFG_OK) satus += "  Axis 2";
                if (PreStatusSummary.A3_CFG_OK) satus += "  Axis 3";
                dlg.GUI_ShowStatus(satus, Color.LightGreen);
            }

            dlg.Focus();

            // The button state is the result, so the batch path and the interactive path decide
            // from the same checks.
            return dlg.btnStart.Enabled;
        }

        /// <summary>
        /// Missing I/O board modules only add warnings. Load control, encoder bypass and encoder
        /// frequency checks return false at the first failure, and the last two store -100 or -101
        /// in CFG_DL_IOB.
        /// </summary>
        bool GUI_FillSummaryDialog_IOB()
        {
            // CFG_DL_IOB1 and CFG_DL_IOB2 use -1 for a module missing on the target and -2 for one
            // missing in the project.
            if (theCfgCore.thePSD.Device.CFG_DL_IOB1 == -1)
            {
                GUI_DLG_TvAddYellowWarning("Target PSD has no IOB1 module !");
            }
            else
            if (theCfgCore.thePSD.Device.CFG_DL_IOB1 == -2)
            {
                GUI_DLG_TvAddYellowWarning("Project PSD has no IOB1 module !");
            }

            if (theCfgCore.thePSD.Device.CFG_DL_IOB2 == -1)
            {
                GUI_DLG_TvAddYellowWarning("Target PSD has no IOB2 module !");
            }
            else
            if (theCfgCore.thePSD.Device.CFG_DL_IOB2 == -2)
            {
                GUI_DLG_TvAddYellowWarning("Project PSD has no IOB2 module !");
            }

            // The load control result is stored in CFG_DL_IOB before it is tested; any negative
            // value is turned into its error text.
            theCfgCore.thePSD.Device.CFG_DL_IOB = theCfgCore.thePSD.Device.IOB_Check_LoadControl();
            if (theCfgCore.thePSD.Device.CFG_DL_IOB < 0)
            {
                GUI_DLG_TvAddYellowWarning(theCfgCore.thePSD.Device.IOB_Get_Check_LoadControlErrText(theCfgCore.thePSD.Device.CFG_DL_IOB));
                return false;
            }

            if (!theCfgCore.thePSD.Device.IOB_Check_EncoderBypassMode())
            {
                theCfgCore.thePSD.Device.CFG_DL_IOB = -100;
                GUI_DLG_TvAddYellowWarning("Encoder Bypass will not work !");
                GUI_DLG_TvAddYellowWarning("This only works with 1Vpp or TTL encoder as motor feedback");
                return false;
            }

            if (!theCfgCore.thePSD.Device.IOB_Check_MaxIncrFreq())
            {
                theCfgCore.thePSD.Device.CFG_DL_IOB = -101;
                GUI_DLG_TvAddYellowWarning("Maximum encoder output frequency exceeds limit of 400 kHz");
                GUI_DLG_TvAddYellowWarning("To solve the problem, please reduce the resolution of the encoder simulation");
                GUI_DLG_TvAddYellowWarning("or select a lower reference speed for the affected motor");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The tree helpers do nothing when no dialog exists, so summary code can call them without
        /// checking dlg.
        /// </summary>
        void GUI_DLG_TvAddLine(string s)
        {
            if (dlg != null)
            {
                dlg.tv.Nodes.Add(s);
            }
        }

        void GUI_DLG_TvAddYellowWarning(string s)
        {
            if (dlg != null)
            {
                dlg.tv.Nodes.Add(string.Format("   Warning: {0}", s)).BackColor = Color.Yellow;
            }
        }

        void GUI_DLG_TvAddEmptyLine()
        {
            if (dlg != null)
            {
                dlg.tv.Nodes.Add("");
            }
        }

        /// <summary>
        /// Lists one axis in the summary. Axes above the online axis count are skipped; an
        /// unconfigured axis gets a single line saying it will not be downloaded.
        /// </summary>
        private void GUI_FillSummaryDialog(PSD_Ax theAxis)
        {
            uint yNumberOfAxes = theCfgCore.thePSD.Device.Online.NumberOfAxis;
            if (theAxis.MetaData.AxisNo > yNumberOfAxes)
            {
                return;
            }

            GUI_DLG_TvAddEmptyLine();
            eFieldbusType fbt = theCfgCore.thePSD.Device.FB_Type;
            string axisConfiguredStr = theAxis.GetConfigureStatus();

            if (theAxis.IsConfigured)
            {
                GUI_DLG_TvAddLine(string.Format(" Axis {0}:    {1}   Name: {2} ", theAxis.MetaData.AxisNo, axisConfiguredStr, theAxis.MetaData.AxisNameComment));
                GUI_DLG_TvAddLine(string.Format("  Motor:         {0}", theAxis.Motor.MotorName));

                // Warnings for speed, torque constant and drive modulo do not change whether the
                // download may start.
                if (theAxis.Motor.RatedSpeedCouldNotBeReached(theCfgCore.thePSD.Device.MainsVoltageVAC))
                {
                    GUI_DLG_TvAddYellowWarning(string.Format("Rated speed couldn't be reached !   {0}", theAxis.Motor.MaxCalculatedMotorSpeed));
                }

                if (!theAxis.Motor.KT_Check())
                {
                    GUI_DLG_TvAddYellowWarning(theAxis.Motor.Kt_WarningMessage());
                }

                if (theAxis.UserUnit.UU_Enabled)
                {
                    if (!theAxis.UserUnit.DriveModulo_Numerator_Check_OK((decimal)theAxis.UserUnit.CALC_UU_DriveModulo_Numerator()))
                    {
                        GUI_DLG_TvAddYellowWarning("Drive Modulo check failed.");
                    }
                }

                GUI_DLG_TvAddLine(string.Format("  Feedback:      {0}", theAxis.Motor.Feedback.Type.ToString()));
                GUI_DLG_TvAddLine(string.Format("  OperationMode: {0}", theAxis.Fieldbus.OperationModeSTR(fbt)));

                if (theAxis.Fieldbus.PDO_HasValidMappingTable(fbt))
                {
                    GUI_DLG_TvAddLine(string.Format("  Fieldbus:      {0}", theCfgCore.thePSD.Device.FB_TypeStr));
                }

                // The recalculated user unit object replaces the axis's UserUnit in the project
                // model, so the download writes the recalculated values.
                if (theAxis.UserUnit.UU_Enabled)
                {
                    theAxis.UserUnit = PSD_core.PSD_CalcUserUnit(theAxis.UserUnit, "PRE DL CFG");
                }

                GUI_DLG_TvAddLine(theAxis.UserUnit.GUI_Get_UserUnit_ActiveString("  User Unit:     {0}"));
                GUI_DLG_TvAddLine(string.Format(" Axis {0}:   {1}", theAxis.MetaData.AxisNo, axisConfiguredStr));
            }
            else
            {
                GUI_DLG_TvAddLine(string.Format(" Axis {0}:   {1}   -> NO download of axis{0} configuration !", theAxis.MetaData.AxisNo, axisConfiguredStr));
            }
        }

        /// <summary>
        /// Adds the PLC part of the summary; basic devices have none. When files exist it shows the
        /// PLC panel, links its checkbox to PLC_CheckedChanged and preselects the PLC file
        /// download.
        /// </summary>
        void GUI_FillSummaryDialog_PLC()
        {
            if (theTcpCore.Settings.theCfgCore.thePSDdevice.PSD_IsBasic) return;

            if (theTcpCore.Settings.theCfgCore.thePSDdevice.PLC.IsDowngraded)
            {
                GUI_DLG_TvAddYellowWarning("PSD PLC function will be downgraded !");
                GUI_DLG_TvAddYellowWarning(" -> Existing PLC application will be deleted during download !");
            }
            else
            {
                GUI_DLG_TvAddEmptyLine();
                // Get_FileStatus_PC is a bit set: bit 1 means a boot application and bit 0 a
                // project archive. Any value below 1 counts as no files.
                int fil =  PSD_core.PLC.Get_FileStatus_PC;
                if (fil < 1)
                {
                    if (PSD_core.PSD_Plugin_Mode_Active)
                    {
                        GUI_DLG_TvAddYellowWarning("PSD plugin Mode");
                    }
                    else
                    {
                        GUI_DLG_TvAddYellowWarning("NO PLC files available !");
                    }
                }
                else
                {
                    string s1 = "";
                    string s2 = "";
                    // Example: fil = 3 gives "PLC boot application & projectarchive available";
                    // fil = 2 gives "PLC boot application available".
                    if ((fil & 0b10) == 0b10) s1 = "boot application";
                    if ((fil&0b01)==0b01) s2 = " & projectarchive";

                    GUI_DLG_TvAddLine(string.Format("PLC {0}{1} available", s1, s2));

                    dlg.pnlPLC.Visible = true;
                    dlg.chkOption3.Text = "Download PLC files if available";
                    dlg.del_CheckChanged = this.PLC_CheckedChanged;
                    dlg.chkOption3.Checked = true;
                }
            }
        }

        /// <summary>
        /// Updates the PLC status text in the dialog whenever the PLC checkbox changes. The text
        /// depends on whether the file download is selected, and on firmware older than the one
        /// tested by FW_igt_V01_11_00, which adds "Reboot PSD".
        /// </summary>
        public void PLC_CheckedChanged()
        {
            string plcStop = "PLC will be stopped !";
            if (dlg.chkOption3.Checked)
            {
                if (theTcpCore.Settings.theCfgCore.thePSDdevice.Online.FW_igt_V01_11_00)
                {
                    dlg.GUI_PLC_SetStatustext("Old files will be deleted!", plcStop, System.Drawing.Color.Yellow);
                }
                else
                {
                    dlg.GUI_PLC_SetStatustext("Old files will be deleted! Reboot PSD", plcStop, System.Drawing.Color.Yellow);
                }
            }
            else
            {
                if (theTcpCore.Settings.theCfgCore.thePSDdevice.Online.FW_igt_V01_11_00)
                {
                    dlg.GUI_PLC_SetStatustext("Old PLC files will remain in drive!", plcStop, System.Drawing.Color.Yellow);
                }
                else
                {
                    dlg.GUI_PLC_SetStatustext("Old PLC files will remain in drive! Reboot PSD", plcStop, System.Drawing.Color.Yellow);
                }
            }
        }

        #endregion

        #region Do Configuration Download

        /// <summary>
        /// Runs online device identification, replaces Device.Online with its result and returns
        /// false if that data is not valid; on success it refreshes PreStatusSummary.
        /// </summary>
        public bool S1_GetDeviceInfos()
        {
            PSD_Tcp_UL_OnlineDeviceIdenfication pud = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
            theCfgCore.thePSD.Device.Online = pud.DO_OnlineDeviceIdentification(true);
            if (!theCfgCore.thePSD.Device.Online.ODI_DataValid)
            {
                return false;
            }
            S1_SetPreStatusSummary();
            return true;
        }

        /// <summary>
        /// Collect info's from online device
        /// and from project
        /// no todo's only information gathering
        /// todo's will be created by DL start
        /// doc: .\Do_Help_3 - Repository\Project_download\S1_SetPreStatusSummary
        /// </summary>
        public void S1_SetPreStatusSummary()
        {
            // Order codes, powered state, mains voltage and version flags come from the online
            // data and the project, so S1_GetDeviceInfos must have replaced Device.Online first.
            PreStatusSummary.ONL_OrderCode = theCfgCore.thePSD.Device.Online.PSD_OrderCode;
            PreStatusSummary.ONL_Feckback_Beforechange = theCfgCore.thePSD.Device.Online.FBA_DeviceFeedbackType;
            PreStatusSummary.PRJ_OrderCode = theCfgCore.thePSD.Device.OrderCode;
            PreStatusSummary.ONL_DeviceIsPowered = theCfgCore.thePSD.Device.Online.PSD_IsPowered;
            PreStatusSummary.CFG_MainsVoltageNotDefined = !theCfgCore.thePSD.Device.CheckMainsVoltage(theCfgCore.USER_DevModeActive, theCfgCore.MODE_IsWrapperMode);
            PreStatusSummary.PSD_ServoManagerTooOld = theCfgCore.thePSD.Device.Online.PSD_NewServoManagerVersionNeeded;

            PreStatusSummary.A1_MotorConfigured = theCfgCore.thePSDAxis1.CHK_MotorIsValid;
            PreStatusSummary.A1_FeedbackConfigured = theCfgCore.thePSDAxis1.CHK_HasConfiguredFeedback();
            PreStatusSummary.A1_OPmodeConfigured = theCfgCore.thePSDAxis1.CHK_HasValidOperationMode();

            // Axis 2 and 3 flags are only updated when the project device has that many axes;
            // otherwise they keep their earlier values, which ResetAll set to false.
            if (theCfgCore.thePSD.Device.AxisCount > 1)
            {
                PreStatusSummary.A2_MotorConfigured = theCfgCore.thePSDAxis2.CHK_MotorIsValid;
                PreStatusSummary.A2_FeedbackConfigured = theCfgCore.thePSDAxis2.CHK_HasConfiguredFeedback();
                PreStatusSummary.A2_OPmodeConfigured = theCfgCore.thePSDAxis2.CHK_HasValidOperationMode();
            }

            if (theCfgCore.thePSD.Device.AxisCount > 2)
            {
                PreStatusSummary.A3_MotorConfigured = theCfgCore.thePSDAxis3.CHK_MotorIsValid;
                PreStatusSummary.A3_FeedbackConfigured = theCfgCore.thePSDAxis3.CHK_HasConfiguredFeedback();
                PreStatusSummary.A3_OPmodeConfigured = theCfgCore.thePSDAxis3.CHK_HasValidOperationMode();
            }

            // This only ever sets the flag to true; it becomes false again only through ResetAll.
            if (File.Exists(TheProject.pathObjDir_Bin))
            {
                PreStatusSummary.PRJ_ObjDirExists = true;
            }

            // ONL_FeedbackDiffers holds whether the supply voltage of the online feedback type
            // differs from that of the project feedback type, and the requirements check warns on
            // it.
            if (theCfgCore.thePSD.Device.FBA_isMultiFeedbackDevice)
            {
                PreStatusSummary.ONL_FeedbackDiffers = theCfgCore.thePSD.Device.FBA_SupplyVoltage_differs(theCfgCore.thePSD.Device.Online.Device_FeedbackType(), theCfgCore.thePSD.Device.DeviceFeedbackType);
            }
            else
            {
                PreStatusSummary.ONL_FeedbackDiffers = theCfgCore.thePSD.Device.FBA_SupplyVoltage_differs(theCfgCore.thePSD.Device.Online.Device_FeedbackType(), theCfgCore.thePSD.Device.DeviceFeedbackType);
            }
        }


        /// <summary>
        /// Dialog start callback: it runs the download with the object directory checkbox, shows a
        /// success notice only when it returns true, and always closes the dialog and resets the
        /// GUI status.
        /// </summary>
        public void StartDownload()
        {
            if (S2_DO_DL_CFG(false, dlg.chkOption1.Checked, "CFG Download usermode"))
            {
                PSD_core.GUI_ShowInformation("Download PSD configuration", "successfully finished", 5);
            }
            dlg.Close();
            PSD_core.GUI_ResetStatus();
        }

        /// <summary>
        /// Summary dialog shared by the GUI steps and the download; S2_DO_DL_CFG,
        /// S2_DO_Save_Download_LOG, S2_DO_DL_PLC_Files and GUI_ReBoot_Message read it without a
        /// null check, so one of the DO_ methods must have created it.
        /// </summary>
        frmTreeDlg dlg = null;

        /// <summary>
        /// Do the configuration Download
        /// </summary>
        /// <param name="batchmode"></param>
        /// <param name="downloadObjDir"></param>
        public bool S2_DO_DL_CFG(bool batchmode, bool downloadObjDir, string restext)
        {
            // Starts a new PSD_core.LOG with a header of tool version, device order code, serial
            // number, fieldbus, firmware, bootloader, OS and user, then runs the worker through
            // DO__WorkerThread.
            dlg.Hide();
            PSD_core.LOG = new StringBuilder();
            PSD_core.LOG_Add(string.Format("PSD  CFG Download  v{0}  [{1}]", PSD_core.PSD_ServoManager_VersionStr, restext), false);
            PSD_core.LOG_Add(string.Format("PSD  {0}  Serial    {1}  [{2}]", theCfgCore.thePSD.Device.Online.PSD_OrderCode, theCfgCore.thePSD.Device.Online.SerialNumber, theCfgCore.thePSD.Device.Online.DateOfProduction), false);
            PSD_core.LOG_Add("Fieldbus", theCfgCore.thePSD.Device.Online.FB_FieldbusStr, false);
            PSD_core.LOG_Add("Firmware", theCfgCore.thePSD.Device.Online.FW__VersionBuildStr, false);
            PSD_core.LOG_Add("Bootloader", theCfgCore.thePSD.Device.Online.BL__VersionBuildStr, false);
            PSD_core.LOG_Add("OS", OSInfo.CompleteVersionString, true);
            PSD_core.LOG_Add("USER & machine", string.Format("{0} {1} {2}", Environment.UserName, Environment.UserDomainName, Environment.MachineName), false);
            if (batchmode)
            {
                PSD_core.LOG_Add("BatchMode", "ON", false);
            }

            // Start with the "real" Do_DL function in a thread to avoid (-> not) lock the GUI.
            theTcpCore.DO__WorkerThread(new ThreadStart(() => { S2_DO_DL_CFG(downloadObjDir); }));

            // result is written at the end of the worker S2_DO_DL_CFG(bool); this check reads it
            // after DO__WorkerThread returns and turns a failure into error 6 with restext as its
            // message.
            if (!result)
            {
                PSD_core.LOG_Add("CFG DL  FAILED !", false);
                SetError(6, restext);
            }

            // The log is saved on success and on failure.
            S2_DO_Save_Download_LOG();

            return result;
        }

        /// <summary>
        /// Appends the elapsed download time and saves PSD_core.LOG, to the temporary project
        /// folder in ServoManager mode and as a timestamped file in the tool data Download folder
        /// if that folder exists. It may open the log afterwards.
        /// </summary>
        private void S2_DO_Save_Download_LOG()
        {
            // LOG is null when no log was started, or after an earlier call saved it to the
            // Download folder and cleared it.
            if (PSD_core.LOG == null) return; // Dokument not selected !

            PSD_core.LOG.AppendLine("");
            // PFM_CFG_DL_ET holds milliseconds measured by the worker and is divided by 1000 for
            // the line.
            string fn2 = string.Format(" --> CFG DL TIME {0}s ", theCfgCore.MetaData.PFM_CFG_DL_ET / 1000);
            PSD_core.LOG.AppendLine(fn2);
            try
            {
                string logFileName = string.Format("CFG_DL_{0}.txt", PSD_core.DateTime_GetNowString());

                string logfilename = Path.Combine(TheProject.TempProjectFolder, "CFG_DL_LOG.TXT");
                if (PSD_core.PSD_ServoManager_Mode_Active)
                {
                    PSD_core.LOG_Save(logfilename);
                }

                // The Download folder is never created here; without it only the temporary project
                // copy is saved, and LOG keeps its content.
                logfilename = Path.Combine(PSD_core.PATH_PSD_ToolData, "Download");

                if (Directory.Exists(logfilename))
                {
                    logfilename = Path.Combine(logfilename, logFileName);
                    PSD_core.LOG_Save(logfilename);

                    // Clearing LOG after the dated save means a second call returns early instead
                    // of saving the same log again.
                    PSD_core.LOG = null;

                    // The log is opened when the INI key CFGDL/ShowLog is true or the dialog's log
                    // checkbox is checked; on Unix through xdg-open, elsewhere by the shell
                    // association.
                    bool showlog = PSD_core.PSD_ServoManager.INI_RdBool("CFGDL", "ShowLog", false);
                    PSD_core.PSD_ServoManager.INI_WrStr("CFGDL", "LastLogFile", logfilename);
                    PSD_core.PSD_ServoManager.INI_WrStr("CFGDL", "Time", fn2);

                    if (showlog || dlg.chkOption2.Checked)
                    {
                        if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + logfilename + "\""); else Process.Start(logfilename);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while saving or opening is shown as an error and does not change
                // the download result.
                PSD_core.GUI_ShowError("S2_DO_Save_Download_LOG()", ex.Message, 5);
            }
        }

        /// <summary>
        /// Records a failure of a final step in dlLOG, counts it in dlErrorCnt and passes the code
        /// to the batch error text; an exception from the batch service is swallowed, so logging
        /// and counting still happen.
        /// </summary>
        private void BM_AddErr(int errorno, string errortext)
        {
            dlLOG.Add(errortext);
            dlErrorCnt++;
            try
            {
                PSD_core.PSD_BatchMode.SetErrorText(errorno, errortext);
            }
            catch
            {
                // Nothing - only if service file not exist
            }
        }

        /// <summary>
        /// Worker that writes the whole configuration. The order is: PLC stop, object directory
        /// download or preset, developer mode on, device settings, fieldbus, mapping, safety,
        /// braking resistor, axes 1..3, I/O boards, PLC files, developer mode off, valid
        /// configuration, flash write, then optionally restart, read back and re-identify. Failures
        /// are counted rather than stopping the sequence.
        /// </summary>
        public void S2_DO_DL_CFG(bool downloadObjDir)
        {
            // Measure the time between start and and
            int eTicks = Environment.TickCount;

            #region Stop PLC program
            // A running PLC program is stopped before any object is written; the result of the
            // stop is ignored.
            if (theCfgCore.thePSD.Device.Online.PLC.PLC_Programm_Is_Running)
            {
                GUI_ShowStatus("PLC STOP !");
                if (theTcpCore.PLC_StopProgram()) { }
            }
            #endregion

            #region download ObjDir and Reload
            // With a project object directory, the file is sent to the device and then reloaded by
            // writing object 8292 subindex 1; without it, subindex 2 is written to preset the
            // device's object directory to defaults.
            if (downloadObjDir)
            {
                GUI_ShowStatus("1. Download obj directory");
                PSD_core.LOG_Add("Download object directory!", true);
                PSD_Tcp_DL_File fd = new PSD_Tcp_DL_File(TheProject.pathObjDir_Bin, "SYSTEM\\ObjDir.bin", theTcpCore);
                if (fd.DO__FileDownload())
                {
                    string reloadtext = "2. Reload obj directory";
                    GUI_ShowStatus(reloadtext);
                    // The reload may take longer than a normal write, so the receive timeout is
                    // raised to the INI value TCP/ReloadObjDir (default 15000) and restored right
                    // after.
                    int timeold = theTcpCore.TCP.SRV_ReceiveTimeOut;
                    theTcpCore.TCP.SRV_ReceiveTimeOut = theTcpCore.Settings.PSD_ServoManager.INI_RdInt("TCP", "ReloadObjDir", 15000);
                    if (!theTcpCore.TCP_DoWrObj2(8292, 1, "2"))
                    {
                        Debug.WriteLine(" # ERROR Reload object dir ! " + theTcpCore.Settings.LastWrObj.ErrorMessage);
                        dlErrorCnt++;
                    }
                    else
                    {
                        Debug.WriteLine(" # Reload object dir OK");
                    }

                    theTcpCore.TCP.SRV_ReceiveTimeOut = timeold;
                }
                else
                {
                    dlErrorCnt++;
                }
            }
            else
            {
                GUI_ShowStatus("2. Preset obj directory to default values");
                // In batch mode the preset waits 2 seconds first.
                if (PSD_core.PSD_BatchMode.IsActive)
                {
                    Thread.Sleep(2000);
                }

                if (!theTcpCore.TCP_DoWrObj2(8292, 2, "1"))
                {
                    dlErrorCnt++;
                }
            }
            #endregion

            #region Mains voltage, STO and safety settings

            // The device settings below are written while the device is in developer mode; it is
            // left again before the configuration is validated and flashed.
            theTcpCore.TCP_SetDevMode(true, false);

            GUI_ShowStatus("Set mains voltage");
            // Mains voltage and STO setup failures count as errors; the version writes to object
            // 8467 that follow do not.
            if (!theTcpCore.TCP_DoWrObj2(8584, 0, theCfgCore.thePSD.Device.MainsVoltageINT.ToString()))
            {
                dlErrorCnt++;
            }

            if (!theTcpCore.TCP_DoWrObj2(8955, 0, theCfgCore.thePSD.Device.STO_setupINT.ToString()))
            {
                dlErrorCnt++;
            }

            theTcpCore.TCP_DoWrObj2(8467, 1, PSD_core.PSD_ServoManager_VersionU32.ToString());
            theTcpCore.TCP_DoWrObj2(8467, 2, PSD_core.PSD_ServoManager_VersionU32.ToString());

            #endregion

            #region Write fieldbus

            theTcpCore.TCP_DoWrObj2(8576, 0, theCfgCore.thePSD.Device.CFG_DL_Get_Fieldbus());
            // Packs four byte fields into one value: APA in bits 24..31, then the PDO byte counts
            // of axes 1, 2 and 3. Example: APA 1 and counts 8, 4 and 0 give 0x01080400 = 17302528.
            // A count above 255 would carry into the next field.
            uint x = ((uint)theCfgCore.thePSD.Device.FieldBus.APA << 24)
                     + (theCfgCore.thePSD.Axis1.Fieldbus.PDO_GetCountBytes() << 16)
                     + (theCfgCore.thePSD.Axis2.Fieldbus.PDO_GetCountBytes() << 8)
                     + theCfgCore.thePSD.Axis3.Fieldbus.PDO_GetCountBytes();
            if (!theTcpCore.TCP_DoWrObj2(9728, 5, x.ToString()))
            {
                dlErrorCnt++;
            }

            #endregion

            #region Delete old RPDO/TPDO mapping
            // For ProfiNet and EtherNet/IP the old mapping is cleared before the axes write their
            // own mapping.
            S2_DO_DL_CFG_DeleteMapping();
            #endregion

            #region Write safety settings
            // The FSoE safe stop mode is written only to devices that report safety support.
            if (theCfgCore.thePSD.Device.Online.PSD_HasSafety) // is safety device
            {
                theTcpCore.TCP_DoWrObj2(8954, 0, ((int)theCfgCore.thePSD.Device.SafeStopModeFSoE).ToString());
            }
            #endregion

            #region Write braking resistor (protection) settings

            PSD_core.LOG_Add2("Braking Resistor");

            theTcpCore.TCP_DoWrObj2(8592, 1, theCfgCore.thePSD.Device.BrakingResistor.Resistor.ToString());
            theTcpCore.TCP_DoWrObj2(8592, 2, theCfgCore.thePSD.Device.BrakingResistor.RatedPower.ToString());
            theTcpCore.TCP_DoWrObj2(8592, 3, theCfgCore.thePSD.Device.BrakingResistor.MaxPowerRatio.ToString());
            #endregion

            // Cleared here so that only mapping errors of this run trigger the log prompt after
            // each axis.
            DL_FieldBusError = false;
            // Each axis call returns at once for axes above the online count or not fully
            // configured, so calling all three is correct for one-, two- and three-axis devices.
            S2_DO_DL_CFG_Axis(1);
            S2_DO_DL_CFG_Axis(2);
            S2_DO_DL_CFG_Axis(3);
            S2_DO_DL_CFG_IOBOARD();
            S2_DO_DL_PLC_Files();

            theTcpCore.TCP_SetDevMode(false, false);

            // Validation and the flash write come after developer mode is left; their failures go
            // through BM_AddErr with codes 102 and 103.
            if (!theTcpCore.TCP_Do_VC_ValidConfiguration())
                BM_AddErr(102, "ERROR Valid Configuration");
            if (!theTcpCore.TCP_DoWrFlash(false, "CFG download: WR FLASH"))
                BM_AddErr(103, "ERROR Wr Flash cfg download");

            // With OPTION_NoCmd910 set, the restart, the object directory read-back, the
            // re-identification, the reboot prompts and the PLC start are all skipped, and only
            // the error log is written.
            if (!PSD_core.PSD_BatchMode.OPTION_NoCmd910)
            {
                theTcpCore.GUI_WT_StatusGUI2_Wait("... Waiting ...");
                PSD_Tcp_Do_Cmd910 tcmd910 = new PSD_Tcp_Do_Cmd910(parControlWindow, theTcpCore);
                tcmd910.ShowNoError2User = true;

                // The first restart waits the INI value TIMING/Cmd910AfterWF (default 5000); if it
                // fails, a second try with 0 follows, and only the second failure counts as error
                // 104.
                if (!tcmd910.DO_Cmd910(theTcpCore.Settings.PSD_ServoManager.INI_RdInt("TIMING", "Cmd910AfterWF", 5000)))
                {
                    if (PSD_core.PSD_BatchMode.IsActive)
                    {
                        Debug.WriteLine("STOP");
                    }
                    if (!tcmd910.DO_Cmd910(0))
                    {
                        BM_AddErr(104, "ERROR CMD 9 - 10");
                        if (!PSD_core.PSD_BatchMode.IsActive)
                        {
                            theTcpCore.GUI_ShowError("Restart failed trial 2", "The PSD could'nt restart after config download");
                        }
                    }
                }

                // Reads the device's object directory back into the project and exports it as CSV
                // under the online order code and firmware version.
                GUI_ShowStatus("Upload Object directory");
                PSD_Tcp_UL_File fu = new PSD_Tcp_UL_File("SYSTEM\\ObjDir.bin", TheProject.pathObjDir_Bin_AfterDownload, theTcpCore);
                if (!fu.DO__FileUpload())
                {
                    BM_AddErr(105, "ERROR upload Object Directory");
                }
                else
                {
                    PSD_ObjDir objDir = new PSD_ObjDir(TheProject.pathObjDir_Bin_AfterDownload);
                    theTcpCore.OBJDIR_Export_to_csv(objDir, theCfgCore.thePSD.Device.Online.PSD_OrderCode, theCfgCore.thePSD.Device.Online.FW_VersionSTR);
                }

                // Re-identifies the device so that the fieldbus and feedback comparisons below see
                // the state after the download.
                PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
                theCfgCore.thePSD.Device.Online = odi.DO_OnlineDeviceIdentification(false);

                var dev = theCfgCore.thePSD.Device.Online;

                if (ERR_StateActive)
                {
                    ERR_WriteLogFile("CFG_DL_LOG{0}.txt");
                }

                // The download date and the elapsed milliseconds since eTicks are stored in the
                // project metadata; the log step prints the time in seconds.
                theCfgCore.MetaData.PFM_CFG_DL_Date = DateTime.Now;
                theCfgCore.MetaData.PFM_CFG_DL_ET = Environment.TickCount - eTicks;

                bool rebootHandled = false;
                // A fieldbus change needs a restart. The feedback prompt is shown only when no
                // fieldbus restart was handled, so the user gets at most one reboot request.
                if (dev.FB_IsMultiFieldBusDevice)
                {
                    string fb1 = theCfgCore.thePSD.Device.FB_TypeStr.ToLower().ToLower();
                    string fb2 = dev.FB_FieldbusStr.ToLower();
                    if (fb1 != fb2)
                    {
                        rebootHandled = GUI_ReBoot_Message(false, fb1, fb2);
                    }
                }

                if (dev.FBA_IsMultiFeedbackDevice)
                {
                    if (!rebootHandled)
                    {
                        string fb1 = PreStatusSummary.ONL_Feckback_Beforechange;
                        string fb2 = theCfgCore.thePSD.Device.Online.Device_FeedbackType().ToString();
                        if (PreStatusSummary.ONL_FeedbackDiffers)
                        {
                            rebootHandled = GUI_ReBoot_Message(true, fb1, fb2);
                        }
                    }
                }

                // The connection is forced closed before the feedback and PLC steps.
                theTcpCore.TCP.SRV_FORCE_DisConnect();

                // When all feedbacks of a multi-feedback device are disabled, the user is told
                // that a new motor can be connected.
                if (dev.FBA_IsMultiFeedbackDevice)
                {
                    if (dev.PSD_AllFeedBacksDisabled)
                    {
                        string title6 = "Feedback change";
                        string msg6 = string.Format("{0}{1}{0}{2}{0}{3}", Environment.NewLine
                                                    , "motor feedback successfully disabled."
                                                    , "new motor can be connected"
                                                    , "Press OK when ready");

                        PSD_core.GUI_ShowInformation(title6, msg6);
                    }
                }

                // The PLC program is restarted only outside batch mode.
                if (PSD_core.PSD_BatchMode.Is_NOT_Active)
                {
                    S2_DO_DL_PLC_Start();
                }
            }
            else
            {
                if (ERR_StateActive)
                {
                    ERR_WriteLogFile("CFG_DL_LOG{0}.txt");
                }
            }

            // SetResult must run before the next line; it sets result to true, and the next line
            // replaces that with the real outcome from the error counter.
            SetResult();
            result = !ERR_StateActive;
            // Signals other parts of the program that the download is done and that the online
            // device information should be refreshed.
            PSD_core.WT.STATUS_CFG_DL_Ready = true;
            PSD_core.WT.ACTION_GUI_Refresh_ODI = true;
        }


        /// <summary>
        /// Delete the Ethernet fieldbus mapping (ProfiNet / EtherNet/IP)
        /// </summary>
        public void S2_DO_DL_CFG_DeleteMapping()
        {
            // Only ProfiNet and EtherNet/IP devices are handled. If the INI key
            // PRIDANEX/DontDeleteMapping is true, only a log line is written and the mapping stays
            // as it is.
            if (theCfgCore.thePSD.Device.FB_IsProfiNet || theCfgCore.thePSD.Device.FB_IsEthernetIP)
            {
                PSD_core.LOG_Add(" CFG Delete FB Mapping", true);
                if (PSD_core.PSD_ServoManager.INI_RdBool("PRIDANEX", "DontDeleteMapping", false))
                {
                    PSD_core.LOG_Add(" Pridanex hack active (Delete mapping)", true);
                }
                else
                {
                    // 9729 and 9730 are 0x2601 and 0x2602, the objects FB_ResetMapping clears per
                    // axis; here subindexes 1 to 11 of both are set to 0.
                    for (int ix = 1; ix <= 11; ix++)
                    {
                        theTcpCore.TCP_DoWrObj2(9729, ix, "0");
                        theTcpCore.TCP_DoWrObj2(9730, ix, "0");
                    }

                    // Bit 14 of the Ethernet control word is cleared for S devices and set for all
                    // others. Example: 0x0001 stays 0x0001 on an S device and becomes 0x4001
                    // otherwise. The new value is written to the project model before being sent.
                    if (theCfgCore.thePSD.Device.Online.PSD_is_S_Device)
                    {
                        theCfgCore.thePSD.Device.FieldBus.FBI_Ethernet_Control = (ushort)(theCfgCore.thePSD.Device.FieldBus.FBI_Ethernet_Control & 0xBFFF);
                    }
                    else
                    {
                        theCfgCore.thePSD.Device.FieldBus.FBI_Ethernet_Control = (ushort)(theCfgCore.thePSD.Device.FieldBus.FBI_Ethernet_Control | 0x4000); // mapping freeze
                    }

                    if (!theTcpCore.TCP_DoWrObj2(9733, 1, theCfgCore.thePSD.Device.FieldBus.FBI_Ethernet_Control.ToString()))
                    {
                        dlErrorCnt++;
                    }
                }
            }
        }

        /// <summary>
        /// Asks for a restart after a fieldbus or feedback change (in batch mode the answer is
        /// taken as yes). Devices without safety are restarted by command 13; with safety, or when
        /// the command fails, the user is asked to power-cycle manually, except in batch mode.
        /// </summary>
        private bool GUI_ReBoot_Message(bool isMultiFeedback, string fb1, string fb2)
        {
            bool useManualReboot = true; // only in case cmd13 fails

            string title = "Important Action";
            string fbtxt = "FIELDBUS";
            if (isMultiFeedback) fbtxt = "FEEDBACK";

            string msg1 = string.Format("{0}The PSD drive has to be restarted,{0} before {3} change will take effect{0}{1} <> {2}{0}Restart drive now?",
                Environment.NewLine, fb1, fb2, fbtxt);

            bool msgResult = false;
            if (PSD_core.PSD_BatchMode.IsActive)
            {
                msgResult = true;
            }
            else
            {
                msgResult = (PSD_core.GUI_ShowConfirmation(title, msg1) == DialogResult.Yes);
            }

            if (msgResult)
            {
                // useManualReboot starts true and is cleared only when command 13 succeeds, so
                // safety devices always get the manual power-cycle message.
                if (!theCfgCore.thePSD.Device.Online.PSD_HasSafety)
                {
                    PSD_Tcp_Do_Cmd13 cmd13 = new PSD_Tcp_Do_Cmd13(dlg, theTcpCore);
                    if (cmd13.DO_Cmd_13())
                    {
                        Debug.WriteLine("  # cmd13 succesful !");
                        useManualReboot = false;
                    }
                    else
                    {
                        Debug.WriteLine("  # cmd13 failed !");
                        useManualReboot = true;
                    }
                }

                if (useManualReboot)
                {
                    if (!PSD_core.PSD_BatchMode.IsActive)
                    {
                        title = "Important Information !";
                        msg1 = string.Format("{0}Device must be switched OFF/ON{0}before Firmware change will take effect{0}Please do this manually",
                            Environment.NewLine);
                        PSD_core.GUI_ShowInformation(title, msg1);
                        Debug.WriteLine("  # MSG switch PSD off / on by user");
                    }
                }
            }

            return (useManualReboot || msgResult);
        }


        /// <summary>
        /// Stricter than PSD_CFGDownloadPossible: an axis also needs a valid inertia before
        /// S2_DO_DL_CFG_Axis writes it.
        /// </summary>
        private bool CHK_AxisIsConfigured(PSD_Ax axis)
        {
            if (!axis.CHK_MotorIsValid) return false;
            if (!axis.CHK_HasConfiguredFeedback()) return false;
            if (!axis.CHK_HasValidInertia()) return false;
            if (!axis.CHK_HasValidOperationMode()) return false;
            return true;
        }

        /// <summary>
        /// Write a log in error folder
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public string ERR_WriteLogFile(string filename)
        {
            // filename is a format string whose {0} gets the current timestamp; the file goes into
            // the error folder, and its path is stored under Error/LastLogFile and returned.
            string fn = string.Format(filename, PSD_core.DateTime_GetNowString());
            fn = Path.Combine(theTcpCore.Settings.PATH_GetErrorFolder(), fn);
            File.WriteAllLines(fn, from string s2 in dlLOG select s2);
            theTcpCore.Settings.PSD_ServoManager.INI_WrStr("Error", "LastLogFile", fn);
            return fn;
        }

        #endregion

        /// <summary>
        /// Any number other than 2 or 3, including 0 and 4, returns axis 1.
        /// </summary>
        public PSD_Ax AXIS_GetAxis(int axisno)
        {
            PSD_Ax ax = theCfgCore.thePSDAxis1;
            if (axisno == 2) ax = theCfgCore.thePSDAxis2;
            if (axisno == 3) ax = theCfgCore.thePSDAxis3;
            return ax;
        }

        #region config download for each axis

        /// <summary>
        /// Download configuration parameters for one AXIS
        /// </summary>
        /// <param name="axisno"></param>
        /// <returns></returns>
        public bool S2_DO_DL_CFG_Axis(int axisno)
        {
            // Returns true for skipped axes and also after writing; write failures are counted in
            // dlErrorCnt by TCP_PSD_WrObj, not through the return value.
            if (axisno > theCfgCore.thePSD.Device.Online.NumberOfAxis)
            {
                return true;
            }

            PSD_Ax axis = this.AXIS_GetAxis(axisno);

            string s;
            // An axis missing its motor, feedback, inertia or operation mode is only logged and
            // skipped; no axis objects are written for it.
            if (!CHK_AxisIsConfigured(axis))
            {
                s = $"Axis {axisno} not configured !";
                dlLOG.Add("");
                dlLOG.Add(s);
                dlLOG.Add("");
                PSD_core.LOG_Add(s, false);
                return true;
            }

            dlLOG.Add("");
            s = $"Download configurated axis {axisno} - {axis.MetaData.AxisNameComment}";
            GUI_ShowStatus(s);
            PSD_core.LOG_Add2(s);

            PSD_core.LOG_Add2("Feedback data");
            // The feedback type written depends on the project's device feedback type, not on the
            // online one.
            TCP_PSD_WrObj(axisno, 0x30D0, 0, (int)axis.FBA_GetFeedbackType(theCfgCore.thePSD.Device.DeviceFeedbackType));
            TCP_PSD_WrObj(axisno, 0x30D5, 0, axis.Motor.Feedback.NumberOfPoles);
            TCP_PSD_WrObj(axisno, 0x30D1, 0, axis.Motor.Feedback.InvertDirection);
            TCP_PSD_WrObj(axisno, 0x608F, 1, axis.Motor.Feedback.ResNumerator);
            TCP_PSD_WrObj(axisno, 0x608F, 2, axis.Motor.Feedback.ResDemoninator);
            TCP_PSD_WrObj(axisno, 0x30D8, 0, axis.Motor.Feedback.ErrorCompensation);
            TCP_PSD_WrObj(axisno, 0x30D6, 0, axis.Motor.Feedback.ZeroIndexTrack);

            PSD_core.LOG_Add2("Motor data");
            TCP_PSD_WrObj(axisno, 0x3084, 0, axis.Motor.MotorName);
            TCP_PSD_WrObj(axisno, 0x6402, 0, (int)axis.Motor.MotorType);
            TCP_PSD_WrObj(axisno, 0x6404, 0, axis.Motor.Manufacturer);
            TCP_PSD_WrObj(axisno, 0x6405, 0, axis.Motor.HttpMotorCatalogAdress);
            TCP_PSD_WrObj(axisno, 0x308D, 0, axis.Motor.MaxMainVoltage);
            TCP_PSD_WrObj(axisno, 0x6075, 0, axis.Motor.RatedCurrent);
            TCP_PSD_WrObj(axisno, 0x308A, 0, axis.Motor.StallCurrent);
            TCP_PSD_WrObj(axisno, 0x309A, 0, axis.Motor.PeakCurrent);
            TCP_PSD_WrObj(axisno, 0x308C, 0, axis.Motor.PeakCurrentTime);
            TCP_PSD_WrObj(axisno, 0x309B, 0, axis.Motor.ThermalTimeConstant);
            TCP_PSD_WrObj(axisno, 0x3088, 0, axis.Motor.Resistance);
            TCP_PSD_WrObj(axisno, 0x3089, 0, axis.Motor.Inductance);
            TCP_PSD_WrObj(axisno, 0x308E, 0, axis.Motor.NumberOfPoles);
            TCP_PSD_WrObj(axisno, 0x3092, 0, axis.Motor.RotMotorInertia);
            TCP_PSD_WrObj(axisno, 0x3090, 0, axis.Motor.RotMotorVoltageConstant);
            TCP_PSD_WrObj(axisno, 0x3098, 0, axis.Motor.RotRatedSpeed);
            TCP_PSD_WrObj(axisno, 0x6080, 0, axis.Motor.RotMaxMotorSpeed);

            PSD_core.LOG_Add2("Motor Brake data");
            TCP_PSD_WrObj(axisno, 0x30C8, 0, (int)axis.Motor.Brake.Type);
            TCP_PSD_WrObj(axisno, 0x30C9, 0, (int)axis.Motor.Brake.OpenTimeDelay);
            TCP_PSD_WrObj(axisno, 0x30CA, 0, (int)axis.Motor.Brake.CloseTimeDelay);

            PSD_core.LOG_Add2("Commutation data");
            TCP_PSD_WrObj(axisno, 0x30F8, 0, (int)axis.Motor.CommuSource);
            TCP_PSD_WrObj(axisno, 0x30F9, 0, axis.Motor.CommuInvertDirectionInt);
            TCP_PSD_WrObj(axisno, 0x30FA, 0, axis.Motor.CommuAngle);

            PSD_core.LOG_Add2("Temp Sensor data");
            TCP_PSD_WrObj(axisno, 0x30C0, 0, (int)axis.Motor.TempSensorType);
            TCP_PSD_WrObj(axisno, 0x30C1, 0, axis.Motor.TemperatureFaultLevel);
            TCP_PSD_WrObj(axisno, 0x30C2, 0, axis.Motor.TemperatureWarnLevel);
            TCP_PSD_WrObj(axisno, 0x30C3, 0, (int)axis.Motor.TempSensorDigFeedbackSource);

            // The first write to 0x3082 also tests whether the device has the motor extension
            // objects; only if it succeeds are the extension values written.
            PSD_Ax_MotorExt1 e = axis.Motor.Extension1;
            // write AB user selection -> succeeds only if extension is availible
            if (TCP_PSD_WrObj(axisno, 0x3082, 0, (int)e.AB_UserSelection))
            {
                PSD_core.LOG_Add2("with Motor extensions");

                // USER select motor nameplate and adtiv nameplate attributes
                TCP_PSD_WrObj(axisno, 0x3082, 0, (int)e.AB_UserSelection);

                // Alternate Motor Nameplate, nominal values
                TCP_PSD_WrObj(axisno, 0x30AA, 0, (int)e.Nameplate_Revision);
                TCP_PSD_WrObj(axisno, 0x30AB, 0, (int)e.MotorSeriesTypeModel);
                TCP_PSD_WrObj(axisno, 0x30AC, 0, (int)e.ProductionYearWeek);
                TCP_PSD_WrObj(axisno, 0x30AD, 0, (int)e.ManufacturerCode);
                TCP_PSD_WrObj(axisno, 0x6406, 0, e.MotorCalibrationDate);
                TCP_PSD_WrObj(axisno, 0x6407, 0, e.MotorServicePeriod);

                // Additive nameplate values
                TCP_PSD_WrObj(axisno, 0x30A5, 0, (int)e.AdditiveMassInertiaVariant);
                TCP_PSD_WrObj(axisno, 0x308B, 0, e.RP_Active);
                TCP_PSD_WrObj(axisno, 0x30CB, 1, e.BrakeHoldingTorque);
                TCP_PSD_WrObj(axisno, 0x30CB, 2, e.BrakeHoldingForce);
                TCP_PSD_WrObj(axisno, 0x30CC, 0, e.BrakeCurrentDemand);
                TCP_PSD_WrObj(axisno, 0x30CD, 1, e.BrakeUnitInertia);
                TCP_PSD_WrObj(axisno, 0x30CD, 2, e.BrakeUnitMass);
                TCP_PSD_WrObj(axisno, 0x3093, 0, e.AdditiveRotorInertia1);
                TCP_PSD_WrObj(axisno, 0x3094, 0, e.AdditiveRotorInertia2);
                TCP_PSD_WrObj(axisno, 0x3083, 6, e.AdditiveForcerMass1);
                TCP_PSD_WrObj(axisno, 0x3083, 7, e.AdditiveForcerMass2);
                TCP_PSD_WrObj(axisno, 0x30CE, 0, e.ControlDampingFactorEMN.ToString());

                // Alternative Charakteristik
                TCP_PSD_WrObj(axisno, 0x3081, 0, (int)e.AB_SectionAvailable);
                TCP_PSD_WrObj(axisno, 0x3082, 0, (int)e.AB_UserSelection);

                // Additive protection values
                TCP_PSD_WrObj(axisno, 0x30A0, 0, (int)e.FieldWeakening_OptimalTorque);
                TCP_PSD_WrObj(axisno, 0x30A2, 1, (int)e.AlphaAngleRated_115V);
                TCP_PSD_WrObj(axisno, 0x30A2, 2, (int)e.AlphaAngleRated_230V);
                TCP_PSD_WrObj(axisno, 0x30A2, 3, (int)e.AlphaAngleRated_400V);
                TCP_PSD_WrObj(axisno, 0x30A2, 4, (int)e.AlphaAngleRated_480V);
                TCP_PSD_WrObj(axisno, 0x30A2, 5, (int)e.AlphaAnglePeak);

                // Rotary Motor speed/torque/current
                TCP_PSD_WrObj(axisno, 0x309D, 1, e.ROT_RatedSpeed_115V);
                TCP_PSD_WrObj(axisno, 0x3086, 1, e.LIN_RatedSpeed_115V);

                TCP_PSD_WrObj(axisno, 0x309D, 2, e.ROT_RatedTorque_115V);
                TCP_PSD_WrObj(axisno, 0x3086, 2, e.LIN_RatedForce_115V);

                TCP_PSD_WrObj(axisno, 0x309D, 3, e.ROT_RatedCurrent_115V);
                TCP_PSD_WrObj(axisno, 0x3086, 3, e.LIN_RatedCurrent_115V);

                TCP_PSD_WrObj(axisno, 0x309D, 4, e.ROT_RatedSpeed_230V);
                TCP_PSD_WrObj(axisno, 0x3086, 4, e.LIN_RatedSpeed_230V);

                TCP_PSD_WrObj(axisno, 0x309D, 5, e.ROT_RatedTorque_230V);
                TCP_PSD_WrObj(axisno, 0x3086, 5, e.LIN_RatedForce_230V);

                TCP_PSD_WrObj(axisno, 0x309D, 6, e.ROT_RatedCurrent_230V);
                TCP_PSD_WrObj(axisno, 0x3086, 6, e.LIN_RatedCurrent_230V);

                TCP_PSD_WrObj(axisno, 0x309D, 7, e.ROT_RatedSpeed_400V);
                TCP_PSD_WrObj(axisno, 0x3086, 7, e.LIN_RatedSpeed_400V);

                TCP_PSD_WrObj(axisno, 0x309D, 8, e.ROT_RatedTorque_400V);
                TCP_PSD_WrObj(axisno, 0x3086, 8, e.LIN_RatedForce_400V);

                TCP_PSD_WrObj(axisno, 0x309D, 9, e.ROT_RatedCurrent_400V);
                TCP_PSD_WrObj(axisno, 0x3086, 9, e.LIN_RatedCurrent_400V);

                TCP_PSD_WrObj(axisno, 0x309D, 10, e.ROT_RatedSpeed_480V);
                TCP_PSD_WrObj(axisno, 0x3086, 10, e.LIN_RatedSpeed_480V);

                TCP_PSD_WrObj(axisno, 0x309D, 11, e.ROT_RatedTorque_480V);
                TCP_PSD_WrObj(axisno, 0x3086, 11, e.LIN_RatedForce_480V);

                TCP_PSD_WrObj(axisno, 0x309D, 12, e.ROT_RatedCurrent_480V);
                TCP_PSD_WrObj(axisno, 0x3086, 12, e.LIN_RatedCurrent_480V);

                TCP_PSD_WrObj(axisno, 0x309C, 3, e.SaturationMinimalInductance);
                TCP_PSD_WrObj(axisno, 0x309C, 4, e.StartSaturation);
                TCP_PSD_WrObj(axisno, 0x309C, 5, e.EndSaturation);

                // Without an alternative characteristic section, its values are reset in the
                // project model before they are written, so the device gets the reset values.
                if (e.AB_SectionIsNotAvailable)
                {
                    e.AB_ResetValues();
                }
                TCP_PSD_WrObj(axisno, 0x309E, 1, e.AB_SectionUsageDescription);
                TCP_PSD_WrObj(axisno, 0x309E, 2, e.AB_StallCurrent);
                TCP_PSD_WrObj(axisno, 0x309E, 4, e.AB_PeakCurrent);
                TCP_PSD_WrObj(axisno, 0x309E, 3, e.AB_PeakCurrentTime);
                TCP_PSD_WrObj(axisno, 0x309E, 5, e.AB_ThermalTimeConstant);


                TCP_PSD_WrObj(axisno, 0x309F, 1, e.AB_ROT_RatedSpeed_115V);
                TCP_PSD_WrObj(axisno, 0x30A4, 1, e.AB_LIN_RatedSpeed_115V);

                TCP_PSD_WrObj(axisno, 0x309F, 2, e.AB_ROT_RatedTorque_115V);
                TCP_PSD_WrObj(axisno, 0x30A4, 2, e.AB_LIN_RatedForce_115V);

                TCP_PSD_WrObj(axisno, 0x309F, 3, e.AB_ROT_RatedCurrent_115V);
                TCP_PSD_WrObj(axisno, 0x30A4, 3, e.AB_LIN_RatedCurrent_115V);

                TCP_PSD_WrObj(axisno, 0x309F, 4, e.AB_ROT_RatedSpeed_230V);
                TCP_PSD_WrObj(axisno, 0x30A4, 4, e.AB_LIN_RatedSpeed_230V);

                TCP_PSD_WrObj(axisno, 0x309F, 5, e.AB_ROT_RatedTorque_230V);
                TCP_PSD_WrObj(axisno, 0x30A4, 5, e.AB_LIN_RatedForce_230V);

                TCP_PSD_WrObj(axisno, 0x309F, 6, e.AB_ROT_RatedCurrent_230V);
                TCP_PSD_WrObj(axisno, 0x30A4, 6, e.AB_LIN_RatedCurrent_230V);

                TCP_PSD_WrObj(axisno, 0x309F, 7, e.AB_ROT_RatedSpeed_400V);
                TCP_PSD_WrObj(axisno, 0x30A4, 7, e.AB_LIN_RatedSpeed_400V);

                TCP_PSD_WrObj(axisno, 0x309F, 8, e.AB_ROT_RatedTorque_400V);
                TCP_PSD_WrObj(axisno, 0x30A4, 8, e.AB_LIN_RatedForce_400V);

                TCP_PSD_WrObj(axisno, 0x309F, 9, e.AB_ROT_RatedCurrent_400V);
                TCP_PSD_WrObj(axisno, 0x30A4, 9, e.AB_LIN_RatedCurrent_400V);

                TCP_PSD_WrObj(axisno, 0x309F, 10, e.AB_ROT_RatedSpeed_480V);
                TCP_PSD_WrObj(axisno, 0x30A4, 10, e.AB_LIN_RatedSpeed_480V);

                TCP_PSD_WrObj(axisno, 0x309F, 11, e.AB_ROT_RatedTorque_480V);
                TCP_PSD_WrObj(axisno, 0x30A4, 11, e.AB_LIN_RatedForce_480V);

                TCP_PSD_WrObj(axisno, 0x309F, 12, e.AB_ROT_RatedCurrent_480V);
                TCP_PSD_WrObj(axisno, 0x30A4, 12, e.AB_LIN_RatedCurrent_480V);

                // parameter for Overload-Alternative characteristic
                TCP_PSD_WrObj(axisno, 0x309E, 6, e.AB_SaturationMinimalInductance);
                TCP_PSD_WrObj(axisno, 0x309E, 7, e.AB_StartSaturation);
                TCP_PSD_WrObj(axisno, 0x309E, 8, e.AB_EndSaturation);

                TCP_PSD_WrObj(axisno, 0x3087, 0, (int)e.Get_LdLqRatio());

                TCP_PSD_WrObj(axisno, 0x30CB, 2, e.BrakeHoldingForce);
                TCP_PSD_WrObj(axisno, 0x30CB, 1, e.BrakeHoldingTorque);

                // The rated current and torque/force from the extension are written to 0x6075 and
                // 0x6076, replacing the motor's rated current written earlier in this method.
                TCP_PSD_WrObj(axisno, 0x6075, 0, e.RP__Current);        // Nominal current
                TCP_PSD_WrObj(axisno, 0x6076, 0, e.RP__TorqueForce);

                // The rated speed goes to the linear or the rotary object, and the other one is
                // written 0, so the device never keeps a stale speed from the other motor type.
                if (axis.Motor.MotorTypeIsLinear)
                {
                    TCP_PSD_WrObj(axisno, 0x30A3, 0, e.RP__Speed);
                    TCP_PSD_WrObj(axisno, 0x3098, 0, 0);
                }

                if (axis.Motor.MotorTypeIsRotative)
                {
                    TCP_PSD_WrObj(axisno, 0x3098, 0, e.RP__Speed);
                    TCP_PSD_WrObj(axisno, 0x30A3, 0, 0);
                }

                TCP_PSD_WrObj(axisno, 0x30A6, 1, axis.Motor.Choke.Inductance);
                TCP_PSD_WrObj(axisno, 0x30A6, 2, axis.Motor.Choke.Resistance);
                TCP_PSD_WrObj(axisno, 0x3203, 0, axis.Limits.SpeedLimit2);
            }
            else
            {
                // Without extensions the rated values still come from Extension1, and a linear
                // speed goes to 0x3083 subindex 4 instead of 0x30A3.
                PSD_core.LOG_Add2("without Motor extensions");

                TCP_PSD_WrObj(axisno, 0x6075, 0, e.RP__Current);        // Nominal current
                TCP_PSD_WrObj(axisno, 0x6076, 0, e.RP__TorqueForce);

                if (axis.Motor.MotorTypeIsLinear)
                {
                    TCP_PSD_WrObj(axisno, 0x3083, 4, e.RP__Speed);
                    TCP_PSD_WrObj(axisno, 0x3098, 0, 0);
                }

                if (axis.Motor.MotorTypeIsRotative)
                {
                    TCP_PSD_WrObj(axisno, 0x3098, 0, e.RP__Speed);
                    TCP_PSD_WrObj(axisno, 0x3083, 4, 0);
                }
            }

            PSD_core.LOG_Add2("Mechanical System");
            TCP_PSD_WrObj(axisno, 0x3120, 3, axis.UserUnit.InertiaUnknownInt);
            // Linear motors get load, voltage constant, pitch, speed and external load limits;
            // otherwise the inertia range is written and the same linear objects are set to 0.
            if (axis.Motor.MotorTypeIsLinear)
            {
                PSD_core.LOG_Add2("--> Linear motor");
                TCP_PSD_WrObj(axisno, 0x3083, 3, axis.Motor.LinMotorLoad_g);
                TCP_PSD_WrObj(axisno, 0x3083, 2, axis.Motor.LinMotorVoltageConstant);
                // Linear motor specific parameters
                TCP_PSD_WrObj(axisno, 0x3083, 1, axis.Motor.LinPitch);
                TCP_PSD_WrObj(axisno, 0x3083, 5, axis.Motor.LinMaxSpeed);
                TCP_PSD_WrObj(axisno, 0x3120, 13, axis.Motor.LinMinimumExternalLoad);
                TCP_PSD_WrObj(axisno, 0x3120, 14, axis.Motor.LinMaximumExternalLoad);
            }
            else // motor.MotorType == eMotorType.Rotative
            {
                PSD_core.LOG_Add2("--> Rotative motor");
                TCP_PSD_WrObj(axisno, 0x3120, 1, axis.UserUnit.InertiaMinimum);
                TCP_PSD_WrObj(axisno, 0x3120, 2, axis.UserUnit.InertiaMaximum);
                TCP_PSD_WrObj(axisno, 0x3083, 3, 0);
                TCP_PSD_WrObj(axisno, 0x3083, 2, 0);   // not rotative
                TCP_PSD_WrObj(axisno, 0x3083, 1, 0);   // not rotative
                TCP_PSD_WrObj(axisno, 0x3083, 5, 0);
                TCP_PSD_WrObj(axisno, 0x3120, 13, 0);
                TCP_PSD_WrObj(axisno, 0x3120, 14, 0);
            }

            // In plugin mode the scaling fields of the project's user unit are overwritten with
            // the plugin scaling and fixed defaults (no inversion, modulo 0/1) before they are
            // written.
            if (PSD_core.PSD_Plugin_Mode_Active)
            {
                PSD_core.LOG_Add2("Plugin ");
                axis.UserUnit.Feed = axis.UserUnit.SM_ScalingIncs;
                axis.UserUnit.DrivingShaftRevolutions = axis.UserUnit.SM_ScalingMotorTurns1;
                axis.UserUnit.InvertMotorRotation = 0; // "not inverted";
                axis.UserUnit.DriveModulo_Numerator = 0;
                axis.UserUnit.DriveModulo_Denominator = 1;
            }

            PSD_core.LOG_Add2("World settings");
            TCP_PSD_WrObj(axisno, 0x607E, 0, (uint)axis.UserUnit.InvertMotorRotation);
            TCP_PSD_WrObj(axisno, 0x6092, 1, axis.UserUnit.Feed);
            TCP_PSD_WrObj(axisno, 0x6092, 2, axis.UserUnit.DrivingShaftRevolutions);
            TCP_PSD_WrObj(axisno, 0x3120, 11, axis.UserUnit.DriveModulo_Numerator);
            TCP_PSD_WrObj(axisno, 0x3120, 12, axis.UserUnit.DriveModulo_Denominator);

            // The user unit ratio, name and motor shaft ratio are written only to firmware that
            // passes FW_igt_V01_09_01; older firmware keeps the values it already has.
            if (theCfgCore.thePSD.Device.Online.FW_igt_V01_09_01)
            {
                PSD_core.LOG_Add2("FW >= v1.9.1");

                TCP_PSD_WrObj(axisno, 0x3102, 1, axis.UserUnit.UU_Numerator);
                TCP_PSD_WrObj(axisno, 0x3102, 2, axis.UserUnit.UU_Denominator);
                TCP_PSD_WrObj(axisno, 0x3102, 3, axis.UserUnit.UU_StringName_Achse);

                TCP_PSD_WrObj(axisno, 0x3100, 1, axis.UserUnit.UU_MotorShaft_Numerator);
                TCP_PSD_WrObj(axisno, 0x3100, 2, axis.UserUnit.UU_MotorShaft_Denominator);
            }
            else
            {
                PSD_core.LOG_Add2("FW < v1.9.1");
                // Alten Wert belassen
            }

            PSD_core.LOG_Add2("Limits / Supervision settings");
            TCP_PSD_WrObj(axisno, 0x6067, 0, axis.Supervision.PositionWindow);
            TCP_PSD_WrObj(axisno, 0x6068, 0, axis.Supervision.PositionWindowTime);

            TCP_PSD_WrObj(axisno, 0x606F, 0, (int)axis.Supervision.VelocityTreshhold);
            TCP_PSD_WrObj(axisno, 0x6070, 0, (int)axis.Supervision.VelocityThresholdTime);

            TCP_PSD_WrObj(axisno, 0x606D, 0, (int)axis.Supervision.VelocityWindow);
            TCP_PSD_WrObj(axisno, 0x606E, 0, (int)axis.Supervision.VelocityWindowTime);

            TCP_PSD_WrObj(axisno, 0x3202, 1, axis.Supervision.AboveVelocityTreshhold);
            TCP_PSD_WrObj(axisno, 0x3202, 2, (int)axis.Supervision.AboveVelocityThresholdTime);

            TCP_PSD_WrObj(axisno, 0x607D, 1, axis.Limits.SWLimitNeg);
            TCP_PSD_WrObj(axisno, 0x607D, 2, axis.Limits.SWLimitPos);

            TCP_PSD_WrObj(axisno, 0x3200, 0, axis.Supervision.PosSpeed);
            TCP_PSD_WrObj(axisno, 0x3201, 0, axis.Supervision.NegSpeed);
            TCP_PSD_WrObj(axisno, 0x3210, 0, (int)axis.Supervision.CurrentMax);
            TCP_PSD_WrObj(axisno, 0x3211, 0, (int)axis.Supervision.CurrentMin);

            TCP_PSD_WrObj(axisno, 0x6065, 0, axis.Supervision.FollowingErrorWindow);
            TCP_PSD_WrObj(axisno, 0x6066, 0, (int)axis.Supervision.FollowingErrorWindowTime);

            TCP_PSD_WrObj(axisno, 0x3428, 0, axis.JerkRamps.StopAccDec);
            TCP_PSD_WrObj(axisno, 0x3438, 0, axis.JerkRamps.ErrorAccDec);

            PSD_core.LOG_Add2("Homing settings");
            TCP_PSD_WrObj(axisno, 0x6099, 1, axis.Homing.MnSpeedSearchForSwitch);
            TCP_PSD_WrObj(axisno, 0x6099, 2, axis.Homing.MnSpeedSearchForZero);
            TCP_PSD_WrObj(axisno, 0x3458, 0, axis.Homing.MnPosition);
            TCP_PSD_WrObj(axisno, 0x607C, 0, axis.Homing.MnOffset);
            // The homing mode is converted by DL_HomingMode before being written.
            TCP_PSD_WrObj(axisno, 0x6098, 0, (int)axis.Homing.DL_HomingMode(axis.Homing.HomingMode));
            TCP_PSD_WrObj(axisno, 0x609A, 0, axis.JerkRamps.HomingAccDec);
            TCP_PSD_WrObj(axisno, 0x345A, 0, (int)axis.Homing.MnSwitchAdjustment);
            TCP_PSD_WrObj(axisno, 0x345B, 0, Bool2Int(axis.Homing.MnPosTargetAfterHoming));
            TCP_PSD_WrObj(axisno, 0x345C, 1, Bool2Int(axis.Homing.MnUseTorqueLimitAsHoming));
            TCP_PSD_WrObj(axisno, 0x345C, 2, (int)axis.Homing.MnTorqueLimit);
            TCP_PSD_WrObj(axisno, 0x3121, 1, Bool2Int(axis.Homing.MultiTurnEmulation));
            TCP_PSD_WrObj(axisno, 0x3121, 2, axis.Homing.MultiTurnEmulationWindow);
            TCP_PSD_WrObj(axisno, 0x3122, 1, Bool2Int(axis.Homing.StoreEncoderPosAfterHoming));
            TCP_PSD_WrObj(axisno, 0x3459, 0, axis.JerkRamps.HomingJerk);

            PSD_core.LOG_Add2("Jerk / Ramps settings");
            TCP_PSD_WrObj(axisno, 0x60A4, 1, axis.JerkRamps.PositioningJerk);
            TCP_PSD_WrObj(axisno, 0x3469, 0, axis.JerkRamps.JogJerk);
            TCP_PSD_WrObj(axisno, 0x344A, 0, axis.JerkRamps.VelocityJerk);
            TCP_PSD_WrObj(axisno, 0x34A9, 0, axis.JerkRamps.GearingJerk);

            PSD_core.LOG_Add2("Velocity settings");
            TCP_PSD_WrObj(axisno, 0x346A, 0, axis.JerkRamps.JogVelocity);

            PSD_core.LOG_Add2("Accel Decel ramp settings");
            TCP_PSD_WrObj(axisno, 0x6083, 0, axis.JerkRamps.PositioningAcc);
            TCP_PSD_WrObj(axisno, 0x6084, 0, axis.JerkRamps.PositioningDec);
            TCP_PSD_WrObj(axisno, 0x3468, 0, axis.JerkRamps.JogAcceleration);
            TCP_PSD_WrObj(axisno, 0x346E, 0, axis.JerkRamps.JogDeceleration);
            TCP_PSD_WrObj(axisno, 0x3448, 0, axis.JerkRamps.VelocityAccDec);
            TCP_PSD_WrObj(axisno, 0x34A8, 0, axis.JerkRamps.GearingAccDec);

            PSD_core.LOG_Add2("Position settings");
            TCP_PSD_WrObj(axisno, 0x3418, 0, (uint)axis.JerkRamps.ResetPositionMode);
            TCP_PSD_WrObj(axisno, 0x341E, 0, (uint)axis.JerkRamps.RelativeOptionValue);
            TCP_PSD_WrObj(axisno, 0x341B, 0, (uint)axis.JerkRamps.RotaryAxisDirectionOption);

            PSD_core.LOG_Add2("Inputs");
            TCP_PSD_WrObj(axisno, 0x31C0, 1, (int)axis.IOconfig.Input1);
            TCP_PSD_WrObj(axisno, 0x31C0, 2, (int)axis.IOconfig.Input2);
            TCP_PSD_WrObj(axisno, 0x31C0, 3, (int)axis.IOconfig.Input3);
            TCP_PSD_WrObj(axisno, 0x31C0, 4, (int)axis.IOconfig.Input4);
            TCP_PSD_WrObj(axisno, 0x31C0, 5, Bool2Int(axis.IOconfig.Input1Debounce));
            TCP_PSD_WrObj(axisno, 0x31C0, 6, Bool2Int(axis.IOconfig.Input2Debounce));
            TCP_PSD_WrObj(axisno, 0x31C0, 7, Bool2Int(axis.IOconfig.Input3Debounce));
            TCP_PSD_WrObj(axisno, 0x31C0, 8, Bool2Int(axis.IOconfig.Input4Debounce));
            TCP_PSD_WrObj(axisno, 0x31C0, 9, axis.IOconfig.InputDebounceTime);

            PSD_core.LOG_Add2("Error reactions");
            // Each error reaction is a pair of writes to 0x32FA: subindex 1 selects the error
            // code, and subindex 2 sets its reaction, so the two must stay in this order.
            DO_DL_AxisErrorReaction(axisno, 0x73A3, axis);
            DO_DL_AxisErrorReaction(axisno, 0x73A4, axis);
            DO_DL_AxisErrorReaction(axisno, 0x54A0, axis);
            DO_DL_AxisErrorReaction(axisno, 0x54A1, axis);
            DO_DL_AxisErrorReaction(axisno, 0x8611, axis);
            DO_DL_AxisErrorReaction(axisno, 0x7121, axis);
            DO_DL_AxisErrorReaction(axisno, 0x2381, axis);
            DO_DL_AxisErrorReaction(axisno, 0x7583, axis);
            DO_DL_AxisErrorReaction(axisno, 0x7181, axis);
            DO_DL_AxisErrorReaction(axisno, 0x7311, axis);


            // PLC devices also get the 16 error codes 0xFFF0 to 0xFFFF, giving 26 reactions per
            // axis instead of 10.
            if (theCfgCore.thePSD.Device.Online.PSD_PLC_Device)
            {
                for (int ix = 0xFFF0; ix <= 0xFFFF; ix++)
                {
                    DO_DL_AxisErrorReaction(axisno, ix, axis);
                }
            }

            PSD_core.LOG_Add2("Fieldbus data");
            // With mapping via the master, only the drive's own mapping is reset and the operating
            // mode and drive profile are written; otherwise the mapping objects are cleared and
            // the project mapping is written.
            if (axis.Fieldbus.OM_MappingViaMaster) // use client mapping
            {
                FB_ResetMapping(theCfgCore.thePSD.Device.Online.PSD_is_S_Device, axisno);
                S3_DO_WriteOperatingMode(axisno);
                TCP_PSD_WrObj(axisno, 0x3403, 0, (int)axis.Fieldbus.SelDriveProfile);
            }
            else // use mapping definition of drive
            {
                S3_DO_ResetMappingObjects(axisno);
                // The CANopen PDO table is shared by the device, so only axis 1 writes it, through
                // object indexes fixed to axis 1.
                if (theCfgCore.thePSD.Device.FB_IsCANopen)
                {
                    if (axisno == 1)
                    {
                        S3_DO_CFG_DownloadCANopenMapping();
                    }
                    // else nothing - done via axis 1
                }
                else
                {
                    S3_DO_WriteMappingTable(axisno);
                }
            }
            // Called after each axis; while DL_FieldBusError is set, it writes an error log and
            // offers to open it.
            GUI_AskAndShowMappingDownload();

            // --- ONLINE PLC MAPPINGS
            S3_DO_PLC_RecipeTable_Download(axisno);

            PSD_core.LOG_Add2("Meta data");
            // User ansprechbarer AXIS Name
            TCP_PSD_WrObj(axisno, 0x3060, 0, axis.MetaData.AxisNameComment);
            dlLOG.Add("AxisName: " + axis.MetaData.AxisNameComment);

            //  Meta-Data: last download, user
            axis.MetaData.LastDownload = PSD_core.DateTime_GetNowString();
            // Download time and user are stored in the project model before CfgMetaData1 is
            // written to the device.
            axis.MetaData.LastDownloadUser = Environment.UserName;
            TCP_PSD_WrObj(axisno, 0x3061, 0, axis.MetaData.CfgMetaData1);
            dlLOG.Add("AxisMETA: " + axis.MetaData.CfgMetaData1);
            return true;
        }
        #endregion

        public bool S2_DO_DL_CFG_IOBOARD()
        {
            bool ret = true;
            // Each fitted I/O board is written by the per-board overload; its result is not used,
            // and this method returns true.
            if (theCfgCore.thePSD.Device.PSD_HasIOBoard1)
            {
                S2_DO_DL_CFG_IOBOARD(1);
            }
            if (theCfgCore.thePSD.Device.PSD_HasIOBoard2)
            {
                S2_DO_DL_CFG_IOBOARD(2);
            }

            return ret;
        }

        /// <summary>
        /// Board 1 uses the base index, and board 2 the same index plus 0x20. Example: 0x2908 gives
        /// 0x2928 for board 2.
        /// </summary>
        private int ioIDX(int ioboardno, int idx)
        {
            if (ioboardno == 1) return idx;
            return idx + 0x20;
        }

        /// <summary>
        /// Writes digital I/O, encoder, SSI, encoder simulation, load control and external setpoint
        /// settings of one board through TCP_DoWrObj2 directly, so failures here are not counted in
        /// dlErrorCnt, except for the two target-axis writes.
        /// </summary>
        public bool S2_DO_DL_CFG_IOBOARD(int ioboardno)
        {
            dlLOG.Add("");
            string s = string.Format("Download IOboard {0} config", ioboardno);
            GUI_ShowStatus(s);
            PSD_core.LOG_Add2(s);

            PSD_DEV_IOBoard ioboard = theCfgCore.thePSD.Device.IOboard(ioboardno);
            int ohoffset = ioIDX(ioboardno, 0x2900);

            PSD_core.LOG_Add2("DigitalIO");
            theTcpCore.TCP_DoWrObj2(ohoffset, 2, ioboard.DigitalIO.InvertMask.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 3, ioboard.DigitalIO.DebounceTime.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 4, ioboard.DigitalIO.DebounceMask.ToString());

            ohoffset = ioIDX(ioboardno, 0x2908);
            PSD_core.LOG_Add2("EncoderConfig");
            theTcpCore.TCP_DoWrObj2(ohoffset, 1, ioboard.EncoderConfig.EncoderMode.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 2, ioboard.EncoderConfig.EncoderType.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 3, PSD_core.CVT_Bool2Str(ioboard.EncoderConfig.IsLinear));
            theTcpCore.TCP_DoWrObj2(ohoffset, 4, ioboard.EncoderConfig.VmaxLinearEncoder.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 5, ioboard.EncoderConfig.Resolution.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 6, PSD_core.CVT_Bool2Str(ioboard.EncoderConfig.Invert));

            ohoffset = ioIDX(ioboardno, 0x2909);
            PSD_core.LOG_Add2("SSIConfig");
            theTcpCore.TCP_DoWrObj2(ohoffset, 1, ioboard.SSIConfig.Baudrate.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 2, ioboard.SSIConfig.Ta.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 5, ioboard.SSIConfig.Wordlength.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 6, ioboard.SSIConfig.MultiturnBits.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 7, PSD_core.CVT_Bool2Str(ioboard.SSIConfig.IsGraycode));

            ohoffset = ioIDX(ioboardno, 0x2910);
            PSD_core.LOG_Add2("EncSim");
            theTcpCore.TCP_DoWrObj2(ohoffset, 1, ioboard.EncSim.SourceSel.ToString());

            // ---- Load Control
            ohoffset = ioIDX(ioboardno, 0x2911);
            // With load control in use, its target axis, ratio and switch are written, and the
            // threshold and velocity limit go to object 0x3852 of the target axis.
            if (ioboard.ENC_LoadControl_Used)
            {
                PSD_core.LOG_Add2("LoadControl used");
                theTcpCore.TCP_DoWrObj2(ohoffset, 1, ioboard.LoadControl.LC_TargetAxis.ToString());
                theTcpCore.TCP_DoWrObj2(ohoffset, 2, ioboard.LoadControl.LC_Numerator.ToString());
                theTcpCore.TCP_DoWrObj2(ohoffset, 3, ioboard.LoadControl.LC_Denominator.ToString());

                TCP_PSD_WrObj((int)ioboard.LoadControl.LC_TargetAxis, 0x3852, 5, ioboard.LoadControl.LC_DeviationErrorThreshold.ToString());
                TCP_PSD_WrObj((int)ioboard.LoadControl.LC_TargetAxis, 0x3852, 3, ioboard.LoadControl.LC_VelocityLimit.ToString());
                theTcpCore.TCP_DoWrObj2(ohoffset, 5, PSD_core.CVT_Bool2Str(ioboard.LoadControl.LC_ActiveSwitch));

            }
            else
            {
                // Without load control, the target axis 0 and an inactive switch are stored in the
                // project model and written, so the device does not keep an old load control.
                PSD_core.LOG_Add2("LoadControl not used -> Reset");
                ioboard.LoadControl.LC_TargetAxis = 0;
                theTcpCore.TCP_DoWrObj2(ohoffset, 1, ioboard.LoadControl.LC_TargetAxis.ToString());
                ioboard.LoadControl.LC_ActiveSwitch = false;
                theTcpCore.TCP_DoWrObj2(ohoffset, 5, PSD_core.CVT_Bool2Str(ioboard.LoadControl.LC_ActiveSwitch));
            }

            // External Setpoint
            ohoffset = ioIDX(ioboardno, 0x2912);
            PSD_core.LOG_Add2("ExternalSetpoint");
            theTcpCore.TCP_DoWrObj2(ohoffset, 1, ioboard.ExternalSetpoint.Source.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 2, ioboard.ExternalSetpoint.AnalogSource.ToString());
            // The analog range goes to subindex 4 of the board object at RangeIdx, shifted for
            // board 2 by ioIDX, not to the external setpoint object.
            theTcpCore.TCP_DoWrObj2(ioIDX(ioboardno, ioboard.ExternalSetpoint.RangeIdx), 4, ioboard.ExternalSetpoint.AnalogRange.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 3, ioboard.ExternalSetpoint.SpeedAnalogscaling.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 4, ioboard.ExternalSetpoint.TorqueAnalogscaling.ToString());
            theTcpCore.TCP_DoWrObj2(ohoffset, 5, ioboard.ExternalSetpoint.PLC_TA.ToString());

            PSD_core.LOG_Add2(" -- End of I/O config --");

            return true;
        }

        #region Download of CANopen configuration

        /// <summary>
        /// Writes the four RPDO (0x1600..0x1603) and four TPDO (0x1A00..0x1A03) mappings with four
        /// entries each, the TPDO timing, the CAN bit rate and axis 1's operating mode. It returns
        /// false if any of the earlier writes failed.
        /// </summary>
        public bool S3_DO_CFG_DownloadCANopenMapping()
        {
            if (!theCfgCore.thePSD.Device.FB_IsCANopen) return true;

            PSD_core.LOG_Add2("Download CANopen config: ");

            bool result = true;
            PSD_FB_MappingObj mapObj;
            int colindex = 0x1600;
            uint dliu32 = 0;

            // Used PDO map
            for (int pdon = 1; pdon <= 4; pdon++)
            {
                // Following the CANopen rule, subindex 0 is set to 0 before the entries change and
                // is set to the number of used entries afterwards.
                colindex = 0x1600 + pdon - 1;
                // Reset used PDO counter
                if (!TCP_PSD_WrObj(1, colindex, 0, 0)) { result = false; }
                // for each Map
                for (int n = 1; n <= 4; n++)
                {
                    dliu32 = 0;
                    // An unmapped entry is written as 0.
                    mapObj = theCfgCore.thePSD.Device.FB_CANopen.Get_RTxPDOn_si(true, pdon, n);
                    if (mapObj != null)
                    {
                        dliu32 = mapObj.GetMappingValue();
                    }
                    // RPDO
                    if (!TCP_PSD_WrObj(1, colindex, n, dliu32)) { result = false; }
                }

                // Set number of used maps
                if (!TCP_PSD_WrObj(1, colindex, 0, theCfgCore.thePSD.Device.FB_CANopen.Get_used_PDOs(true, pdon))) { result = false; }
            }

            // Used PDO map
            for (int pdon = 1; pdon <= 4; pdon++)
            {
                colindex = 0x1A00 + pdon - 1;
                // Reset used PDO counter
                if (!TCP_PSD_WrObj(1, colindex, 0, 0)) { result = false; }
                // for each Map
                for (int n = 1; n <= 4; n++)
                {
                    dliu32 = 0;
                    mapObj = theCfgCore.thePSD.Device.FB_CANopen.Get_RTxPDOn_si(false, pdon, n);
                    if (mapObj != null)
                    {
                        dliu32 = mapObj.GetMappingValue();
                    }
                    // TPDOs
                    if (!TCP_PSD_WrObj(1, colindex, n, dliu32)) { result = false; }
                }
                // Set usedPDO counter to number of PDOs
                if (!TCP_PSD_WrObj(1, colindex, 0, theCfgCore.thePSD.Device.FB_CANopen.Get_used_PDOs(false, pdon))) { result = false; }

                // PDO TX time

                // Inhibit & PDO transition time
                ushort EvTimer = 0, InhibitTime = 0, TxTime = 0;
                // The TPDO time goes either to the inhibit time (subindex 3) or to the event timer
                // (subindex 5) of 0x1800..0x1803, and the other one is written 0. Example: time 10
                // with inhibit gives sub 3 = 10 and sub 5 = 0.
                TxTime = theCfgCore.thePSD.Device.FB_CANopen.GetValue_TxPDO_Time(pdon);
                if (theCfgCore.thePSD.Device.FB_CANopen.UseInhibit_TxPDOn(pdon))
                {
                    InhibitTime = TxTime;
                }
                else
                {
                    EvTimer = TxTime;
                }
                colindex = 0x1800 + pdon - 1;
                if (!TCP_PSD_WrObj(1, colindex, 3, (int)InhibitTime)) { result = false; }
                if (!TCP_PSD_WrObj(1, colindex, 5, (int)EvTimer)) { result = false; }
            }

            // CAN Bit Rate
            if (!TCP_PSD_WrObj(1, 0x25A0, 2, (int)theCfgCore.thePSD.Device.FB_CANopen.BitRate)) { result = false; }

            if (!TCP_PSD_WrObj(1, 0x3C1E, 0, (int)theCfgCore.thePSD.Axis1.Fieldbus.OperationMode)) { return result; }

            return result;
        }

        #endregion

        #region Local functions

        /// <summary>
        /// On a fieldbus mapping error write the error log and offer to show it
        /// </summary>
        private void GUI_AskAndShowMappingDownload()
        {
            // The log file contains all of dlLOG, including the failed write lines added by
            // TCP_PSD_WrObj.
            if (DL_FieldBusError)
            {
                string fileName = ERR_WriteLogFile("DL_FB_Mapping{0}.txt");

                if (PSD_core.GUI_ShowConfirmation("Error: Download fieldbus mapping table", "Do you want to show error log ?") == DialogResult.Yes)
                {
                    try
                    {
                        Process.Start(fileName);
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                    }
                }
            }
        }


        /// <summary>
        /// The reaction is looked up in the axis's error reactions by the error code; a failed
        /// reaction write is also printed as debug output with the code in hex.
        /// </summary>
        private void DO_DL_AxisErrorReaction(int axisno, int canOpenId, PSD_Ax axis)
        {
            TCP_PSD_WrObj(axisno, 0x32FA, 1, canOpenId);

            eErrorReaction er = axis.ErrorReactions.GetValue(canOpenId);
            if (!TCP_PSD_WrObj(axisno, 0x32FA, 2, (int)er))
            {
                Debug.WriteLine("# ERR EReact: " + canOpenId.ToString("X4") + " = " + er.ToString());
            }

        }

        /// <summary>
        /// Basic devices get no PLC writes. Plugin mode stops after the cycle time settings, a
        /// downgraded PLC triggers a file delete through identification, and otherwise the PLC
        /// files are downloaded only when the dialog's PLC checkbox is checked.
        /// </summary>
        private void S2_DO_DL_PLC_Files()
        {
            // Cleared first so that an early return leaves it false.
            PLC_Download_Succesful = false;
            if (theCfgCore.thePSD.Device.PSD_IsBasic) return;

            theTcpCore.TCP_DoWrObj2(0x2810, 0, theCfgCore.thePSD.Device.PLC.x2810_0.ToString());
            theTcpCore.TCP_DoWrObj2(0x2812, 0, theCfgCore.thePSD.Device.PLC.PCL_CycleTimeJitter.ToString());

            if (PSD_core.PSD_Plugin_Mode_Active) return;
            if (theCfgCore.thePSD.Device.PLC.IsDowngraded)
            {
                PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
                theCfgCore.thePSD.Device.Online = odi.DO_OnlineDeviceIdentification(false
                                                  , eODI_ExtensionMode.PLC_Start_Last_Application, 0u);
                PSD_core.LOG_Add2(string.Format("PLC Downgraded: delete files -> {0}", theCfgCore.thePSD.Device.Online.PLC.cmd_answer.ToString("X")));
            }
            else if (dlg.chkOption3.Checked)
            {
                PSD_core.LOG_Add2("Download PLC files:");

                PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
                theCfgCore.thePSD.Device.Online = odi.DO_OnlineDeviceIdentification(false
                                                  , eODI_ExtensionMode.PLC_DL_last_PLCapp, 0u);

                // Success is taken from the identification result that carried out the PLC
                // download.
                PLC_Download_Succesful = theCfgCore.thePSD.Device.Online.PLC.DL_Applica_app_OK;
            }
        }

        /// <summary>
        /// Restarts the PLC program through identification, unless the device has no active PLC;
        /// the identification result replaces Device.Online.
        /// </summary>
        private void S2_DO_DL_PLC_Start()
        {
            if (theCfgCore.thePSD.Device.PLC_NotActive) return;

            PSD_core.LOG_Add2("Start Reload & Start PLC program:");

            PSD_Tcp_UL_OnlineDeviceIdenfication odi = new PSD_Tcp_UL_OnlineDeviceIdenfication(theTcpCore);
            theCfgCore.thePSD.Device.Online = odi.DO_OnlineDeviceIdentification(false
                                              , eODI_ExtensionMode.Start_Plc, 0u);
        }


        /// <summary>
        /// The uint, bool and int overloads convert the value to a string (bool to "1" or "0") and
        /// pass it to the string overload.
        /// </summary>
        public bool TCP_PSD_WrObj(int axisno, int index, int subindex, uint value)
        {
            return this.TCP_PSD_WrObj(axisno, index, subindex, value.ToString());
        }

        public bool TCP_PSD_WrObj(int axisno, int index, int subindex, bool value)
        {
            string s = "0";
            if (value) s = "1";
            return this.TCP_PSD_WrObj(axisno, index, subindex, s);
        }

        public bool TCP_PSD_WrObj(int axisno, int index, int subindex, int value)
        {
            return this.TCP_PSD_WrObj(axisno, index, subindex, value.ToString());
        }

        public bool TCP_PSD_WrObj(int axisno, int index, int subindex, string value)
        {
            // The object index is first converted to the given axis by PSD_CalcAxisObjIdx. A
            // failed write raises dlErrorCnt and logs the device error text and the write string
            // to dlLOG.
            if (!theTcpCore.TCP_DoWrObj2(PSD_CFG_Core.PSD_CalcAxisObjIdx(axisno, index), subindex, value))
            {
                dlErrorCnt++;
                dlLOG.Add(string.Format("ERR: {0} {1}", theTcpCore.Settings.LastWrObj.ErrorMessage, theTcpCore.Settings.LastWrObj.WrObjStr));
                return false;
            }
            return true;
        }

        private int Bool2Int(bool b)
        {
            if (b) return 1;
            return 0;
        }
        #endregion

        #region Result Status Handling

        /// <summary>
        /// Reset the error state, disconnect and reset the GUI status
        /// </summary> 
        private bool SetResult()
        {
            // Clears the error state, disconnects and resets the GUI status; it always returns
            // true.
            errorNo = 0;
            result = true;
            theTcpCore.TCP.SRV_DisConnect();
            theTcpCore.GUI_WT_ResetStatus();
            return result;
        }

        /// <summary>
        /// Set the error for an axis without a valid fieldbus configuration
        /// </summary>
        /// <param name="axisno"></param>
        private bool SetError_Fieldbus_not_configured(int axisno)
        {
            // Error codes 11, 12 and 13 stand for axes 1, 2 and 3.
            return SetError(10 + axisno, string.Format("Axis {0} fieldbus not configured", axisno));
        }

        /// <summary>
        /// Set the error state, log it and show the error
        /// </summary>
        /// <param name="errno">error number</param>
        /// <param name="errtext">error text</param>
        private bool SetError(int errno, string errtext)
        {
            // Returns false so that callers can write return SetError(...). It also logs the
            // error, disconnects, resets the GUI status and shows the error dialog for 5 seconds.
            result = false;
            errorNo = errno;
            ErrorMessage1 = errtext;
            dlLOG.Add("ERROR: " + errno.ToString() + " " + errtext);
            theTcpCore.TCP.SRV_DisConnect();

            theTcpCore.GUI_WT_ResetStatus();
            GUI_ShowErrorDlg();
            return result;
        }

        private void GUI_ShowErrorDlg()
        {
            // The message lines are the last status step, ErrorMessage1 and ErrorMessage2, in that
            // order.
            string msg = string.Format("{1}{0}{2}{0}{3}", Environment.NewLine, actiontext, ErrorMessage1, ErrorMessage2);
            string tit = string.Format("ERR: {0} - PSD config download", errorNo);
            dlLOG.Add(tit);
            dlLOG.Add(msg);
            dlLOG.Add("");
            PSD_core.GUI_ShowError(tit, msg, 5);
        }

        #endregion

        #region Mapping Object Download

        /// <summary>
        /// Reset all fieldbus-Mapping settings for all axes
        /// </summary>
        /// <returns></returns>
        public bool S3_DO_ResetMappingObjects()
        {
            // Identifies the device first if its online data is not valid, and returns false if
            // that fails.
            if (!theCfgCore.thePSDdevice.Online.ODI_DataValid) // onlineDeviceIdentFication OK ?
            {
                if (!S1_GetDeviceInfos())
                {
                    return false;
                }
            }

            bool ret = true;
            if (!S3_DO_ResetMappingObjects(1)) result = false;
            if (!S3_DO_ResetMappingObjects(2)) result = false;
            if (!S3_DO_ResetMappingObjects(3)) result = false;
            return ret;
        }
        /// <summary>
        /// Writes 0 to each subindex in range of both mapping objects 0x1600 and 0x1A00 of the
        /// axis. Single-axis devices use subindexes 1 to 32; multi-axis M devices use 1..12 for
        /// axis 1, 12..22 for axis 2 and 23..32 for axis 3.
        /// </summary>
        public bool S3_DO_ResetMappingObjects(int axisno)
        {
            bool ret = true;
            dlLOG.Add("");
            GUI_ShowStatus("Reset FB mapping table axis" + axisno.ToString());

            int twr_co = 0x1600;
            int trx_co = 0x1a00;

            int twr_from = 1;
            int twr_end = 32;

            if (theCfgCore.thePSDdevice.PSD_IsMultiAxis_M)
            {
                twr_from = 1;
                twr_end = 12;

                if (axisno == 2)
                {
                    twr_from = 12;
                    twr_end = 22;
                }
                if (axisno == 3)
                {
                    twr_from = 23;
                    twr_end = 32;
                }
            }

            for (int n = twr_from; n <= twr_end; n++)
            {
                if (!TCP_PSD_WrObj(axisno, twr_co, n, "0")) // delete TX
                    ret = false;
                if (!TCP_PSD_WrObj(axisno, trx_co, n, "0")) // delete RX
                    ret = false;
            }
            return ret;
        }

        /// <summary>
        /// S devices clear subindex 1 of 0x2601 and 0x2602. Other devices use subindex 9, 10 or 11
        /// for axes 1, 2 and 3, and any other axis number stays at 1.
        /// </summary>
        public bool FB_ResetMapping(bool isPSD1S, int axisno)
        {
            bool ret = true;
            int maxIndex = 1;
            if (!isPSD1S)
            {
                if (axisno == 1) maxIndex = 9;
                if (axisno == 2) maxIndex = 10;
                if (axisno == 3) maxIndex = 11;
            }
            if (!TCP_PSD_WrObj(axisno, 0x2601, maxIndex, "0")) ret = false;
            if (!TCP_PSD_WrObj(axisno, 0x2602, maxIndex, "0")) ret = false;

            return ret;
        }

        /// <summary>
        /// Return error message of last WrObj operation
        /// </summary>
        private string ERR_AddLastWrObjInfo()
        {
            // Returns the same text that TCP_PSD_WrObj adds for a failed write, and adds it to
            // dlLOG.
            string s = string.Format("ERR: {0} {1}", theTcpCore.Settings.LastWrObj.ErrorMessage, theTcpCore.Settings.LastWrObj.WrObjStr);
            dlLOG.Add(s);
            return s;
        }

        /// <summary>
        /// Download all fieldbus-Mapping settings
        /// </summary>
        /// <returns></returns>
        public bool S3_DO_WriteMappingTable(int axisno)
        {
            // Writes one axis's RPDO and TPDO tables, then the drive profile and the operating
            // mode. On M devices each axis has its own table (0x1610/0x1A10 with 12 entries,
            // 0x1620 and 0x1630 with 10), while others use 0x1600/0x1A00 with 32.
            bool ret = true;
            PSD_Ax axis = this.AXIS_GetAxis(axisno);
            // WR Mapping table write RPDO and TPDO config
            int twr_co = 0x1600;    // object zum schreiben der Tabelle
            int trx_co = 0x1a00;

            int twr_end = 32;       // end of tab
            int trx_fdb = 32;

            int wrcount = 0;        // counts the number of each ITEM != 0 to store in FB_counter
            int fbcount = 0;

            if (theCfgCore.thePSDdevice.PSD_IsMultiAxis_M)
            {
                twr_end = 12;
                trx_fdb = 12;
                twr_co = 0x1610;    // object zum schreiben der Tabelle
                trx_co = 0x1a10;
                if (axisno == 2)
                {
                    twr_end = 10;
                    trx_fdb = 10;
                    twr_co = 0x1620;    // object zum schreiben der Tabelle
                    trx_co = 0x1a20;
                }
                if (axisno == 3)
                {
                    twr_end = 10;
                    trx_fdb = 10;
                    twr_co = 0x1630;    // object zum schreiben der Tabelle
                    trx_co = 0x1a30;
                }
            }

            dlLOG.Add("");
            dlLOG.Add("WR FB RPDO mapping table axis" + axisno.ToString());
            uint dli;

            axis.Fieldbus.DL_ErrorLog = new StringCollection();

            // Both counts are set to 0 before the entries are rewritten and to the number of used
            // entries at the end.
            if (!TCP_PSD_WrObj(axisno, twr_co, 0, "0"))
            {
                ret = false;
                axis.Fieldbus.DL_ErrorLog.Add(ERR_AddLastWrObjInfo());
            }

            if (!TCP_PSD_WrObj(axisno, trx_co, 0, "0"))
            {
                ret = false;
            }

            for (int n = 1; n <= twr_end; n++)
            {
                PSD_FB_MappingObj rObj = axis.Fieldbus.R_PDO[n];
                if (rObj != null)
                {
                    dli = rObj.GetMappingValue();
                    dlLOG.Add(string.Format(" RPDO[{0}] = 0x{1}  // {2}", n, dli.ToString("X8"), rObj.Name));
                }
                else
                {
                    dli = 0;
                }
                // Only non-null, nonzero entries are counted. Example: R_PDO[1] and R_PDO[3] set
                // and R_PDO[2] null writes a, 0, b and then count 2 to subindex 0.
                if (dli != 0) wrcount++;
                if (!TCP_PSD_WrObj(axisno, twr_co, n, dli))
                {
                    ret = false;
                }
            }


            // Write rx mapping table
            dlLOG.Add("");
            GUI_ShowStatus("WR FB TPDO mapping table axis" + axisno.ToString());
            for (int n = 1; n <= trx_fdb; n++)
            {
                PSD_FB_MappingObj rObj = axis.Fieldbus.T_PDO[n];
                if (rObj != null)
                {
                    dli = rObj.GetMappingValue();
                    dlLOG.Add(string.Format(" TPDO[{0}] = 0x{1}  // {2}", n, dli.ToString("X8"), rObj.Name));
                }
                else
                {
                    dli = 0;
                }
                if (dli != 0) fbcount++;
                if (!TCP_PSD_WrObj(axisno, trx_co, n, dli))
                {
                    ret = false;
                }
            }

            if (!TCP_PSD_WrObj(axisno, twr_co, 0, wrcount.ToString()))
            {
                ret = false;
            }

            if (!TCP_PSD_WrObj(axisno, trx_co, 0, fbcount.ToString()))
            {
                ret = false;
            }

            if (!TCP_PSD_WrObj(axisno, 0x3403, 0, (int)axis.Fieldbus.SelDriveProfile))
            {
                ret = false;
            }

            if (!S3_DO_WriteOperatingMode(axisno))
            {
                ret = false;
            }

            // A mapping error reported by the axis's fieldbus model sets DL_FieldBusError, which
            // the caller checks right after this axis.
            if (axis.Fieldbus.DL_MappingError)
            {
                DL_FieldBusError = true;
            }
            return ret;
        }

        /// <summary>
        /// 0x6060 is written only for the standard drive profile, while 0x3C1E gets the operating
        /// mode in every case.
        /// </summary>
        public bool S3_DO_WriteOperatingMode(int axisno)
        {
            Debug.WriteLine(string.Format("# DL CFG S3_DO_WriteOperatingMode Axis{0}", axisno));
            bool ret = true;
            PSD_Ax axis = this.AXIS_GetAxis(axisno);

            if (axis.Fieldbus.DriveProfile_(theCfgCore.thePSDdevice.FB_Type) == eDriveProfile.StandardDrive)
            {
                if (!TCP_PSD_WrObj(axisno, 0x6060, 0, (int)axis.Fieldbus.OperationMode))
                {
                    ret = false;
                }
            }

            if (!TCP_PSD_WrObj(axisno, 0x3C1E, 0, (int)axis.Fieldbus.OperationMode))
            {
                return ret;
            }

            return ret;
        }

        #endregion

        #region Online PLC Recipe Table

        /// <summary>
        /// Basic devices and devices without an active PLC get no recipe table. Otherwise every
        /// cell of 11 columns by 32 rows is written to the column object from getColIndex, 352
        /// writes per axis, each failure counted by TCP_PSD_WrObj.
        /// </summary>
        public bool S3_DO_PLC_RecipeTable_Download(int axisno)
        {
            if (theCfgCore.thePSDdevice.PSD_IsBasic) return false;
            if (!theCfgCore.thePSDdevice.PLC_Active) return false;

            PSD_Ax axis = this.AXIS_GetAxis(axisno);
            bool ret = true;

            PSD_core.LOG_Add2("WR PLC recipe table Axis: " + axisno.ToString());
            for (int c = 1; c <= 11; c++)
            {
                for (int r = 1; r <= 32; r++)
                {
                    if (!TCP_PSD_WrObj(axisno, PSD_Ax_PLC.getColIndex(1, c), r, axis.PLC.get_COLrc(r, c))) ret = false;
                }
            }

            return true;
        }

        #endregion

    }
}
