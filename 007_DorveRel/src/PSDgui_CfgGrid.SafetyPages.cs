/*
 * Fills a VisualHint SmartPropertyGrid with the safety parameter pages of one drive axis and
 * writes edits made on the main axis safety page back into the axis model. Each INIT_ method first
 * compares the shared _wizardID with its own page id and returns false when another page is
 * active. Otherwise it adds root categories and rows whose values come from theAxis.Safety or from
 * the SafetyAdv block, reached through theAxis or _metadata.GetAxis. The advanced pages call one
 * of the two INIT_AdvancedSafetyAktiv overloads before adding their rows, because that call sets
 * the shared attrSAF field and adds the category the rows come after. PCHANGED_AxisSafety maps
 * grid row ids back to model fields, and the encoder selection methods update SafetyAdv through a
 * dialog before rebuilding the page with INIT_AxisSafety.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using LantaNor;

namespace DorveRel
{
    //--------------------------------------------------------------------------------------------
    //--------------------------------------------------------------------------------------------
    //--------------------------------------------------------------------------------------------
    /// <summary>
    /// 
    ///  PSD SAFETY Parameters
    /// 
    /// </summary>
    internal partial class PSDgui_CfgGrid : VisualHint.SmartPropertyGrid.PropertyGrid
    {
    #region SAFETY PARAM
        //--------------------------------------------------------------------------------------------
        private bool INIT_AxisSafety()
        {
            // Returns false without touching the grid when the active wizard page is not the main
            // axis safety page. PCHANGED_AxisSafety and the encoder selection methods call this
            // method to rebuild the page, so the same guard also decides whether their rebuild
            // happens.
            if (_wizardID != eWizardIds.AxisSafety)
                return false;

            // The grid is emptied first because this method runs again after edits and after
            // encoder selection, so each rebuild starts from an empty grid rather than adding to
            // the rows of the previous build.
            Clear();
            // The safety data version decides which rows appear. Below 3 the "Encoder type" row
            // (id 102) is shown, and exactly 3 adds the encoder configuration category. So version
            // 2 gets only the former, version 3 only the latter, and version 4 neither.
            int safetyDataVersion = _metadata.GetDevice.Safety.DataTypeVersion;
            // Root category id 100 with picture key "AXIS"; for axis 1 and data version 3 the
            // title reads "Axis1: safety parameters v3".
            ADD_RootSafCategory(100, string.Format("Axis{0}: safety parameters v{1}", theAxis.MetaData.AxisNo, safetyDataVersion), "AXIS");

            // DateTime.MinValue counts as no upload, so the read-only date row appears only when a
            // later date is set. The format joins date and time with an underscore and writes the
            // time without separators.
            if (theAxis.Safety.UploadDate > DateTime.MinValue)
            {
                // The row is kept in gpropENUM and added under gcatENUM as id 100, made read-only
                // through attrRO.
                gpropENUM = this.AppendManagedProperty(gcatENUM, 100, "Last upload date", typeof(string), theAxis.Safety.UploadDate.ToString("yyyy-MM-dd_HHmmss"), "", attrRO);
            }

            // DownloadAllowed is also given the advanced block. When it reports false, a read-only
            // row with the reason text is added and the row held in gpropENUM gets a yellow
            // background.
            if (!theAxis.Safety.DownloadAllowed(theAxis.SafetyAdv))
            {
                    ADD_PropertyRO(1, "Safety download Axis not allowed because of:", typeof(string), theAxis.Safety.GUI_GetDownloadReasonStr, "--");
                gpropENUM.Property.BackColor = Color.Yellow;
            }

            // The first argument is the grid id that PCHANGED_AxisSafety switches on, and the last
            // matches the number in the field's P-name, here 5 for P005. This row passes attrRW
            // explicitly, while the other rows on this page use the five-argument form.
            ADD_PropertySAF(101, "Axis enabled"             , typeof(bool)           , theAxis.Safety.P005_SafetyAxisEnabled , 5, attrRW);

            if (safetyDataVersion < 3)
            {
                // Edits arrive as id 102, which stores the enum in EncoderType and rebuilds the
                // page.
                ADD_PropertySAF(102, "Encoder type", typeof(eSafetyEncoderType), theAxis.Safety.EncoderType, 2);
            }

            // Id 105 sits in this first category, while the ids around it (103, 104 and 106 to
            // 108) are added under the brake category below. Placement follows call order, not id.
            ADD_PropertySAF(105, "Ramp down delay [ms]", typeof(ushort)           , theAxis.Safety.P017_RampDownTime , 17);
            // The chosen mapping also governs the advanced pages: INIT_AdvancedSafetyAktiv makes
            // their rows writable only when it is not WithoutAdvancedSafety. A change here (id
            // 110) rebuilds this page.
            ADD_PropertySAF(110, "Advanced Safety mapping" , typeof(eSafetySelectedMapping)  , theAxis.Safety.P032_SelectedMapping , 32);
            ADD_PropertySAF(111, "STO restart acknowledge behavior", typeof(bool)           , theAxis.Safety.P035_StoRestartAcknowledgeBehavior , 35);

            //--- SAFE BRAKE CONTROL
            ADD_RootSafCategory(140, string.Format("Axis{0} Safe Brake Control", theAxis.MetaData.AxisNo), "AXISSBC");

            // Brake rows use ids 103, 104 and 106 to 108. In the change handler the ushort row
            // goes through PAR_Range_UInt16 and the uint rows through PAR_Range_UInt, while this
            // bool is cast directly and triggers a rebuild.
            ADD_PropertySAF(103, "Brake attached"                               , typeof(bool)  , theAxis.Safety.P011_BrakeAttached                , 11);
            ADD_PropertySAF(104, "Brake delay [ms]"                             , typeof(ushort), theAxis.Safety.P014_BrakeDelay                   , 14);
            ADD_PropertySAF(106, "Position window during brake failure"         , typeof(uint)  , theAxis.Safety.P020_MotionLimitInBrakeFailure    , 20);
            ADD_PropertySAF(107, "Position window during brake test"            , typeof(uint)  , theAxis.Safety.P023_MotionLimitInBrakeTest       , 23);
            ADD_PropertySAF(108, "Maximum expected application torgue for brake", typeof(uint)  , theAxis.Safety.P026_StaticBrakingTorque         , 26);


            //--- ENCODER PARAMETER
            if (safetyDataVersion == 3)
            {
                // Shown only for data version 3, under category id 150 with picture key "AXISENC".
                ADD_RootSafCategory(150, string.Format("Axis{0} Encoder configuration", theAxis.MetaData.AxisNo), "AXISENC");

                // These two action rows are identified by eActionIds values instead of numeric
                // ids, and they are added ahead of the encoder fields.
                this.ADD_ACTION_Property(eActionIds.Select_V3AxisEncoder, "Select Encoder from list");
                this.ADD_ACTION_Property(eActionIds.Select_V3AxisEncoderPSD, "Read Encoder online from PSD");

                // In this block the grid id equals the parameter number (272 to 293), so the
                // change handler matches these rows by those same numbers.
                ADD_PropertySAF(272, "Encoder enabled", typeof(bool), theAxis.SafetyAdv.P272_encoderEnabled, 272);
                ADD_PropertySAF(275, "Encoder type name", typeof(string), theAxis.SafetyAdv.P275_encoderTypeName, 275);
                ADD_PropertySAF(278, "Encoder multiturn bits", typeof(byte), theAxis.SafetyAdv.P278_encoderMultiturnBits, 278);
                ADD_PropertySAF(281, "Encoder singleturn bits", typeof(byte), theAxis.SafetyAdv.P281_encoderSingleturnBits, 281);
                ADD_PropertySAF(284, "Encoder safe bits", typeof(byte), theAxis.SafetyAdv.P284_encoderSafeBits, 284);
                // The test bitmask is edited as text, and the change handler stores the string as
                // entered without parsing it.
                ADD_PropertySAF(287, "Encoder tests bitmask", typeof(string), theAxis.SafetyAdv.P287_encoderTestsHex, 287);
                ADD_PropertySAF(290, "Enable absolute position monitoring", typeof(bool), theAxis.SafetyAdv.P290_EnableAbsolutePositionMonitoring, 290);
                ADD_PropertySAF(293, "Encoder reset position [incr]", typeof(uint), theAxis.SafetyAdv.P293_EncoderResetPosition, 293);
            }

            return true;
        }

        //--------------------------------------------------------------------------------------------

        private bool INIT_AdvancedSafetyAktiv(int id, string category, int instanceNo)
        {
            // Starts read-only. attrSAF is a field, so the value chosen here is still in place
            // when the caller adds its rows after this method returns.
            attrSAF = attrRO;

            bool rret = false;
            if (theAxis != null)
            {
                // Rows become writable, and the method returns true, for any mapping other than
                // WithoutAdvancedSafety.
                if (theAxis.Safety.P032_SelectedMapping != eSafetySelectedMapping.WithoutAdvancedSafety)
                {
                    rret = true;
                    attrSAF = attrRW;
                }
            }

            // For axis 2, category "X" and instance 3 the title becomes "Axis2: X instance 3".
            // Instance 0 or below adds no suffix.
            string cat = string.Format("Axis{0}: {1}"
                , theAxis.MetaData.AxisNo
                , category);

            if (instanceNo > 0)
            {
                cat = cat + " instance " + instanceNo.ToString();
            }

            // Unlike the other overload, this one takes the category id from the caller, uses the
            // fixed picture key "AXISADV", loads no image and adds no warning row. Callers here
            // use it for instances 2 to 4, passing 200, 300 and 400.
            ADD_RootSafCategory(id, cat, "AXISADV");

            // Callers in this file ignore the returned flag.
            return rret;
        }

        //--------------------------------------------------------------------------------------------

        private bool INIT_AdvancedSafetyAktiv(string category, int instanceNo, string picName)
        {
            attrSAF = attrRO;

            bool ac = false;
            if (theAxis != null)
            {
                if (theAxis.Safety.P032_SelectedMapping != eSafetySelectedMapping.WithoutAdvancedSafety)
                {
                    ac = true;
                    attrSAF = attrRW;
                }
            }

            string cat = string.Format("Axis{0}: {1}"
                    , theAxis.MetaData.AxisNo
                    , category);

            if (instanceNo > 0)
            {
                cat = cat + " instance " + instanceNo.ToString();
            }

            // The category id is fixed at 100, and the picture key is "AXIS" plus picName, for
            // example "AXISSLS".
            ADD_RootSafCategory(100, cat, "AXIS"+picName);

            PropertyEnumerator penum;

            // With advanced safety off, a yellow row with id 1 under gcatENUM tells the user which
            // axis mapping to change. That row is held only in a local variable, not in gpropENUM.
            if (!ac)
            {
                penum = this.AppendManagedProperty(gcatENUM, 1, "Advanced safety function disabled", typeof(string), string.Format("Change Axis {0} Mapping to activate", theAxis.MetaData.AxisNo), "");
                penum.Property.BackColor = Color.Yellow;
            }

            // GUI_LoadImage receives the bare picName, for example "SOS", without the "AXIS"
            // prefix used for the category key.
            GUI_LoadImage(picName);

            return ac;
        }

        //--------------------------------------------------------------------------------------------

        //parse all parameters to the GUI
        private bool INIT_AxisSafetySOS()
        {
            if (_wizardID != eWizardIds.AxisSafetySOS)
                return false;

            // Instance 0 gives a title without an instance suffix, and this overload also adds the
            // warning row and the picture.
            INIT_AdvancedSafetyAktiv(_metadata.Name, 0, "SOS");

            // Ids 101 to 104 reuse numbers from the main axis page. PCHANGED_AxisSafety acts only
            // while _wizardID is AxisSafety, so these rows are not written through it.
            ADD_PropertySAF(101, "t_D [ms]", typeof(ushort), theAxis.SafetyAdv.P038_t_D_SOS, 38);
            ADD_PropertySAF(102, "s_Zero", typeof(uint), theAxis.SafetyAdv.P041_s_ZERO_SOS, 41);
            ADD_PropertySAF(103, "n_Zero", typeof(uint), theAxis.SafetyAdv.P044_n_ZERO_SOS, 44);
            ADD_PropertySAF(104, "Restart Acknowledge Behavior", typeof(bool), theAxis.SafetyAdv.P047_SOS_RestartAcknowledgeBehavior, 47);

            return true;
        }
        //--------------------------------------------------------------------------------------------
        private bool INIT_AxisSafetySS1()
        {
            if (_wizardID != eWizardIds.AxisSafetySS1)
                return false;

            INIT_AdvancedSafetyAktiv(_metadata.Name, 0, "SS1");

            // Ids and parameters are paired per call, not by position: t_D_SS1 is added first but
            // gets id 102, and t_SS1 gets 101.
            ADD_PropertySAF(102, "t_D_SS1 [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P053_t_D_SS1, 53);
            ADD_PropertySAF(101, "t_SS1 [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P050_t_SS1, 50);
            ADD_PropertySAF(103, "t_L_SS1", typeof(ushort), _metadata.GetAxis.SafetyAdv.P056_t_L_SS1, 56);
            ADD_PropertySAF(105, "n_Zero_SS1", typeof(uint), _metadata.GetAxis.SafetyAdv.P062_n_Zero_SS1, 62);
            ADD_PropertySAF(104, "a_SS1", typeof(uint), _metadata.GetAxis.SafetyAdv.P059_a_SS1, 59);
            return true;
        }
        //--------------------------------------------------------------------------------------------
        private bool INIT_AxisSafetySS2()
        {
            if (_wizardID != eWizardIds.AxisSafetySS2)
                return false;

            INIT_AdvancedSafetyAktiv(_metadata.Name, 0, "SS2");

            // The same holds here: the first row added has id 104, while t_SS2 has id 101.
            ADD_PropertySAF(104, "t_D_SS2 [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P074_t_D_SS2, 74);
            ADD_PropertySAF(101, "t_SS2 [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P065_t_SS2, 65);
            ADD_PropertySAF(102, "t_L_SS2 [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P068_t_L_SS2, 68);
            ADD_PropertySAF(103, "a_SS2", typeof(uint), _metadata.GetAxis.SafetyAdv.P071_a_SS2, 71);
            ADD_PropertySAF(105, "FaultReaction SS2", typeof(eSafetyFaultReactionSS2), _metadata.GetAxis.SafetyAdv.P077_FaultReactionSS2, 77);
            return true;
        }
        //--------------------------------------------------------------------------------------------
        private bool INIT_AxisSafetySLS()
        {
            if (_wizardID != eWizardIds.AxisSafetySLS)
                return false;

            #region SLS1
            {
                // Instance 1 uses the picture overload, so the image and the warning row appear
                // once, above the first instance.
                INIT_AdvancedSafetyAktiv(_metadata.Name, 1, "SLS");
                ADD_PropertySAF(101, "t_SLS [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P080_t_SLS_Inst1, 80);
                ADD_PropertySAF(102, "n_SLS [ms]", typeof(uint), _metadata.GetAxis.SafetyAdv.P092_n_SLS_Inst1, 92);
                ADD_PropertySAF(103, "t_L_SLS", typeof(ushort), _metadata.GetAxis.SafetyAdv.P104_t_L_SLS_Inst1, 104);
                ADD_PropertySAF(104, "t_D_SLS", typeof(ushort), _metadata.GetAxis.SafetyAdv.P116_t_D_SLS_Inst1, 116);
                ADD_PropertySAF(105, "a_SLS", typeof(uint), _metadata.GetAxis.SafetyAdv.P128_a_SLS_Inst1, 128);
                ADD_PropertySAF(106, "FaultReaction SLS", typeof(eSafetyFaultReactionSLS), _metadata.GetAxis.SafetyAdv.P140_FaultReactionSLS_Inst1, 140);
            }
            #endregion
            #region SLS2
            {
                // Instances 2 to 4 follow one scheme: category id k*100, row ids k*100+1 to
                // k*100+6, and each parameter number one above instance 1's. For instance 3, a_SLS
                // gets id 305 and parameter 130 (128 + 2).
                INIT_AdvancedSafetyAktiv(200, _metadata.Name, 2);
                ADD_PropertySAF(201, "t_SLS [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P081_t_SLS_Inst2, 81);
                ADD_PropertySAF(202, "n_SLS [ms]", typeof(uint), _metadata.GetAxis.SafetyAdv.P093_n_SLS_Inst2, 93);
                ADD_PropertySAF(203, "t_L_SLS", typeof(ushort), _metadata.GetAxis.SafetyAdv.P105_t_L_SLS_Inst2, 105);
                ADD_PropertySAF(204, "t_D_SLS", typeof(ushort), _metadata.GetAxis.SafetyAdv.P117_t_D_SLS_Inst2, 117);
                ADD_PropertySAF(205, "a_SLS", typeof(uint), _metadata.GetAxis.SafetyAdv.P129_a_SLS_Inst2, 129);
                ADD_PropertySAF(206, "FaultReaction SLS", typeof(eSafetyFaultReactionSLS), _metadata.GetAxis.SafetyAdv.P141_FaultReactionSLS_Inst2, 141);
            }
            #endregion
            #region SLS3
            {
                INIT_AdvancedSafetyAktiv(300, _metadata.Name, 3);
                ADD_PropertySAF(301, "t_SLS [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P082_t_SLS_Inst3, 82);
                ADD_PropertySAF(302, "n_SLS [ms]", typeof(uint), _metadata.GetAxis.SafetyAdv.P094_n_SLS_Inst3, 94);
                ADD_PropertySAF(303, "t_L_SLS", typeof(ushort), _metadata.GetAxis.SafetyAdv.P106_t_L_SLS_Inst3, 106);
                ADD_PropertySAF(304, "t_D_SLS", typeof(ushort), _metadata.GetAxis.SafetyAdv.P118_t_D_SLS_Inst3, 118);
                ADD_PropertySAF(305, "a_SLS", typeof(uint), _metadata.GetAxis.SafetyAdv.P130_a_SLS_Inst3, 130);
                ADD_PropertySAF(306, "FaultReaction SLS", typeof(eSafetyFaultReactionSLS), _metadata.GetAxis.SafetyAdv.P142_FaultReactionSLS_Inst3, 142);
            }
            #endregion
            #region SLS4
            {
                INIT_AdvancedSafetyAktiv(400, _metadata.Name, 4);
                ADD_PropertySAF(401, "t_SLS [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P083_t_SLS_Inst4, 83);
                ADD_PropertySAF(402, "n_SLS [ms]", typeof(uint), _metadata.GetAxis.SafetyAdv.P095_n_SLS_Inst4, 95);
                ADD_PropertySAF(403, "t_L_SLS", typeof(ushort), _metadata.GetAxis.SafetyAdv.P107_t_L_SLS_Inst4, 107);
                ADD_PropertySAF(404, "t_D_SLS", typeof(ushort), _metadata.GetAxis.SafetyAdv.P119_t_D_SLS_Inst4, 119);
                ADD_PropertySAF(405, "a_SLS", typeof(uint), _metadata.GetAxis.SafetyAdv.P131_a_SLS_Inst4, 131);
                ADD_PropertySAF(406, "FaultReaction SLS", typeof(eSafetyFaultReactionSLS), _metadata.GetAxis.SafetyAdv.P143_FaultReactionSLS_Inst4, 143);
            }
            #endregion
            return true;
        }
        //--------------------------------------------------------------------------------------------
        private bool INIT_AxisSafetySDI()
        {
            if (_wizardID != eWizardIds.AxisSafetySDI)
                return false;

            INIT_AdvancedSafetyAktiv(_metadata.Name, 0, "SDI");

            ADD_PropertySAF(101, "t_D_SDIp [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P152_t_D_SDlp, 152);
            ADD_PropertySAF(102, "t_D_SDIn [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P155_t_D_SDln, 155);
            ADD_PropertySAF(103, "n_Zero_SDI", typeof(uint), _metadata.GetAxis.SafetyAdv.P158_n_Zero_SDI, 158);
            ADD_PropertySAF(104, "s_Zero_SDI", typeof(uint), _metadata.GetAxis.SafetyAdv.P161_s_Zero_SDI, 161);
            ADD_PropertySAF(105, "Fault Reaction Of SDI", typeof(eSafetyFaultReactionSDI), _metadata.GetAxis.SafetyAdv.P164_FaultReactionOfSDI, 164);
            return true;
        }
        //--------------------------------------------------------------------------------------------
        private bool INIT_AxisSafetySLI()
        {
            if (_wizardID != eWizardIds.AxisSafetySLI)
                return false;

            INIT_AdvancedSafetyAktiv(_metadata.Name, 0, "SLI");

            ADD_PropertySAF(101, "t_D_SLI", typeof(ushort), _metadata.GetAxis.SafetyAdv.P167_t_D_SLI, 167);
            ADD_PropertySAF(102, "sUL_SLI", typeof(uint), _metadata.GetAxis.SafetyAdv.P170_s_UL_SLI, 170);
            ADD_PropertySAF(103, "sLL_SLI", typeof(uint), _metadata.GetAxis.SafetyAdv.P173_s_LL_SLI, 173);
            ADD_PropertySAF(104, "Fault Reaction Of SLI", typeof(eSafetyFaultReactionSLI), _metadata.GetAxis.SafetyAdv.P176_FaultReactionOfSLI, 176);
            return true;
        }

        //--------------------------------------------------------------------------------------------
        private bool INIT_AxisSafetySLP()
        {
            if (_wizardID != eWizardIds.AxisSafetySLP)
                return false;

            #region SLP1
            {
                INIT_AdvancedSafetyAktiv(_metadata.Name, 1, "SLP");
                // Only the first instance gets the picture and warning row, and each field's four
                // instances use consecutive parameter numbers, e.g. 179 to 182 for t_D_SLP.
                ADD_PropertySAF(101, "t_D_SLP [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P179_t_D_SLP_Inst1, 179);
                ADD_PropertySAF(102, "s_LL_SLP", typeof(uint), _metadata.GetAxis.SafetyAdv.P191_s_LL_SLP_Inst1, 191);
                ADD_PropertySAF(103, "s_UL_SLP", typeof(uint), _metadata.GetAxis.SafetyAdv.P203_s_UL_SLP_Inst1, 203);
                ADD_PropertySAF(104, "FaultReaction SLP", typeof(eSafetyFaultReactionSLP), _metadata.GetAxis.SafetyAdv.P215_FaultReactionOfSLP_Inst1, 215);
            }
            #endregion
            #region SLP2
            {
                // Instance 2 gets category 200 and ids 201 to 204, with parameter numbers one
                // above instance 1 (180, 192, 204, 216).
                INIT_AdvancedSafetyAktiv(200, _metadata.Name, 2);
                ADD_PropertySAF(201, "t_D_SLP [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P180_t_D_SLP_Inst2, 180);
                ADD_PropertySAF(202, "s_LL_SLP", typeof(uint), _metadata.GetAxis.SafetyAdv.P192_s_LL_SLP_Inst2, 192);
                ADD_PropertySAF(203, "s_UL_SLP", typeof(uint), _metadata.GetAxis.SafetyAdv.P204_s_UL_SLP_Inst2, 204);
                ADD_PropertySAF(204, "FaultReaction SLP", typeof(eSafetyFaultReactionSLP), _metadata.GetAxis.SafetyAdv.P216_FaultReactionOfSLP_Inst2, 216);
            }
            #endregion
            #region SLP3
            {
                INIT_AdvancedSafetyAktiv(300, _metadata.Name, 3);
                ADD_PropertySAF(301, "t_D_SLP [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P181_t_D_SLP_Inst3, 181);
                ADD_PropertySAF(302, "s_LL_SLP", typeof(uint), _metadata.GetAxis.SafetyAdv.P193_s_LL_SLP_Inst3, 193);
                ADD_PropertySAF(303, "s_UL_SLP", typeof(uint), _metadata.GetAxis.SafetyAdv.P205_s_UL_SLP_Inst3, 205);
                ADD_PropertySAF(304, "FaultReaction SLP", typeof(eSafetyFaultReactionSLP), _metadata.GetAxis.SafetyAdv.P217_FaultReactionOfSLP_Inst3, 217);
            }
            #endregion
            #region SLP4
            {   
                INIT_AdvancedSafetyAktiv(400, _metadata.Name, 4);
                ADD_PropertySAF(401, "t_D_SLP [ms]", typeof(ushort), _metadata.GetAxis.SafetyAdv.P182_t_D_SLP_Inst4, 182);
                ADD_PropertySAF(402, "s_LL_SLP", typeof(uint), _metadata.GetAxis.SafetyAdv.P194_s_LL_SLP_Inst4, 194);
                ADD_PropertySAF(403, "s_UL_SLP", typeof(uint), _metadata.GetAxis.SafetyAdv.P206_s_UL_SLP_Inst4, 206);
                ADD_PropertySAF(404, "FaultReaction SLP", typeof(eSafetyFaultReactionSLP), _metadata.GetAxis.SafetyAdv.P218_FaultReactionOfSLP_Inst4, 218);
            }
            #endregion
            return true;
        }
        //-------------------------------------------------------------------------------------------
        private bool INIT_AxisSafetySMS()
        {
            if (_wizardID != eWizardIds.AxisSafetySMS)
                return false;
            INIT_AdvancedSafetyAktiv(_metadata.Name, 0, "SMS");
            // Both speed limits are typed int here, while the limit rows on the other advanced
            // pages are typed uint.
            ADD_PropertySAF(101, "n_pos_max", typeof(int), _metadata.GetAxis.SafetyAdv.P227_n_pos_max, 227);
            ADD_PropertySAF(102, "n_neg_max", typeof(int), _metadata.GetAxis.SafetyAdv.P230_n_neg_max, 230);
            ADD_PropertySAF(103, "FaultReaction SMS", typeof(eSafetyFaultReactionSMS), _metadata.GetAxis.SafetyAdv.P233_FaultReactionOfSMS, 233);
            return true;
        }
        //----------------------------------------------------------------------------------------
        private bool INIT_AxisSafetySSM()
        {
            if (_wizardID != eWizardIds.AxisSafetySSM)
                return false;

            #region SSM1
            {
                INIT_AdvancedSafetyAktiv(_metadata.Name, 1, "SSM");
                ADD_PropertySAF(101, "n_UL_SSM", typeof(int), _metadata.GetAxis.SafetyAdv.P236_n_UL_SSM_Inst1, 236);
                ADD_PropertySAF(102, "n_LL_SSM", typeof(int), _metadata.GetAxis.SafetyAdv.P242_n_LL_SSM_Inst1, 242);
            }
            #endregion
            #region SSM2
            {
                // This page has two instances only; the second instance's parameters are one above
                // the first (237 and 243).
                INIT_AdvancedSafetyAktiv(200, _metadata.Name, 2);
                ADD_PropertySAF(201, "n_UL_SSM", typeof(int), _metadata.GetAxis.SafetyAdv.P237_n_UL_SSM_Inst2, 237);
                ADD_PropertySAF(202, "n_LL_SSM", typeof(int), _metadata.GetAxis.SafetyAdv.P243_n_LL_SSM_Inst2, 243);
            }
            #endregion


            return true;
        }
        //--------------------------------------------------------------------------------------------
        private bool INIT_AxisSafetySCA()
        {
            if (_wizardID != eWizardIds.AxisSafetySCA)
                return false;

            #region SCA1
            {
                INIT_AdvancedSafetyAktiv(_metadata.Name, 1, "SCA");
                ADD_PropertySAF(101, "s_UL_SCA", typeof(uint), _metadata.GetAxis.SafetyAdv.P248_s_UL_SCA_Inst1, 248);
                ADD_PropertySAF(102, "s_LL_SCA", typeof(uint), _metadata.GetAxis.SafetyAdv.P260_s_LL_SCA_Inst1, 260);
            }
            #endregion
            #region SCA2
            {
                // The parameter pair steps by one per instance, starting from 248 and 260, so
                // instance 4 uses 251 and 263.
                INIT_AdvancedSafetyAktiv(200, _metadata.Name, 2);
                ADD_PropertySAF(201, "s_UL_SCA", typeof(uint), _metadata.GetAxis.SafetyAdv.P249_s_UL_SCA_Inst2, 249);
                ADD_PropertySAF(202, "s_LL_SCA", typeof(uint), _metadata.GetAxis.SafetyAdv.P261_s_LL_SCA_Inst2, 261);
            }
            #endregion
            #region SCA3
            {
                INIT_AdvancedSafetyAktiv(300, _metadata.Name, 3);
                ADD_PropertySAF(301, "s_UL_SCA", typeof(uint), _metadata.GetAxis.SafetyAdv.P250_s_UL_SCA_Inst3, 250);
                ADD_PropertySAF(302, "s_LL_SCA", typeof(uint), _metadata.GetAxis.SafetyAdv.P262_s_LL_SCA_Inst3, 262);
            }
            #endregion
            #region SCA4
            {
                INIT_AdvancedSafetyAktiv(400, _metadata.Name, 4);
                ADD_PropertySAF(401, "s_UL_SCA", typeof(uint), _metadata.GetAxis.SafetyAdv.P251_s_UL_SCA_Inst4, 251);
                ADD_PropertySAF(402, "s_LL_SCA", typeof(uint), _metadata.GetAxis.SafetyAdv.P263_s_LL_SCA_Inst4, 263);
            }
            #endregion
            return true;
        }
        //-------------------------------------------------------------------------------------------
        private void SAF_User_SelectEncoderfromList()
        {
            // Null is passed where SAF_PSD_SelectEncoderfromList passes the online feedback type,
            // and the dialog is then shown modally.
            PSDgui_lv2Dlg dlg = new PSDgui_lv2Dlg(_metadata.GetAxis.SafetyAdv, theAxis.MetaData.AxisNo, null);
            // Only an OK result marks the file as changed; cancelling leaves the dirty flag as it
            // was.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ACTION_SetDirtyFlag();
            }

            // The page is rebuilt whatever the dialog result, so the grid shows the SafetyAdv
            // values as they stand after the dialog.
            INIT_AxisSafety();
        }
        //-------------------------------------------------------------------------------------------
        private void SAF_PSD_SelectEncoderfromList()
        {
            // The online feedback type of this axis is taken from the device's online data, which
            // is indexed by axis number. Given that type, the dialog writes it into SafetyAdv at
            // once, without being shown, so the file is marked changed here.
            string feedbacktype = _metadata.GetDevice.Online.Ax(theAxis.MetaData.AxisNo).Feedbacktype;
            PSDgui_lv2Dlg dlg = new PSDgui_lv2Dlg(_metadata.GetAxis.SafetyAdv, theAxis.MetaData.AxisNo, feedbacktype);
            // A null or empty feedback type leaves the dirty flag untouched, and the page is still
            // rebuilt below.
            if (!string.IsNullOrEmpty(feedbacktype))
            {
                ACTION_SetDirtyFlag();
            }
           
            INIT_AxisSafety();
        }
        //-------------------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        
        #endregion

    #region TEST PARAM
        #endregion

        #region USER PARAM
        #endregion

        //------------------------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        #region CHANGED
        private bool PCHANGED_AxisSafety(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            // Returns false for every page other than the main axis page, so edits on the advanced
            // pages are not written here.
            if (_wizardID != eWizardIds.AxisSafety)
                return false;

            // The value is read once as object, and each branch unboxes it with a cast that must
            // match the boxed type exactly. For example, a boxed int cast to byte throws
            // InvalidCastException.
            object o = e.PropertyEnum.Property.Value.GetValue();

            // Branches for ids 101, 102, 103, 110, 272 and 275 rebuild the whole page with
            // INIT_AxisSafety and return without calling base.OnPropertyChanged. All other
            // branches store the value and forward the event to the base grid.
            if (e.PropertyEnum.Property.Id == 101)//"Axis enabled"
            {
                theAxis.Safety.P005_SafetyAxisEnabled = (bool)o;
                INIT_AxisSafety();//this will not mark the file as changed

                return true;
            }
            else if (e.PropertyEnum.Property.Id == 102)//"Encoder type"
            {
                theAxis.Safety.EncoderType = (eSafetyEncoderType)o;
                INIT_AxisSafety();

                return true;
            }
            else if (e.PropertyEnum.Property.Id == 103)//"Brake attached"
            {
                theAxis.Safety.P011_BrakeAttached = (bool)o;
                INIT_AxisSafety();

                return true;
            }
            else if (e.PropertyEnum.Property.Id == 104)//"Brake delay [ms]"                            
            {
                // The stored value comes from PAR_Range_UInt16, which receives the row, the new
                // value and the field's present value. Ids 106 to 109 use PAR_Range_UInt in the
                // same way.
                theAxis.Safety.P014_BrakeDelay= PAR_Range_UInt16(e.PropertyEnum.Property, o, theAxis.Safety.P014_BrakeDelay);
                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 105)//"Ramp down delay [ms]"
            {
                theAxis.Safety.P017_RampDownTime = PAR_Range_UInt16(e.PropertyEnum.Property, o, theAxis.Safety.P017_RampDownTime);
                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 106)//"Position window during brake failure"  
            {
                theAxis.Safety.P020_MotionLimitInBrakeFailure = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.Safety.P020_MotionLimitInBrakeFailure);
                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 107)//"Position window during brake test"     
            {
                theAxis.Safety.P023_MotionLimitInBrakeTest = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.Safety.P023_MotionLimitInBrakeTest);
                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 108)//"Maximum expected application torgue for brake"
            {
                theAxis.Safety.P026_StaticBrakingTorque = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.Safety.P026_StaticBrakingTorque);
                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 109)//"Unloaded Weight"
            {
                theAxis.Safety.UnloadedWeight = PAR_Range_UInt(e.PropertyEnum.Property, o, theAxis.Safety.UnloadedWeight);
                base.OnPropertyChanged(e);
                return true;
            }

            else if (e.PropertyEnum.Property.Id == 110)//"Advanced Safety mapping"
            {
                // This field is read by INIT_AdvancedSafetyAktiv, so changing it decides whether
                // the advanced pages open writable.
                theAxis.Safety.P032_SelectedMapping = (eSafetySelectedMapping)o;
                INIT_AxisSafety();

                return true;
            }
            else if (e.PropertyEnum.Property.Id == 111)//"STO restart acknowledge behavior"
            {
                theAxis.Safety.P035_StoRestartAcknowledgeBehavior = (bool)o;
                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 272)//"Encoder enabled"
            {
                theAxis.SafetyAdv.P272_encoderEnabled = (bool)o;
                INIT_AxisSafety();//this will not mark the file as changed

                return true;
            }
            else if (e.PropertyEnum.Property.Id == 275)//"Encoder Typ Name"
            {
                // A null string passes this cast and is stored as is.
                string s = (string)o;

                theAxis.SafetyAdv.P275_encoderTypeName = s;
                INIT_AxisSafety();//this will not mark the file as changed
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 278)//"Encoder Multiturn Bits"
            {
                theAxis.SafetyAdv.P278_encoderMultiturnBits = (byte)o;
                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 281)//"Encoder Singleturn Bits"
            {
                theAxis.SafetyAdv.P281_encoderSingleturnBits = (byte)o;
                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 284)//"Encoder Safety Bits"
            {
                theAxis.SafetyAdv.P284_encoderSafeBits = (byte)o;
                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 287)//"Encoder Tests bitmask [hex]"
            {
                // The hex text is stored as typed, without any check.
                theAxis.SafetyAdv.P287_encoderTestsHex = (string)o;
                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 290)//"Enable Absolute Position Monitoring"
            {
                theAxis.SafetyAdv.P290_EnableAbsolutePositionMonitoring = (bool)o;
                base.OnPropertyChanged(e);
                return true;
            }
            else if (e.PropertyEnum.Property.Id == 293)//"Encoder Reset Position [incr]"
            {
                theAxis.SafetyAdv.P293_EncoderResetPosition = (uint)o;
                base.OnPropertyChanged(e);
                return true;
            }
            else
            {
                // Any other id still reaches the base handler, and the method reports true.
                base.OnPropertyChanged(e);
                return true;
            }
        }
        #endregion
    }

}
