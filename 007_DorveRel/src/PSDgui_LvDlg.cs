using PsdLib1;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DorveRel
{
	public partial class PSDgui_LvDlg : Form
	{
		#region def


		/// <summary>
		/// Source of both compared sets: the wiz* objects fill the "Configuration Wizard" column
		/// and the ul* objects fill the "Configuration ReadBack" column.
		/// </summary>
		PSD_Safety theSafety;

		/// <summary>
		/// Styles are grouped by explicit values, and GUI_SetTabMode tests each exact value, so a
		/// new member needs its own branch there. The A variants show the advanced list.
		/// </summary>
		public enum eLcDlgStyle
		{
			UsernamePasswordDlg = 0,
			UsernamePasswordCRCDlg,

			ParameterCompareGeneral = 10,
			ParameterCompareAxis1 = 11,
			ParameterCompareAxis2 = 12,
			ParameterCompareAxis3 = 13,

			ParameterCompareGeneralV2 = 20,
			ParameterCompareAxis1V2 = 21,
			ParameterCompareAxis2V2 = 22,
			ParameterCompareAxis3V2 = 23,
			ParameterCompareAxis1V2A = 24,
			ParameterCompareAxis2V2A = 25,
			ParameterCompareAxis3V2A = 26,

			ParameterCompareGeneralV3 = 30,
			ParameterCompareAxis1V3 = 31,
			ParameterCompareAxis2V3 = 32,
			ParameterCompareAxis3V3 = 33,
			ParameterCompareAxis1V3A = 34,
			ParameterCompareAxis2V3A = 35,
			ParameterCompareAxis3V3A = 36,

			ViewAsciiReportDlg = 100,

			CopyUploadData2Wizard = 1000,

			StoreFirmwareOnDevice = 2000,

			CopySDcard = 3000,

			Reboot = 4000
		}

		private eLcDlgStyle dlgStyle;
		private bool UserAccept;
		private bool UserCancel;

		//for user msg purposes
		private string stringToPrint;
		/// <summary>
		/// used to store "all" contents
		/// </summary>
		private string documentContent;

		/// <summary>
		/// Number of mismatching rows on the current compare list; each group method resets it.
		/// </summary>
		private int compareError;

		#endregion def


		#region Properties

		/// <summary>
		/// True once either button has been pressed, meaning the dialog has an answer.
		/// </summary>
		public bool User_Reaction
		{
			get
			{
				if (UserAccept) return true;
				else if (UserCancel) return true;
				else return false;
					
			}
		}

		#endregion Properties


		#region prop for external use only

		/// <summary>
		/// Lets the caller end GUI_WaitUserResponse and allow closing, as if accept had been
		/// pressed.
		/// </summary>
		public void Set_UserAccept()
		{
			UserAccept = true;
		}

		/// <summary>
		/// Disables both accept buttons for waitms milliseconds. The loop spins on the calling
		/// thread without pumping messages, so Update() is needed for the disabled state to be
		/// painted first.
		/// </summary>
		public void ACCEPT_BTN_Enable(int waitms)
		{
			btnAccept.Enabled = false;
			btnAccept2.Enabled = false;
			this.Update();

			Stopwatch sw = new Stopwatch();
			sw.Reset();
			sw.Start();
			while (sw.IsRunning)
			{
				if (sw.ElapsedMilliseconds > waitms)
				{ sw.Stop(); }
			}
			btnAccept.Enabled = true;
			btnAccept2.Enabled = true;
			this.Update();
		}

		public bool User_Cancel
		{
			get { return UserCancel; }
		}

		public bool User_Accept
		{
			get
			{
				return UserAccept;
			}
		}

		#endregion prop for external use only

		#region constr.

		private PrintDocument printDocument = new PrintDocument();

		/// <summary>
		/// caption1 becomes the window title and caption2 the yellow caption. The page itself is
		/// built on Load.
		/// </summary>
		public PSDgui_LvDlg(eLcDlgStyle dialogStyle, string caption1, string caption2, PSD_Safety psdsafety)
		{
			InitializeComponent();
			dlgStyle = dialogStyle;
			this.Text = caption1;
			lblCaption.Text = caption2;
			theSafety = psdsafety;
		}
		#endregion constr.
		private void PSDguiLvDlg_Load(object sender, EventArgs e)
		{
			GUI_SetTabMode();

			this.Update();
		}

		/// <summary>
		/// Reuses an open dialog for a new prompt: the page is rebuilt and the response flags are
		/// cleared.
		/// </summary>
		public void GUI_SetNewState(eLcDlgStyle dialogStyle, string caption2)
		{
			dlgStyle = dialogStyle;
			lblCaption.Text = caption2;
			GUI_SetTabMode();
			this.Update();
		}

		#region CompareItems

		/// <summary>
		/// Adds one row labelled "P", the number with at least three digits, and the name. For
		/// example, 5 gives "P005  Axis 1 enabled" and 1000 gives "P1000  ...". Values are compared
		/// as strings, ordinally, and a mismatch colors the row yellow.
		/// </summary>
		private bool GUI_AddCompareItem(string name, int pxxx, string wizvalue, string ulvalue)
		{
			ListViewItem item = lvParam.Items.Add(string.Format("P{0}  {1}", pxxx.ToString("D3"), name));
			item.SubItems.Add(wizvalue);
			item.SubItems.Add(ulvalue);
			if (wizvalue != ulvalue)
			{
				compareError++;
				item.BackColor = Color.Yellow;
			}
			// True only if no row added since the last reset mismatched, not just this one.
			return compareError == 0;
		}

		/// <summary>
		/// Same rule as above, but the name is shown as given, for rows without a computed
		/// parameter number.
		/// </summary>
		private bool GUI_AddCompareItem(string name, string wizvalue, string ulvalue)
		{
			ListViewItem item = lvParam.Items.Add(name);
			item.SubItems.Add(wizvalue);
			item.SubItems.Add(ulvalue);
			if (wizvalue != ulvalue)
			{
				compareError++;
				item.BackColor = Color.Yellow;
			}
			return compareError == 0;
		}

		/// <summary>
		/// Clears the list and the counter first, so mismatches count only for this page.
		/// </summary>
		private void GUI_CompareGeneralGroup(int mode)
		{
			lvParam.Items.Clear();
			compareError = 0;

			GUI_AddCompareItem("P002 HW STO mode active"
				, theSafety.wizDevice.HardwareSTOModeActive.ToString()
				, theSafety.ulDevice.HardwareSTOModeActive.ToString());

			GUI_AddCompareItem("P003 Speed computation time [ms]"
				, theSafety.wizDevice.SpeedComputationTime.ToString()
				, theSafety.ulDevice.SpeedComputationTime.ToString());

			GUI_AddCompareItem("P004 Machine name"
				, theSafety.wizDevice.MachineName.ToString()
				, theSafety.ulDevice.MachineName.ToString());
		}

		/// <summary>
		/// Maps a base parameter number to the number for the given axis; instancecnt is how many
		/// consecutive numbers one axis takes in that block. Example: P080 with 4 instances gives
		/// 80 for axis 1 and 84 for axis 2, and P038 with 1 instance gives 38, 39 and 40 for axes 1
		/// to 3.
		/// </summary>
		private int Pxxx_Calculate(int parno, int axisno, int instancecnt)
		{
			return parno + (axisno - 1) * instancecnt;
		}

		/// <summary>
		/// axisno 2 or 3 selects that axis. Any other value keeps the axis-1 objects, while axisno
		/// still drives the numbers and captions. guimode 2 shows the advanced list; other values
		/// show the general list, where vxx adds encoder rows for 2 and 3.
		/// </summary>
		private void GUI_CompareAxisXGroup(int axisno, int guimode, int vxx)
		{
			PSD_Ax_Safety wiz = theSafety.wizAxis1;
			PSD_Ax_SafetyAdvanced wizadv = theSafety.wizAdvAxis1;

			PSD_Ax_Safety ul = theSafety.ulAxis1;
			PSD_Ax_SafetyAdvanced uladv = theSafety.ulAdvAxis1;

			if (axisno == 2)
			{
				wiz = theSafety.wizAxis2;
				wizadv = theSafety.wizAdvAxis2;
				ul = theSafety.ulAxis2;
				uladv = theSafety.ulAdvAxis2;
			}

			if (axisno == 3)
			{
				wiz = theSafety.wizAxis3;
				wizadv = theSafety.wizAdvAxis3;
				ul = theSafety.ulAxis3;
				uladv = theSafety.ulAdvAxis3;
			}

			lvParam.Items.Clear();
			compareError = 0;

			//advanced parameters
			if (guimode == 2)
			{
				// Caption row with no values. It is not compared and never counted.
				ListViewItem item = lvParam.Items.Add(string.Format("Axis {0} advanced parameter v{1}", axisno, vxx));

				GUI_AddCompareItem("t_D_SOS [ms]",
					Pxxx_Calculate(38, axisno, 1), wizadv.P038_t_D_SOS.ToString(), uladv.P038_t_D_SOS.ToString());

				GUI_AddCompareItem("s_Zero_SOS",
					Pxxx_Calculate(41, axisno, 1), wizadv.P041_s_ZERO_SOS.ToString(), uladv.P041_s_ZERO_SOS.ToString());

				GUI_AddCompareItem("n_ZeroSOS",
					Pxxx_Calculate(44, axisno, 1), wizadv.P044_n_ZERO_SOS.ToString(), uladv.P044_n_ZERO_SOS.ToString());

				GUI_AddCompareItem("SOS restart acknowledge behavior",
					Pxxx_Calculate(47, axisno, 1), wizadv.P047_SOS_RestartAcknowledgeBehavior.ToString(), uladv.P047_SOS_RestartAcknowledgeBehavior.ToString());

				GUI_AddCompareItem("t_SS1 [ms]",
					Pxxx_Calculate(50, axisno, 1), wizadv.P050_t_SS1.ToString(), uladv.P050_t_SS1.ToString());

				GUI_AddCompareItem("t_D_SS1 [ms]",
					Pxxx_Calculate(53, axisno, 1), wizadv.P053_t_D_SS1.ToString(), uladv.P053_t_D_SS1.ToString());

				GUI_AddCompareItem("t_L_SS1 [ms]",
					Pxxx_Calculate(56, axisno, 1), wizadv.P056_t_L_SS1.ToString(), uladv.P056_t_L_SS1.ToString());

				GUI_AddCompareItem("a_SS1",
					Pxxx_Calculate(59, axisno, 1), wizadv.P059_a_SS1.ToString(), uladv.P059_a_SS1.ToString());

				GUI_AddCompareItem("n_Zero_SS1",
					Pxxx_Calculate(62, axisno, 1), wizadv.P062_n_Zero_SS1.ToString(), uladv.P062_n_Zero_SS1.ToString());

				GUI_AddCompareItem("t_SS2",
					Pxxx_Calculate(65, axisno, 1), wizadv.P065_t_SS2.ToString(), uladv.P065_t_SS2.ToString());

				GUI_AddCompareItem("t_L_SS2",
					Pxxx_Calculate(68, axisno, 1), wizadv.P068_t_L_SS2.ToString(), uladv.P068_t_L_SS2.ToString());

				GUI_AddCompareItem("a_SS2",
					Pxxx_Calculate(71, axisno, 1), wizadv.P071_a_SS2.ToString(), uladv.P071_a_SS2.ToString());

				GUI_AddCompareItem("t_D_SS2",
					Pxxx_Calculate(74, axisno, 1), wizadv.P074_t_D_SS2.ToString(), uladv.P074_t_D_SS2.ToString());

				GUI_AddCompareItem("ss2FaultReaction",
					Pxxx_Calculate(77, axisno, 1), wizadv.P077_FaultReactionSS2.ToString(), uladv.P077_FaultReactionSS2.ToString());

				//SLS inst1
				GUI_AddCompareItem("t_SLS Inst1",
					Pxxx_Calculate(80, axisno, 4), wizadv.P080_t_SLS_Inst1.ToString(), uladv.P080_t_SLS_Inst1.ToString());

				// In the four-instance blocks Inst1 of axis 1 is the base, so n_SLS Inst1 is 92,
				// 96 and 100 for axes 1 to 3, and Inst2 starts at 93.
				GUI_AddCompareItem("n_SLS Inst1",
					Pxxx_Calculate(92, axisno, 4), wizadv.P092_n_SLS_Inst1.ToString(), uladv.P092_n_SLS_Inst1.ToString());

				GUI_AddCompareItem("t_L_SLS Inst1",
					Pxxx_Calculate(104, axisno, 4), wizadv.P104_t_L_SLS_Inst1.ToString(), uladv.P104_t_L_SLS_Inst1.ToString());

				GUI_AddCompareItem("t_D_SLS Inst1",
					Pxxx_Calculate(116, axisno, 4), wizadv.P116_t_D_SLS_Inst1.ToString(), uladv.P116_t_D_SLS_Inst1.ToString());

				GUI_AddCompareItem("a_SLS Inst1",
					Pxxx_Calculate(128, axisno, 4), wizadv.P128_a_SLS_Inst1.ToString(), uladv.P128_a_SLS_Inst1.ToString());

				GUI_AddCompareItem("slsFaultReaction_SLS Inst1",
					Pxxx_Calculate(140, axisno, 4), wizadv.P140_FaultReactionSLS_Inst1.ToString(), uladv.P140_FaultReactionSLS_Inst1.ToString());

				//SLS inst2
				GUI_AddCompareItem("t_SLS Inst2",
					Pxxx_Calculate(81, axisno, 4), wizadv.P081_t_SLS_Inst2.ToString(), uladv.P081_t_SLS_Inst2.ToString());

				GUI_AddCompareItem("n_SLS Inst2",
					Pxxx_Calculate(93, axisno, 4), wizadv.P093_n_SLS_Inst2.ToString(), uladv.P093_n_SLS_Inst2.ToString());

				GUI_AddCompareItem("t_L_SLS Inst2",
					Pxxx_Calculate(105, axisno, 4), wizadv.P105_t_L_SLS_Inst2.ToString(), uladv.P105_t_L_SLS_Inst2.ToString());

				GUI_AddCompareItem("t_D_SLS Inst2",
					Pxxx_Calculate(117, axisno, 4), wizadv.P117_t_D_SLS_Inst2.ToString(), uladv.P117_t_D_SLS_Inst2.ToString());

				GUI_AddCompareItem("a_SLS Inst2",
					Pxxx_Calculate(129, axisno, 4), wizadv.P129_a_SLS_Inst2.ToString(), uladv.P129_a_SLS_Inst2.ToString());

				GUI_AddCompareItem("slsFaultReaction Inst2",
					Pxxx_Calculate(141, axisno, 4), wizadv.P141_FaultReactionSLS_Inst2.ToString(), uladv.P141_FaultReactionSLS_Inst2.ToString());

				//SLS inst3
				GUI_AddCompareItem("t_SLS Inst3",
					Pxxx_Calculate(82, axisno, 4), wizadv.P082_t_SLS_Inst3.ToString(), uladv.P082_t_SLS_Inst3.ToString());

				GUI_AddCompareItem("n_SLS Inst3",
					Pxxx_Calculate(94, axisno, 4), wizadv.P094_n_SLS_Inst3.ToString(), uladv.P094_n_SLS_Inst3.ToString());

				GUI_AddCompareItem("t_L_SLS Inst3",
					Pxxx_Calculate(106, axisno, 4), wizadv.P106_t_L_SLS_Inst3.ToString(), uladv.P106_t_L_SLS_Inst3.ToString());

				GUI_AddCompareItem("t_D_SLS Inst3",
					Pxxx_Calculate(118, axisno, 4), wizadv.P118_t_D_SLS_Inst3.ToString(), uladv.P118_t_D_SLS_Inst3.ToString());

				GUI_AddCompareItem("a_SLS Inst3",
					Pxxx_Calculate(130, axisno, 4), wizadv.P130_a_SLS_Inst3.ToString(), uladv.P130_a_SLS_Inst3.ToString());

				GUI_AddCompareItem("slsFaultReaction Inst3",
					Pxxx_Calculate(142, axisno, 4), wizadv.P142_FaultReactionSLS_Inst3.ToString(), uladv.P142_FaultReactionSLS_Inst3.ToString());

				//SLS inst4
				GUI_AddCompareItem("t_SLS Inst4",
					Pxxx_Calculate(83, axisno, 4), wizadv.P083_t_SLS_Inst4.ToString(), uladv.P083_t_SLS_Inst4.ToString());

				GUI_AddCompareItem("n_SLS Inst4",
					Pxxx_Calculate(95, axisno, 4), wizadv.P095_n_SLS_Inst4.ToString(), uladv.P095_n_SLS_Inst4.ToString());

				GUI_AddCompareItem("t_L_SLS Inst4",
					Pxxx_Calculate(107, axisno, 4), wizadv.P107_t_L_SLS_Inst4.ToString(), uladv.P107_t_L_SLS_Inst4.ToString());

				GUI_AddCompareItem("t_D_SLS Inst4",
					Pxxx_Calculate(119, axisno, 4), wizadv.P119_t_D_SLS_Inst4.ToString(), uladv.P119_t_D_SLS_Inst4.ToString());

				GUI_AddCompareItem("a_SLS Inst4",
					Pxxx_Calculate(131, axisno, 4), wizadv.P131_a_SLS_Inst4.ToString(), uladv.P131_a_SLS_Inst4.ToString());

				GUI_AddCompareItem("slsFaultReaction Inst4",
					Pxxx_Calculate(143, axisno, 4), wizadv.P143_FaultReactionSLS_Inst4.ToString(), uladv.P143_FaultReactionSLS_Inst4.ToString());
				//SDI
				GUI_AddCompareItem("t_D_SDIp",
					Pxxx_Calculate(152, axisno, 1), wizadv.P152_t_D_SDlp.ToString(), uladv.P152_t_D_SDlp.ToString());

				GUI_AddCompareItem("t_D_SDIn",
					Pxxx_Calculate(155, axisno, 1), wizadv.P155_t_D_SDln.ToString(), uladv.P155_t_D_SDln.ToString());

				GUI_AddCompareItem("n_Zero_SDI",
					Pxxx_Calculate(158, axisno, 1), wizadv.P158_n_Zero_SDI.ToString(), uladv.P158_n_Zero_SDI.ToString());

				GUI_AddCompareItem("s_Zero_SDI",
					Pxxx_Calculate(161, axisno, 1), wizadv.P161_s_Zero_SDI.ToString(), uladv.P161_s_Zero_SDI.ToString());

				GUI_AddCompareItem("sdiFaultReaction",
					Pxxx_Calculate(164, axisno, 1), wizadv.P164_FaultReactionOfSDI.ToString(), uladv.P164_FaultReactionOfSDI.ToString());
				//SLI
				GUI_AddCompareItem("t_D_SLI",
					Pxxx_Calculate(167, axisno, 1), wizadv.P167_t_D_SLI.ToString(), uladv.P167_t_D_SLI.ToString());

				GUI_AddCompareItem("s_UL_SLI",
					Pxxx_Calculate(170, axisno, 1), wizadv.P170_s_UL_SLI.ToString(), uladv.P170_s_UL_SLI.ToString());

				GUI_AddCompareItem("s_LL_SLI",
					Pxxx_Calculate(173, axisno, 1), wizadv.P173_s_LL_SLI.ToString(), uladv.P173_s_LL_SLI.ToString());

				GUI_AddCompareItem("sliFaultReaction",
					Pxxx_Calculate(176, axisno, 1), wizadv.P176_FaultReactionOfSLI.ToString(), uladv.P176_FaultReactionOfSLI.ToString());


				//SLP Inst1
				GUI_AddCompareItem("t_D_SLP Inst1",
					Pxxx_Calculate(179, axisno, 4), wizadv.P179_t_D_SLP_Inst1.ToString(), uladv.P179_t_D_SLP_Inst1.ToString());

				GUI_AddCompareItem("s_LL_SLP Inst1",
					Pxxx_Calculate(191, axisno, 4), wizadv.P191_s_LL_SLP_Inst1.ToString(), uladv.P191_s_LL_SLP_Inst1.ToString());

				GUI_AddCompareItem("s_UL_SLP Inst1",
					Pxxx_Calculate(203, axisno, 4), wizadv.P203_s_UL_SLP_Inst1.ToString(), uladv.P203_s_UL_SLP_Inst1.ToString());

				GUI_AddCompareItem("slpFaultReaction Inst1",
					Pxxx_Calculate(215, axisno, 4), wizadv.P215_FaultReactionOfSLP_Inst1.ToString(), uladv.P215_FaultReactionOfSLP_Inst1.ToString());

				//SLP Inst2
				GUI_AddCompareItem("t_D_SLP Inst2",
					Pxxx_Calculate(180, axisno, 4), wizadv.P180_t_D_SLP_Inst2.ToString(), uladv.P180_t_D_SLP_Inst2.ToString());

				GUI_AddCompareItem("s_LL_SLP Inst2",
					Pxxx_Calculate(192, axisno, 4), wizadv.P192_s_LL_SLP_Inst2.ToString(), uladv.P192_s_LL_SLP_Inst2.ToString());

				GUI_AddCompareItem("s_UL_SLP Inst2",
					Pxxx_Calculate(204, axisno, 4), wizadv.P204_s_UL_SLP_Inst2.ToString(), uladv.P204_s_UL_SLP_Inst2.ToString());

				GUI_AddCompareItem("slpFaultReaction Inst2",
					Pxxx_Calculate(216, axisno, 4), wizadv.P216_FaultReactionOfSLP_Inst2.ToString(), uladv.P216_FaultReactionOfSLP_Inst2.ToString());

				//SLP Inst3
				GUI_AddCompareItem("t_D_SLP Inst3",
					Pxxx_Calculate(181, axisno, 4), wizadv.P181_t_D_SLP_Inst3.ToString(), uladv.P181_t_D_SLP_Inst3.ToString());

				GUI_AddCompareItem("s_LL_SLP Inst3",
					Pxxx_Calculate(193, axisno, 4), wizadv.P193_s_LL_SLP_Inst3.ToString(), uladv.P193_s_LL_SLP_Inst3.ToString());

				GUI_AddCompareItem("s_UL_SLP Inst3",
					Pxxx_Calculate(205, axisno, 4), wizadv.P205_s_UL_SLP_Inst3.ToString(), uladv.P205_s_UL_SLP_Inst3.ToString());

				GUI_AddCompareItem("slpFaultReaction Inst3",
					Pxxx_Calculate(217, axisno, 4), wizadv.P217_FaultReactionOfSLP_Inst3.ToString(), uladv.P217_FaultReactionOfSLP_Inst3.ToString());


				//SLP Inst4
				GUI_AddCompareItem("t_D_SLP Inst4",
					Pxxx_Calculate(182, axisno, 4), wizadv.P182_t_D_SLP_Inst4.ToString(), uladv.P182_t_D_SLP_Inst4.ToString());

				GUI_AddCompareItem("s_LL_SLP Inst4",
					Pxxx_Calculate(194, axisno, 4), wizadv.P194_s_LL_SLP_Inst4.ToString(), uladv.P194_s_LL_SLP_Inst4.ToString());

				GUI_AddCompareItem("s_UL_SLP Inst4",
					Pxxx_Calculate(206, axisno, 4), wizadv.P206_s_UL_SLP_Inst4.ToString(), uladv.P206_s_UL_SLP_Inst4.ToString());

				GUI_AddCompareItem("slpFaultReaction Inst4",
					Pxxx_Calculate(218, axisno, 4), wizadv.P218_FaultReactionOfSLP_Inst4.ToString(), uladv.P218_FaultReactionOfSLP_Inst4.ToString());

				GUI_AddCompareItem("n_pos_max",
					Pxxx_Calculate(227, axisno, 1), wizadv.P227_n_pos_max.ToString(), uladv.P227_n_pos_max.ToString());

				GUI_AddCompareItem("n_neg_max",
					Pxxx_Calculate(230, axisno, 1), wizadv.P230_n_neg_max.ToString(), uladv.P230_n_neg_max.ToString());

				GUI_AddCompareItem("smsFaultReaction",
					Pxxx_Calculate(233, axisno, 1), wizadv.P233_FaultReactionOfSMS.ToString(), uladv.P233_FaultReactionOfSMS.ToString());

				//SSM
				GUI_AddCompareItem("n_UL_SSM Inst1",
					Pxxx_Calculate(236, axisno, 2), wizadv.P236_n_UL_SSM_Inst1.ToString(), uladv.P236_n_UL_SSM_Inst1.ToString());

				// Two instances per axis here, so n_LL_SSM Inst1 is 242, 244 and 246 for axes 1 to
				// 3.
				GUI_AddCompareItem("n_LL_SSM Inst1",
					Pxxx_Calculate(242, axisno, 2), wizadv.P242_n_LL_SSM_Inst1.ToString(), uladv.P242_n_LL_SSM_Inst1.ToString());
				//SSM
				GUI_AddCompareItem("n_UL_SSM Inst2",
					Pxxx_Calculate(237, axisno, 2), wizadv.P237_n_UL_SSM_Inst2.ToString(), uladv.P237_n_UL_SSM_Inst2.ToString());

				GUI_AddCompareItem("n_LL_SSM Inst2",
					Pxxx_Calculate(243, axisno, 2), wizadv.P243_n_LL_SSM_Inst2.ToString(), uladv.P243_n_LL_SSM_Inst2.ToString());

				//SCA Inst1
				GUI_AddCompareItem("s_UL_SCA Inst1",
					Pxxx_Calculate(248, axisno, 4), wizadv.P248_s_UL_SCA_Inst1.ToString(), uladv.P248_s_UL_SCA_Inst1.ToString());

				GUI_AddCompareItem("s_LL_SCA Inst1",
					Pxxx_Calculate(260, axisno, 4), wizadv.P260_s_LL_SCA_Inst1.ToString(), uladv.P260_s_LL_SCA_Inst1.ToString());

				//SCA Inst2
				GUI_AddCompareItem("s_UL_SCA Inst2",
					Pxxx_Calculate(249, axisno, 4), wizadv.P249_s_UL_SCA_Inst2.ToString(), uladv.P249_s_UL_SCA_Inst2.ToString());

				GUI_AddCompareItem("s_LL_SCA Inst2",
					Pxxx_Calculate(261, axisno, 4), wizadv.P261_s_LL_SCA_Inst2.ToString(), uladv.P261_s_LL_SCA_Inst2.ToString());

				//SCA Inst3
				GUI_AddCompareItem("s_UL_SCA Inst3",
					Pxxx_Calculate(250, axisno, 4), wizadv.P250_s_UL_SCA_Inst3.ToString(), uladv.P250_s_UL_SCA_Inst3.ToString());

				GUI_AddCompareItem("s_LL_SCA Inst3",
					Pxxx_Calculate(262, axisno, 4), wizadv.P262_s_LL_SCA_Inst3.ToString(), uladv.P262_s_LL_SCA_Inst3.ToString());

				//SCA Inst4
				GUI_AddCompareItem("s_UL_SCA Inst4",
					Pxxx_Calculate(251, axisno, 4), wizadv.P251_s_UL_SCA_Inst4.ToString(), uladv.P251_s_UL_SCA_Inst4.ToString());

				GUI_AddCompareItem("s_LL_SCA Inst4",
					Pxxx_Calculate(263, axisno, 4), wizadv.P263_s_LL_SCA_Inst4.ToString(), uladv.P263_s_LL_SCA_Inst4.ToString());

			}
			else
			{
				//General tab
				GUI_AddCompareItem(string.Format("Axis {0} enabled", axisno),
				Pxxx_Calculate(5, axisno, 1), wiz.P005_SafetyAxisEnabled.ToString(), ul.P005_SafetyAxisEnabled.ToString());

				// vxx 2 adds the encoder type from the basic objects, without a number. vxx 3 uses
				// the advanced objects P272 to P293 instead.
				if (vxx == 2)
				{
					GUI_AddCompareItem("Encoder type"
					, wiz.EncoderType.ToString(), ul.EncoderType.ToString());
				}

				if (vxx == 3)
				{
					GUI_AddCompareItem("Encoder enabled",
					Pxxx_Calculate(272, axisno, 1), wizadv.P272_encoderEnabled.ToString(), uladv.P272_encoderEnabled.ToString());

					GUI_AddCompareItem("Encoder Type Name",
					Pxxx_Calculate(275, axisno, 1), wizadv.P275_encoderTypeName, uladv.P275_encoderTypeName);

					GUI_AddCompareItem("Multiturn Bits",
					Pxxx_Calculate(278, axisno, 1), wizadv.P278_encoderMultiturnBits.ToString(), uladv.P278_encoderMultiturnBits.ToString());

					GUI_AddCompareItem("Singleturn Bits",
					Pxxx_Calculate(281, axisno, 1), wizadv.P281_encoderSingleturnBits.ToString(), uladv.P281_encoderSingleturnBits.ToString());

					GUI_AddCompareItem("Encoder Safe Bits",
					Pxxx_Calculate(284, axisno, 1), wizadv.P284_encoderSafeBits.ToString(), uladv.P284_encoderSafeBits.ToString());

					GUI_AddCompareItem("Encoder Tests",
					Pxxx_Calculate(287, axisno, 1), wizadv.P287_encoderTests.ToString(), uladv.P287_encoderTests.ToString());

					GUI_AddCompareItem("Enable abs. position monitoring",
					Pxxx_Calculate(290, axisno, 1), wizadv.P290_EnableAbsolutePositionMonitoring.ToString(), uladv.P290_EnableAbsolutePositionMonitoring.ToString());

					GUI_AddCompareItem("Encoder reset position",
					Pxxx_Calculate(293, axisno, 1), wizadv.P293_EncoderResetPosition.ToString(), uladv.P293_EncoderResetPosition.ToString());
				}

				GUI_AddCompareItem("Brake attached",
				Pxxx_Calculate(11, axisno, 1), wiz.P011_BrakeAttached.ToString(), ul.P011_BrakeAttached.ToString());

				GUI_AddCompareItem("Brake delay [ms]",
				Pxxx_Calculate(14, axisno, 1), wiz.P014_BrakeDelay.ToString(), ul.P014_BrakeDelay.ToString());

				GUI_AddCompareItem("Ramp down time [ms]",
				Pxxx_Calculate(17, axisno, 1), wiz.P017_RampDownTime.ToString(), ul.P017_RampDownTime.ToString());

				GUI_AddCompareItem("Motion limit in Brake failure",
				Pxxx_Calculate(20, axisno, 1), wiz.P020_MotionLimitInBrakeFailure.ToString(), ul.P020_MotionLimitInBrakeFailure.ToString());

				GUI_AddCompareItem("Motion limit in brake test",
				Pxxx_Calculate(23, axisno, 1), wiz.P023_MotionLimitInBrakeTest.ToString(), ul.P023_MotionLimitInBrakeTest.ToString());

				GUI_AddCompareItem("Static braking torque",
				Pxxx_Calculate(26, axisno, 1), wiz.P026_StaticBrakingTorque.ToString(), ul.P026_StaticBrakingTorque.ToString());

				if (guimode > 1)
				{
					GUI_AddCompareItem("Selected Mapping",
					Pxxx_Calculate(32, axisno, 1), wiz.P032_SelectedMapping.ToString(), ul.P032_SelectedMapping.ToString());

					GUI_AddCompareItem("STO restart",
					Pxxx_Calculate(35, axisno, 1), wiz.P035_StoRestartAcknowledgeBehavior.ToString(), ul.P035_StoRestartAcknowledgeBehavior.ToString());
				}

			}
		}

		#endregion CompareItems

		/// <summary>
		/// set Tab depending GUI state
		/// </summary>
		private void GUI_SetTabMode()
		{
			// Rebuilds the single visible page for dlgStyle and re-arms both response flags. A
			// style not listed here leaves no page at all.
			TopMost = true;
			UserAccept = false;
			UserCancel = false;

			try
			{
				tcSafety.TabPages.Clear();
			}
			catch (Exception ex)
			{ System.Diagnostics.Debug.WriteLine(ex.Message); }

			//login with user & password mask
			if (dlgStyle == eLcDlgStyle.UsernamePasswordDlg)
			{
				tcSafety.TabPages.Add(tpUserPassword);
				tpUserPassword.Text = "";
			}
			else if (dlgStyle == eLcDlgStyle.UsernamePasswordCRCDlg)
			{
				tcSafety.TabPages.Add(tpUserPassword);
				tpUserPassword.Text = "";
				edtOption1.Visible = true;
				lblOption1.Visible = true;
			}
			//parameter comparision mask
			
			#region general parameters

			else if (dlgStyle == eLcDlgStyle.ParameterCompareGeneral)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareGeneralGroup(1);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareGeneralV2)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareGeneralGroup(2);
			}

			else if (dlgStyle == eLcDlgStyle.ParameterCompareGeneralV3)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareGeneralGroup(3);
			}
			#endregion general parameters

			#region axis x configuration

			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis1)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(1, 1, 1);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis2)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(2, 1, 1);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis3)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(3, 1, 1);
			}

			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis1V2)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(1, 1, 2);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis2V2)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(2, 1, 2);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis3V2)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(3, 1, 2);
			}

			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis1V2A)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(1, 2, 2);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis2V2A)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(2, 2, 2);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis3V2A)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(3, 2, 2);
			}

			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis1V3)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(1, 1, 3);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis2V3)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(2, 1, 3);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis3V3)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(3, 1, 3);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis1V3A)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(1, 2, 3);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis2V3A)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(2, 2, 3);
			}
			else if (dlgStyle == eLcDlgStyle.ParameterCompareAxis3V3A)
			{
				tcSafety.TabPages.Add(tpCompareParameters);
				tpCompareParameters.Text = "";
				GUI_CompareAxisXGroup(3, 2, 3);
			}
			#endregion axis x configuration

			//ascii show report tab
			else if (dlgStyle == eLcDlgStyle.ViewAsciiReportDlg)
			{
				tcSafety.TabPages.Add(tpShowAsciiReport);
				tpShowAsciiReport.Text = "";
				// Both accept buttons use btnAccept_Click; this style shows only the one on the
				// report page.
				btnAccept.Visible = false;
				btnAccept2.Visible = true;
				btnAccept2.Text = "Accept new parameters";

			}

			else if (dlgStyle == eLcDlgStyle.CopyUploadData2Wizard)
			{
				tcSafety.TabPages.Add(tpShowAsciiReport);
				rtfAscii.Text = string.Format(""
				+ "{0}" + "{0}" + "{0}"
				+ "{1}" + "{0}" + "{0}" + "{0}"
				+ "{2}" + "{0}" + "{0}" + "{0}"
				+ "{3}" + "{0}"
				, Environment.NewLine
				, "The connected PSD drive is equipped with a Safety Option Board"
				, "Do you want to overwrite current PSD safety settings ?"
				, "Push [ACCEPT] for accept uploaded safety configuration");
				rtfAscii.ZoomFactor = 2;
				rtfAscii.ReadOnly = true;
				tpShowAsciiReport.Text = "";
			}
			else if (dlgStyle == eLcDlgStyle.StoreFirmwareOnDevice)
			{
				tcSafety.TabPages.Add(tpShowAsciiReport);
				rtfAscii.Text = "Transfer firmware to SDCARD";
				rtfAscii.ReadOnly = true;
				tpShowAsciiReport.Text = "";
			}
			else if (dlgStyle == eLcDlgStyle.CopySDcard)
			{
				tcSafety.TabPages.Add(tpShowAsciiReport);
				// Like the button changes of other styles, this font and button text are not
				// undone when GUI_SetNewState later switches style.
				rtfAscii.Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
				rtfAscii.Text = string.Format("" +
						"{0}Information:" +
				"{0}{0}{0}to copy the safety configuration to SD-card" +
				"{0}{0}a complete Upload/Download sequence is necessary" +
				"{0}{0}Please continue with Start ..",
				Environment.NewLine);
				rtfAscii.ReadOnly = true;
				btnAccept.Text = "Start with upload ..";
				tpShowAsciiReport.Text = "Transfer safety configuration to SDCARD";
			}
			else if (dlgStyle == eLcDlgStyle.Reboot)
			{
				tcSafety.TabPages.Add(tpReboot);
			}

		}



		/// <summary>
		/// Cancel button has been pressed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Dropping TopMost lets other windows come in front once the user has answered.
			TopMost = false;
			UserCancel = true;
		}

		private void btnAccept_Click(object sender, EventArgs e)
		{
			TopMost = false;
			UserAccept = true;
		}

		public void HideAndClose()
		{
			Close();
		}

		/// <summary>
		/// Shows the form modeless and pumps messages until a button or Set_UserAccept sets a flag.
		/// Button handlers and other UI events run inside this loop. Returns true for accept and
		/// false for cancel.
		/// </summary>
		public bool GUI_WaitUserResponse()
		{
			Show();
			while (!UserCancel && !UserAccept)
			{
				Application.DoEvents();
			}
			return UserAccept;
		}


		private void PSDguiLvDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
				// Closing is refused until accept or cancel has been set, so HideAndClose before a
				// response leaves the form open.
				if (UserAccept || UserCancel)
				{
					return;
				}
				e.Cancel = true;

		}
		#region public function

		public void GUI_HideProgressBar()
		{
			pBar.Hide();
		}

		public void GUI_SetProgressBar(int min, int max, int value)
		{
			pBar.Show();
			pBar.Minimum = min;
			pBar.Maximum = max;
		}

		/// <summary>
		/// Clamps to the bar's range, since ProgressBar.Value throws ArgumentOutOfRangeException
		/// outside Minimum..Maximum.
		/// </summary>
		public void GUI_SetProgressBar(int value)
		{
			pBar.Show();
			if (pBar.Maximum < value)
			{
				pBar.Value = pBar.Maximum;
			}
			else if (pBar.Minimum > value)
			{
				pBar.Value = pBar.Minimum;
			}
			else
				pBar.Value = value;
		}

		/// <summary>
		/// Returns a fixed text when the file is missing. Read errors are not caught here.
		/// </summary>
		public string FILE_ReadDummy(string filepath)
		{
			if (!File.Exists(filepath))
			{
				return "no content found";
			}

			string tmp = "empty";

			using (FileStream fs = new FileStream(filepath, FileMode.Open))
			{
				using (StreamReader sr = new StreamReader(fs))
				{
					tmp = sr.ReadToEnd();
				}
			}

			return tmp;
		}
		#endregion


		/// <summary>
		/// Writes the current stringToPrint, so a report or preview must be built first. Write
		/// errors are swallowed, and the result only says whether the file exists afterwards.
		/// </summary>
		public bool FILE_SaveAsciiReport(string filepath)
		{
			//check file existence

			try
			{
				File.WriteAllText(filepath, stringToPrint);
			}
			catch { }
			return File.Exists(filepath);
		}

		public bool GUI_ShowAsciiPrintPreview(string str2print)
		{
			try
			{
				PrintPreviewDialog vorschau = new PrintPreviewDialog();

				// A new PrintDocument on each call keeps the PrintPage handler attached only once.
				printDocument = new PrintDocument();
				printDocument.DocumentName = "SAFETY Ascii Report " + PSD_core.DateTime_GetNowString();
				printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);

				documentContent = "Safety Parameter Download Report " + PSD_core.DateTime_GetNowString();
				documentContent += Environment.NewLine;
				documentContent += string.Format("User : {0}     Machine: {1} "
					, Environment.UserName, Environment.MachineName);
				documentContent += Environment.NewLine;
				documentContent += Environment.NewLine;

				documentContent += str2print;

				// Only an exact empty string triggers reading the file; null just adds nothing.
				if (str2print == "")
				{
					documentContent += FILE_ReadDummy(@"e:\SafetyReport.txt");
				}
				// This replaces any report built by GUI_CreateAsciiProtokoll, so a later
				// FILE_SaveAsciiReport writes the preview text.
				stringToPrint = documentContent;

				vorschau.Document = printDocument;
				vorschau.ShowDialog();

				return true;
			}
			catch (Exception ex)
			{ System.Diagnostics.Debug.WriteLine(ex.Message); }

			return false;
		}

		/// <summary>
		/// create ascii report for <b>PSDgui_LvDlg.eLcDlgStyle.ViewAsciiReportDlg</b>
		/// </summary>
		/// <param name="str2print">content</param>
		/// <returns>success status</returns>
		public bool GUI_CreateAsciiProtokoll(string str2print, uint crc, bool savedonSdcard, PSD_Online_Identification doi)
		{
			try
			{
				// The report is rebuilt from scratch on each call. On an exception, the text built
				// so far stays in stringToPrint and false is returned.
				stringToPrint = "Safety Parameter Download Report " + PSD_core.DateTime_GetNowString() + Environment.NewLine;
				stringToPrint += string.Format("User : {0}     Machine: {1}{2}", Environment.UserName, Environment.MachineName, Environment.NewLine);
				stringToPrint += string.Format("PSD-ServoManager : {0}{1}", PSD_core.PSD_ServoManager_Version, Environment.NewLine);

				// Without identification data, the drive and option-card block is left out.
				if (doi != null)
				{
					string crlf = Environment.NewLine;

					stringToPrint += string.Format("PSD Ordercode:        {0}{1}", doi.PSD_OrderCode, crlf);
					stringToPrint += string.Format("    serial no:        {0}{1}", doi.SerialNumber, crlf);
					stringToPrint += string.Format("    serial no:        {0}{1}", doi.SerialNumber, crlf);
					stringToPrint += string.Format("    prod.date:        {0}{1}{1}", doi.DateOfProduction, crlf);

					stringToPrint += string.Format("    ReleaseInfo:      {0}{1}", doi.CAN_SoftwareRevision, crlf);
					stringToPrint += string.Format("    FW version/build: {0}{1}", doi.FW__VersionBuildStr, crlf);
					stringToPrint += string.Format("    BL version/build: {0}{1}", doi.BL_VersionSTR, crlf);
					stringToPrint += string.Format("    FPGA:             {0}{1}{1}", doi.FPGADesignVersion, crlf);

					stringToPrint += string.Format("    Option card1:     {0}{1}", doi.PAO1data.IdCode, crlf);
					stringToPrint += string.Format("       serial no:     {0}{1}", doi.PAO1data.SerialNumber, crlf);
					stringToPrint += string.Format("       prod.date:     {0}{1}", doi.PAO1data.DateOfProduction, crlf);
					stringToPrint += string.Format("       FW version:    {0}{1}", doi.SOBmodul.FWversionstr, crlf);
					stringToPrint += string.Format("       TypeNo:        {0}{1}{1}{1}", doi.SOBmodul.TypeNo, crlf);
				}

				string crcstatus = "no";
				if (savedonSdcard)
					crcstatus = " FSafetyPara.bin";
				// The CRC is written as uppercase hex without padding; for example, 255 gives
				// "FF".
				stringToPrint += string.Format(" CRC : {0}     Saved on SdCard: {1} ", crc.ToString("X"), crcstatus);

				stringToPrint += Environment.NewLine;

				// Expand aligns the report body lines. A null str2print throws there and ends in
				// the catch.
				stringToPrint += Expand(str2print);

				return true;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
			}
			return false;
		}

		//print
		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			int charsOnPage = 0;
			int linesPerPage = 0;
			//countig lines
			e.Graphics.MeasureString(stringToPrint, Font, e.MarginBounds.Size, StringFormat.GenericTypographic,
				out charsOnPage, out linesPerPage);
			//print single pages
			e.Graphics.DrawString(stringToPrint, Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);

			// Keeps only the text that did not fit. charsOnPage comes from MeasureString with the
			// same bounds, font and format as DrawString, so the cut falls where drawing stopped.
			stringToPrint = stringToPrint.Substring(charsOnPage);

			e.HasMorePages = stringToPrint.Length > 0;

			// After the last page the full text is restored, so a second render of the preview, or
			// a print from it, starts again at page one.
			if (!e.HasMorePages) stringToPrint = documentContent;
		}

		private void PSDguiLvDlg_Enter(object sender, EventArgs e)
		{
			System.Diagnostics.Debug.WriteLine("ENTER");
		}

		private void PSDguiLvDlg_Activated(object sender, EventArgs e)
		{
		}

		private void PSDguiLvDlg_Leave(object sender, EventArgs e)
		{
			System.Diagnostics.Debug.WriteLine("Leave dlg");
			this.Focus();
		}

		/// <summary>
		/// Ctrl plus right click toggles password masking. ModifierKeys must be exactly Control, so
		/// Ctrl+Shift does nothing.
		/// </summary>
		private void edtPassword_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (ModifierKeys == Keys.Control)
				{
					edtPassword.UseSystemPasswordChar = !edtPassword.UseSystemPasswordChar;
					Update();
				}
			}
		}

		/// <summary>
		/// Drives the reboot page's progressBar, not pBar. A value above Maximum first raises
		/// Maximum to value + 10; for example, 150 with Maximum 100 gives Maximum 160 and Value
		/// 150.
		/// </summary>
		public void GUI_SetProgressBar(uint newvalue)
		{
			if (newvalue >= 0)
			{
				if (progressBar.Maximum < newvalue) //resize maximum
				{
					progressBar.Maximum = (int)newvalue + 10;
				}
				progressBar.Value = (int)newvalue;
			}
			Update();
		}

		/// <summary>
		/// Aligns "name:value" report lines so the colon sits at column 40. Only lines that start
		/// with 'P', are longer than 9 characters and contain ':' are changed; null or empty input
		/// gives "".
		/// </summary>
		private string ExpandLine(string instr)
		{
			if (string.IsNullOrEmpty(instr))
				return "";
			if (instr[0] != 'P')
				return instr;
			if (!(instr.Length > 9))
				return instr;

			if (!instr.Contains(":"))
				return instr;

			string[] comp = instr.Split(':');

			// One colon: the part before it is padded to 40 characters. For example, "P005 Axis
			// enabled:True" becomes "P005 Axis enabled" plus 23 spaces, then ":True".
			if (comp.Length == 2)
			{ return string.Format("{0}:{1}", comp[0].PadRight(40), comp[1]); }
			// Two colons: the first two parts stay together as the padded name. Three or more
			// colons leave the line unchanged.
			if (comp.Length == 3)
			{ return string.Format("{0}:{1}", (comp[0] + ":" + comp[1]).PadRight(40), comp[2]); }

			return instr;
		}

		/// <summary>
		/// use lookup size > correct all lines
		/// </summary>
		/// <param name="instr">input</param>
		/// <returns>output</returns>
		private string Expand(string instr)
		{
			// Splits on "\n" by first turning it into '@', so an '@' already in the text also
			// starts a new line.
			string to = instr.Replace("\n", "@");
			string[] lines = to.Split('@');
			string strout = "";
			foreach (string s in lines)
			{
				// Every piece, the last one included, gets a NewLine. The result therefore always
				// ends with one, and an empty input yields a single NewLine.
				strout += ExpandLine(s) + Environment.NewLine;
			}

			return strout;
		}



    }
}
