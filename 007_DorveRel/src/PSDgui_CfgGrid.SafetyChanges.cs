/*
 * Applies edits from the property grid to the axis's advanced safety parameters, with one handler
 * per safety-function wizard page (SOS, SS1, SS2, SLS, SDI, SLI, SLP, SMS). Each handler first
 * compares _wizardID with its own page and returns false without touching theAxis when another
 * page is open. It then reads the edited value once and chooses the target field in
 * theAxis.SafetyAdv from the property's Id. Numeric fields go through PAR_Range_UInt16,
 * PAR_Range_UInt or PAR_Range_Int, which receive the property, the new value and the field's
 * current value; flags and fault reactions are cast directly. Every recognised Id ends in
 * Changed(e), and any other Id falls through to Changed(e, Id).
 */
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using LantaNor;
using ValreTro;

namespace DorveRel
{
  internal partial class PSDgui_CfgGrid : VisualHint.SmartPropertyGrid.PropertyGrid
  {
    #region Safety parameters

    /// <summary>
    /// Handles the SOS page, Ids 101 to 104: one 16-bit time, two unsigned zero thresholds, and a
    /// restart-acknowledge flag.
    /// </summary>
    private bool PCHANGED_AxisSafetySOS(PropertyChangedEventArgs e)
    {
      // This guard lets the caller offer the same event to each handler in turn. Only the handler
      // whose page matches does any work; the others report false.
      if (_wizardID != eWizardIds.AxisSafetySOS) return false;
      // The value is read once as object before any Id test, and each branch converts it to the
      // type its field needs.
      object v = e.PropertyEnum.Property.Value.GetValue();
      if (e.PropertyEnum.Property.Id == 101)
      {
        // The range helper also gets the field's current value, so the result it returns for the
        // field can depend on the old setting as well as the new input.
        theAxis.SafetyAdv.P038_t_D_SOS = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P038_t_D_SOS);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 102)
      {
        theAxis.SafetyAdv.P041_s_ZERO_SOS = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P041_s_ZERO_SOS);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 103)
      {
        theAxis.SafetyAdv.P044_n_ZERO_SOS = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P044_n_ZERO_SOS);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 104)
      {
        // This is an unboxing cast, so the grid must hand back a boxed bool here; a value of any
        // other type throws InvalidCastException and null throws NullReferenceException.
        theAxis.SafetyAdv.P047_SOS_RestartAcknowledgeBehavior = (bool)v;
        return Changed(e);
      }
      // Ids with no branch on this page still reach Changed, through the overload that also takes
      // the Id.
      return Changed(e, e.PropertyEnum.Property.Id);
    }

    /// <summary>
    /// Handles the SS1 page, Ids 101 to 105. The first three are 16-bit times passed to
    /// PAR_Range_UInt16, and 104 and 105 are unsigned values passed to PAR_Range_UInt.
    /// </summary>
    private bool PCHANGED_AxisSafetySS1(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisSafetySS1) return false;
      object v = e.PropertyEnum.Property.Value.GetValue();
      if (e.PropertyEnum.Property.Id == 101)
      {
        // Because each branch returns, at most one field is written per event, even when several
        // Ids share a value type.
        theAxis.SafetyAdv.P050_t_SS1 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P050_t_SS1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 102)
      {
        theAxis.SafetyAdv.P053_t_D_SS1 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P053_t_D_SS1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 103)
      {
        theAxis.SafetyAdv.P056_t_L_SS1 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P056_t_L_SS1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 104)
      {
        theAxis.SafetyAdv.P059_a_SS1 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P059_a_SS1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 105)
      {
        theAxis.SafetyAdv.P062_n_Zero_SS1 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P062_n_Zero_SS1);
        return Changed(e);
      }
      return Changed(e, e.PropertyEnum.Property.Id);
    }

    /// <summary>
    /// Handles the SS2 page, Ids 101 to 105. Id 104 is again a 16-bit time after the unsigned Id
    /// 103, so a field's helper follows its type, not its Id position.
    /// </summary>
    private bool PCHANGED_AxisSafetySS2(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisSafetySS2) return false;
      object v = e.PropertyEnum.Property.Value.GetValue();
      if (e.PropertyEnum.Property.Id == 101)
      {
        theAxis.SafetyAdv.P065_t_SS2 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P065_t_SS2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 102)
      {
        theAxis.SafetyAdv.P068_t_L_SS2 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P068_t_L_SS2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 103)
      {
        theAxis.SafetyAdv.P071_a_SS2 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P071_a_SS2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 104)
      {
        theAxis.SafetyAdv.P074_t_D_SS2 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P074_t_D_SS2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 105)
      {
        // The unboxing cast to eSafetyFaultReactionSS2 succeeds only when the boxed value is that
        // enum or its underlying integral type. The enum value is stored without any range helper.
        theAxis.SafetyAdv.P077_FaultReactionSS2 = (eSafetyFaultReactionSS2)v;
        return Changed(e);
      }
      // Unmatched Ids on the SS2 page go to the Id-carrying Changed overload, just as on the other
      // pages.
      return Changed(e, e.PropertyEnum.Property.Id);
    }

    /// <summary>
    /// Handles the SLS page, which has four instances of the same six parameters. The hundreds
    /// digit of the Id selects the instance and the last digit selects the parameter. For example,
    /// Id 302 is instance 3, slot 2, and writes P094_n_SLS_Inst3. Within one slot the field numbers
    /// rise by one per instance (P080 to P083), and from slot to slot they rise by 12 (P080, P092,
    /// P104, P116, P128, P140).
    /// </summary>
    private bool PCHANGED_AxisSafetySLS(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisSafetySLS) return false;
      object v = e.PropertyEnum.Property.Value.GetValue();
      // Slots 1, 3 and 4 of each instance are 16-bit values, slots 2 and 5 are unsigned, and slot
      // 6 is the fault reaction enum.
      if (e.PropertyEnum.Property.Id == 101)
      {
        theAxis.SafetyAdv.P080_t_SLS_Inst1 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P080_t_SLS_Inst1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 102)
      {
        theAxis.SafetyAdv.P092_n_SLS_Inst1 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P092_n_SLS_Inst1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 103)
      {
        theAxis.SafetyAdv.P104_t_L_SLS_Inst1 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P104_t_L_SLS_Inst1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 104)
      {
        theAxis.SafetyAdv.P116_t_D_SLS_Inst1 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P116_t_D_SLS_Inst1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 105)
      {
        theAxis.SafetyAdv.P128_a_SLS_Inst1 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P128_a_SLS_Inst1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 106)
      {
        // Like the other fault reactions, this is an unboxing cast and is not passed through a
        // range helper.
        theAxis.SafetyAdv.P140_FaultReactionSLS_Inst1 = (eSafetyFaultReactionSLS)v;
        return Changed(e);
      }
      // The instance 2 block repeats the instance 1 layout with Ids 201 to 206 and field numbers
      // one higher.
      if (e.PropertyEnum.Property.Id == 201)
      {
        theAxis.SafetyAdv.P081_t_SLS_Inst2 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P081_t_SLS_Inst2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 202)
      {
        theAxis.SafetyAdv.P093_n_SLS_Inst2 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P093_n_SLS_Inst2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 203)
      {
        theAxis.SafetyAdv.P105_t_L_SLS_Inst2 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P105_t_L_SLS_Inst2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 204)
      {
        theAxis.SafetyAdv.P117_t_D_SLS_Inst2 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P117_t_D_SLS_Inst2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 205)
      {
        theAxis.SafetyAdv.P129_a_SLS_Inst2 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P129_a_SLS_Inst2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 206)
      {
        theAxis.SafetyAdv.P141_FaultReactionSLS_Inst2 = (eSafetyFaultReactionSLS)v;
        return Changed(e);
      }
      // The instance 3 block uses Ids 301 to 306.
      if (e.PropertyEnum.Property.Id == 301)
      {
        theAxis.SafetyAdv.P082_t_SLS_Inst3 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P082_t_SLS_Inst3);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 302)
      {
        theAxis.SafetyAdv.P094_n_SLS_Inst3 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P094_n_SLS_Inst3);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 303)
      {
        theAxis.SafetyAdv.P106_t_L_SLS_Inst3 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P106_t_L_SLS_Inst3);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 304)
      {
        theAxis.SafetyAdv.P118_t_D_SLS_Inst3 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P118_t_D_SLS_Inst3);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 305)
      {
        theAxis.SafetyAdv.P130_a_SLS_Inst3 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P130_a_SLS_Inst3);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 306)
      {
        theAxis.SafetyAdv.P142_FaultReactionSLS_Inst3 = (eSafetyFaultReactionSLS)v;
        return Changed(e);
      }
      // The instance 4 block uses Ids 401 to 406. Id 406 is the last one recognised on this page.
      if (e.PropertyEnum.Property.Id == 401)
      {
        theAxis.SafetyAdv.P083_t_SLS_Inst4 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P083_t_SLS_Inst4);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 402)
      {
        theAxis.SafetyAdv.P095_n_SLS_Inst4 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P095_n_SLS_Inst4);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 403)
      {
        theAxis.SafetyAdv.P107_t_L_SLS_Inst4 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P107_t_L_SLS_Inst4);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 404)
      {
        theAxis.SafetyAdv.P119_t_D_SLS_Inst4 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P119_t_D_SLS_Inst4);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 405)
      {
        theAxis.SafetyAdv.P131_a_SLS_Inst4 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P131_a_SLS_Inst4);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 406)
      {
        theAxis.SafetyAdv.P143_FaultReactionSLS_Inst4 = (eSafetyFaultReactionSLS)v;
        return Changed(e);
      }
      // Any Id outside the 24 handled above, including slot digits 7 to 9 or a fifth hundreds
      // group, reaches the Id-carrying Changed overload.
      return Changed(e, e.PropertyEnum.Property.Id);
    }

    /// <summary>
    /// Handles the SDI page, Ids 101 to 105: two 16-bit times, two unsigned zero thresholds and a
    /// fault reaction.
    /// </summary>
    private bool PCHANGED_AxisSafetySDI(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisSafetySDI) return false;
      object v = e.PropertyEnum.Property.Value.GetValue();
      if (e.PropertyEnum.Property.Id == 101)
      {
        theAxis.SafetyAdv.P152_t_D_SDlp = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P152_t_D_SDlp);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 102)
      {
        theAxis.SafetyAdv.P155_t_D_SDln = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P155_t_D_SDln);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 103)
      {
        theAxis.SafetyAdv.P158_n_Zero_SDI = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P158_n_Zero_SDI);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 104)
      {
        theAxis.SafetyAdv.P161_s_Zero_SDI = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P161_s_Zero_SDI);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 105)
      {
        // The cast only accepts a boxed eSafetyFaultReactionSDI or its underlying integral type.
        theAxis.SafetyAdv.P164_FaultReactionOfSDI = (eSafetyFaultReactionSDI)v;
        return Changed(e);
      }
      return Changed(e, e.PropertyEnum.Property.Id);
    }

    /// <summary>
    /// Handles the SLI page, Ids 101 to 104: one 16-bit time, then upper and lower unsigned limits,
    /// then a fault reaction. Each limit is range-checked on its own, and nothing in this method
    /// compares one limit against the other.
    /// </summary>
    private bool PCHANGED_AxisSafetySLI(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisSafetySLI) return false;
      object v = e.PropertyEnum.Property.Value.GetValue();
      if (e.PropertyEnum.Property.Id == 101)
      {
        theAxis.SafetyAdv.P167_t_D_SLI = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P167_t_D_SLI);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 102)
      {
        theAxis.SafetyAdv.P170_s_UL_SLI = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P170_s_UL_SLI);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 103)
      {
        theAxis.SafetyAdv.P173_s_LL_SLI = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P173_s_LL_SLI);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 104)
      {
        theAxis.SafetyAdv.P176_FaultReactionOfSLI = (eSafetyFaultReactionSLI)v;
        return Changed(e);
      }
      return Changed(e, e.PropertyEnum.Property.Id);
    }

    /// <summary>
    /// Handles the SLP page with the same instance scheme as SLS, but with four slots per instance.
    /// Slot 1 is a 16-bit time, slot 2 the lower limit, slot 3 the upper limit and slot 4 the fault
    /// reaction. For example, Id 403 is instance 4, slot 3, and writes P206_s_UL_SLP_Inst4. Field
    /// numbers rise by one per instance and by 12 from slot to slot.
    /// </summary>
    private bool PCHANGED_AxisSafetySLP(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisSafetySLP) return false;
      object v = e.PropertyEnum.Property.Value.GetValue();
      if (e.PropertyEnum.Property.Id == 101)
      {
        theAxis.SafetyAdv.P179_t_D_SLP_Inst1 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P179_t_D_SLP_Inst1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 102)
      {
        // The lower and upper limits of an instance are written independently, one field per
        // event, so while editing they can briefly hold any pair the range helper allows.
        theAxis.SafetyAdv.P191_s_LL_SLP_Inst1 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P191_s_LL_SLP_Inst1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 103)
      {
        theAxis.SafetyAdv.P203_s_UL_SLP_Inst1 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P203_s_UL_SLP_Inst1);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 104)
      {
        theAxis.SafetyAdv.P215_FaultReactionOfSLP_Inst1 = (eSafetyFaultReactionSLP)v;
        return Changed(e);
      }
      // The instance 2 block uses Ids 201 to 204.
      if (e.PropertyEnum.Property.Id == 201)
      {
        theAxis.SafetyAdv.P180_t_D_SLP_Inst2 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P180_t_D_SLP_Inst2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 202)
      {
        theAxis.SafetyAdv.P192_s_LL_SLP_Inst2 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P192_s_LL_SLP_Inst2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 203)
      {
        theAxis.SafetyAdv.P204_s_UL_SLP_Inst2 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P204_s_UL_SLP_Inst2);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 204)
      {
        theAxis.SafetyAdv.P216_FaultReactionOfSLP_Inst2 = (eSafetyFaultReactionSLP)v;
        return Changed(e);
      }
      // The instance 3 block uses Ids 301 to 304.
      if (e.PropertyEnum.Property.Id == 301)
      {
        theAxis.SafetyAdv.P181_t_D_SLP_Inst3 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P181_t_D_SLP_Inst3);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 302)
      {
        theAxis.SafetyAdv.P193_s_LL_SLP_Inst3 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P193_s_LL_SLP_Inst3);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 303)
      {
        theAxis.SafetyAdv.P205_s_UL_SLP_Inst3 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P205_s_UL_SLP_Inst3);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 304)
      {
        theAxis.SafetyAdv.P217_FaultReactionOfSLP_Inst3 = (eSafetyFaultReactionSLP)v;
        return Changed(e);
      }
      // The instance 4 block uses Ids 401 to 404. Id 404 is the last one recognised on this page.
      if (e.PropertyEnum.Property.Id == 401)
      {
        theAxis.SafetyAdv.P182_t_D_SLP_Inst4 = PAR_Range_UInt16(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P182_t_D_SLP_Inst4);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 402)
      {
        theAxis.SafetyAdv.P194_s_LL_SLP_Inst4 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P194_s_LL_SLP_Inst4);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 403)
      {
        theAxis.SafetyAdv.P206_s_UL_SLP_Inst4 = PAR_Range_UInt(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P206_s_UL_SLP_Inst4);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 404)
      {
        theAxis.SafetyAdv.P218_FaultReactionOfSLP_Inst4 = (eSafetyFaultReactionSLP)v;
        return Changed(e);
      }
      // The 16 SLP Ids handled above are the only ones written on this page; any other Id goes to
      // the Id-carrying Changed overload.
      return Changed(e, e.PropertyEnum.Property.Id);
    }

    /// <summary>
    /// Handles the SMS page, Ids 101 to 103. It is the only handler here that uses PAR_Range_Int,
    /// so both speed maxima are signed fields.
    /// </summary>
    private bool PCHANGED_AxisSafetySMS(PropertyChangedEventArgs e)
    {
      if (_wizardID != eWizardIds.AxisSafetySMS) return false;
      object v = e.PropertyEnum.Property.Value.GetValue();
      if (e.PropertyEnum.Property.Id == 101)
      {
        theAxis.SafetyAdv.P227_n_pos_max = PAR_Range_Int(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P227_n_pos_max);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 102)
      {
        // The negative maximum uses the same signed helper as the positive one, and this method
        // does not force its sign.
        theAxis.SafetyAdv.P230_n_neg_max = PAR_Range_Int(e.PropertyEnum.Property, v, theAxis.SafetyAdv.P230_n_neg_max);
        return Changed(e);
      }
      if (e.PropertyEnum.Property.Id == 103)
      {
        // The fault reaction is cast directly, like the enum fields on the other pages.
        theAxis.SafetyAdv.P233_FaultReactionOfSMS = (eSafetyFaultReactionSMS)v;
        return Changed(e);
      }
      return Changed(e, e.PropertyEnum.Property.Id);
    }

    #endregion
  }
}
