/*
 * Builds the rows of a configuration property grid. Each ADD_ helper appends a property under the
 * category held in gcatENUM or gcatSubENUM and keeps the new row's enumerator in gpropENUM or
 * gpropSubENUM. It then fills in that row's comment, Tag and display name from a PSD_OBJ_Metadata
 * description, found either by object index and subindex or by a help-file path. Because every
 * append goes under whichever category field was set last, and follow-up calls such as
 * ADD_ParMetaFile act on whatever row gpropENUM holds, the order of calls decides where rows land
 * and which row gets decorated. In developer mode, rows without a valid description get diagnostic
 * text, and some paths write placeholder description files. The rest handles mouse shortcuts,
 * tracks the selected row, checks axis preconditions, schedules wizard timer commands and declares
 * a range-check result struct.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace DorveRel
{
    internal partial class PSDgui_CfgGrid : VisualHint.SmartPropertyGrid.PropertyGrid
    {
        /// <summary>
        /// Appends a bool row with the caller's read-only attribute, then looks up its description
        /// by idx/sidx for the current axis. If the append throws, the message only goes to debug
        /// output and the method returns, leaving gpropENUM on the previous row.
        /// </summary>
        void ADD_PropertyAxisOBJbool(int id, String propName, object initValue, int idx, int sidx, ReadOnlyAttribute attrxx)
        {
            try
            { gpropENUM = AppendManagedProperty(gcatENUM, id, propName, typeof(bool), initValue, "", attrxx); }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return;
            }
            PSD_OBJ_Metadata prop;
            // The description is built from index, subindex, the developer-mode flag and the
            // current axis number; the object returned by PSD_OBJ_UpdateMetaData replaces it and
            // is what the rest of the method reads.
            prop = new PSD_OBJ_Metadata(idx, sidx, _metadata.Core.USER_DevModeActive, _metadata.AxisNo);
            prop = PSD_core.PSD_OBJ_UpdateMetaData(prop);
            if (prop.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = prop.comment;
                gpropENUM.Property.Tag = prop;
                // The display name is replaced only when the description has a name, with any unit
                // added in brackets; for example, name "Speed" with unit "rpm" gives "Speed
                // [rpm]". With an empty name, the propName given to the append stays visible.
                if (prop.Name != "")
                    if (prop.Unit != "")
                        gpropENUM.Property.DisplayName = String.Format("{0} [{1}]", prop.Name, prop.Unit);
                    else
                        gpropENUM.Property.DisplayName = prop.Name;
            }
            else
            {
                // Without a valid description, diagnostic text and the Tag are set only in
                // developer mode; otherwise the row keeps neither from this method.
                if (_metadata.Core.USER_DevModeActive)
                {
                    String txt = String.Format("Object info: {1}{0}no wizard information available !", Environment.NewLine, prop.INFO_id_sidx); 
                    if (prop.FLAG_hasMinMax)
                        txt = String.Format("{4}{0}min {1} ... max {2}    default: {3} {0}", Environment.NewLine,prop.Min,prop.Max, prop.Default,txt);

                    // Adds the description file path on its own line, after a leading space, so
                    // the expected file location is visible.
                    txt = String.Format("{1}{0} {2}", Environment.NewLine, txt, prop.FilePath);

                gpropENUM.Property.Comment = txt; 
                gpropENUM.Property.Tag = prop;
                }
            }
        }
        
 
        /// <summary>
        /// Same lookup as the bool variant, but with a caller-chosen value type and always
        /// read/write. Unlike ADD_PropertyAxisOBJattr, it stores the metadata as Tag even outside
        /// developer mode when no valid description exists, and its diagnostic text ends with a
        /// trailing newline.
        /// </summary>
        void ADD_PropertyAxisOBJ(int id, String propName, System.Type valueType, object initValue, int idx, int sidx, String ext)
        {   
            try
            { gpropENUM = AppendManagedProperty(gcatENUM, id, propName, valueType, initValue, "",attrRW); }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return;
            }
            PSD_OBJ_Metadata prop;
            prop = new PSD_OBJ_Metadata(idx, sidx, _metadata.Core.USER_DevModeActive, _metadata.AxisNo);
            prop = PSD_core.PSD_OBJ_UpdateMetaData(prop);
            if (prop.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = prop.comment;
                gpropENUM.Property.Tag = prop;
                if (prop.Name != "")
                    if (prop.Unit != "")
                        gpropENUM.Property.DisplayName = String.Format("{0} [{1}]", prop.Name, prop.Unit);
                    else
                        gpropENUM.Property.DisplayName = prop.Name;
            }
            else
            {
                if (_metadata.Core.USER_DevModeActive)
                {
                    String txt = String.Format("Wizard info: {1}{0}no wizard information available !", Environment.NewLine, prop.INFO_id_sidx);
                    if (prop.FLAG_hasMinMax)
                        txt = String.Format("{4}{0}min {1} ... max {2}    default: {3} {0}", Environment.NewLine,prop.Min,prop.Max,prop.Default,txt);

                    txt = String.Format("{1}{0} {2}{0}", Environment.NewLine, txt,prop.FilePath);
                    gpropENUM.Property.Comment = txt;
                }
                // The Tag is set here whatever the mode, so the metadata object stays attached to
                // the row even when nothing is shown.
                gpropENUM.Property.Tag = prop; 
            }
        }

        /// <summary>
        /// Default read/write axis overload with setname true, so a name from the description
        /// replaces propName. A call with a string as seventh argument resolves to the overload
        /// above instead.
        /// </summary>
        void ADD_PropertyAxisOBJ(int id, String propName, Type valueType, object initValue, int idx, int sidx = 0)
        {
            ADD_PropertyAxisOBJattr(id, propName, valueType, initValue, idx, sidx, attrRW, true);
        }

        /// <summary>
        /// Overload for unsigned indexes. In an unchecked context, a value above int.MaxValue
        /// becomes negative when cast.
        /// </summary>
        void ADD_PropertyAxisOBJ(int id, String propName, Type valueType, object initValue, uint idx, int sidx)
        {
            ADD_PropertyAxisOBJ(id, propName, valueType, initValue, (int)idx, sidx);
        }

        /// <summary>
        /// Device-object row with read/write access; see ADD_PropertyDeviceOBJattr for how it is
        /// named.
        /// </summary>
        void ADD_PropertyDeviceOBJ(int id, String propName, Type valueType, object initValue, int idx, int sidx)
        {
            ADD_PropertyDeviceOBJattr(id, propName, valueType, initValue, idx, sidx, attrRW);
        }
        /// <summary>
        /// Read-only axis row; idx and sidx default to 0 when omitted.
        /// </summary>
        void ADD_PropertyAxisOBJRO(int id, String propName, Type valueType, object initValue, int idx = 0, int sidx = 0)
        {
            ADD_PropertyAxisOBJattr(id, propName, valueType, initValue, idx, sidx, attrRO,true);
        }
        /// <summary>
        /// General axis-object helper behind the read/write and read-only overloads. Passing
        /// setname false keeps propName as the display name even when the description supplies a
        /// name and unit.
        /// </summary>
        void ADD_PropertyAxisOBJattr(int id, String propName, Type valueType, object initValue, int idx, int sidx, ReadOnlyAttribute theAttribute, bool setname = true)
        {
            try
            { gpropENUM = AppendManagedProperty(gcatENUM, id, propName, valueType, initValue, "", theAttribute); }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return;
            }
            PSD_OBJ_Metadata prop;
            prop = new PSD_OBJ_Metadata(idx, sidx, _metadata.Core.USER_DevModeActive, _metadata.AxisNo);
            prop = PSD_core.PSD_OBJ_UpdateMetaData(prop);
            if (prop.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = prop.comment;
                gpropENUM.Property.Tag = prop;
                if (setname)
                    if (prop.Name != "")
                        if (prop.Unit != "")
                            gpropENUM.Property.DisplayName = String.Format("{0} [{1}]", prop.Name, prop.Unit);
                        else
                            gpropENUM.Property.DisplayName = prop.Name;
            }
            else
            {
                if (_metadata.Core.USER_DevModeActive)
                {
                    String txt = String.Format("Object info: {1}{0}no wizard information available !", Environment.NewLine, prop.INFO_id_sidx);
                    if (prop.FLAG_hasMinMax)
                        txt = String.Format("{4}{0}min {1} ... max {2}    default: {3} {0}", Environment.NewLine, prop.Min, prop.Max, prop.Default,txt);

                    txt = String.Format("{1}{0} {2}", Environment.NewLine, txt, prop.FilePath);

                gpropENUM.Property.Comment = txt;
                gpropENUM.Property.Tag = prop;
                }
            }
        }
        /// <summary>
        /// Device-object row. Its description comes from the path built by REM_Device_ObjFilePath
        /// rather than from the axis number, and the hex object address is always added to the
        /// display name.
        /// </summary>
        void ADD_PropertyDeviceOBJattr(int id, String propName, Type valueType, object initValue, int idx, int sidx, ReadOnlyAttribute theAttribute)
        {
            try
            { gpropENUM = AppendManagedProperty(gcatENUM, id, propName, valueType, initValue, "", theAttribute); }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return;
            }
            PSD_OBJ_Metadata prop;
            prop = new PSD_OBJ_Metadata(PSD_core.Hlp.REM_Device_ObjFilePath(idx, sidx), _metadata.Core.USER_DevModeActive);
            // This constructor takes only a path, so Index and SubIndex are filled in afterwards;
            // the display name format below reads them back.
            prop.Index = idx; prop.SubIndex = sidx;
            prop = PSD_core.PSD_OBJ_UpdateMetaData(prop);
            if (prop.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = prop.comment;
                gpropENUM.Property.Tag = prop;
                // Each branch ends with the address; for example, name "Current", unit "A", idx
                // 0x2000 and sidx 3 give "Current [A] 0x2000.03". X4 and X2 pad to four and two
                // digits, and larger values print more.
                if (prop.Name != "")
                    if (prop.Unit != "")
                        gpropENUM.Property.DisplayName = String.Format("{0} [{1}] 0x{2}.{3}", prop.Name, prop.Unit, prop.Index.ToString("X4"), prop.SubIndex.ToString("X2"));
                    else
                        gpropENUM.Property.DisplayName = String.Format("{0} 0x{1}.{2}", prop.Name, idx.ToString("X4"), sidx.ToString("X2"));
                else
                    gpropENUM.Property.DisplayName = String.Format("{0} 0x{1}.{2}", gpropENUM.Property.DisplayName, idx.ToString("X4"), sidx.ToString("X2"));
            }
            else
            { //no wizard Information available
                // Even without a description, the caller's name gets the hex address appended, so
                // every device row shows its object address.
                gpropENUM.Property.DisplayName = String.Format("{0} 0x{1}.{2}", gpropENUM.Property.DisplayName, idx.ToString("X4"), sidx.ToString("X2"));
                if (_metadata.Core.USER_DevModeActive)
                {
                String txt = String.Format("Object info: {1}{0}no wizard information available !", Environment.NewLine, prop.INFO_id_sidx);
                    if (prop.FLAG_hasMinMax)
                        txt = String.Format("{4}{0}min {1} ... max {2}    default: {3} {0}", Environment.NewLine, prop.Min, prop.Max, prop.Default,txt);

                    txt = String.Format("{1}{0} {2}", Environment.NewLine, txt, prop.FilePath); 

                gpropENUM.Property.Comment = txt;
                gpropENUM.Property.Tag = prop;
                }
            }
        }
        /// <summary>
        /// Row whose description is read straight from a help-file path, without
        /// PSD_OBJ_UpdateMetaData. A name from the description replaces propName with no unit
        /// added.
        /// </summary>
        void ADD_Property_Attr(int id, String propName, Type valueType, object initValue, String helpfile, ReadOnlyAttribute theattr)
        {
            try
            { gpropENUM = AppendManagedProperty(gcatENUM, id, propName, valueType, initValue, "",theattr); }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }

            PSD_OBJ_Metadata prop;
            prop = new PSD_OBJ_Metadata(helpfile, _metadata.Core.USER_DevModeActive);
            if (prop.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = prop.comment;
                gpropENUM.Property.Tag = prop;
                if (prop.Name != "")
                    gpropENUM.Property.DisplayName=prop.Name;
            }
            else
            {
                // In developer mode the help-file path itself becomes the comment, so the missing
                // file's expected location can be seen, unless PSD_core.RS_GodMode is set.
                if (_metadata.Core.USER_DevModeActive)
                {
                    if (PSD_core.RS_GodMode)
                    {
                    }
                    else
                    {
                        gpropENUM.Property.Comment = helpfile;
                    }
                }
            }
        }

        /// <summary>
        /// Read-only row described by an optional help file; an empty helpfile is passed through
        /// unchanged.
        /// </summary>
        void ADD_PropertyRO(int id, String propName, Type valueType, object initValue, String helpfile = "")
        {
            ADD_Property_Attr(id, propName, valueType, initValue, helpfile, attrRO);
        }

        /// <summary>
        /// Coloured label/value row. It relies on the three-argument overload having just stored
        /// the new row in gpropENUM.
        /// </summary>
        void ADD_PropertyRO(String ltext,String rtext, String help, Color backcolor)
        {
            ADD_PropertyRO(ltext, rtext, help);
            gpropENUM.Property.BackColor = backcolor;
        }

        /// <summary>
        /// Read-only string row: ltext is the name, rtext the value, and help goes in the argument
        /// slot that the other helpers leave empty. The id is always 0. Failures are reported to
        /// the user through GUI_ShowError rather than to debug output.
        /// </summary>
        void ADD_PropertyRO(String ltext, String rtext,String help)
        {
            try
            { gpropENUM = AppendManagedProperty(gcatENUM,0, ltext, typeof(string), rtext, help, attrRO); }
            catch (Exception ex)
            {
                String _txt = String.Format("ERR Addproperty:  {0} {1} -> {2}", ltext, rtext, ex.Message);
                PSD_core.GUI_ShowError("ADD_PropertyRO", _txt);
            }
        }

        /// <summary>
        /// Like the label/value row, but appended under the subcategory in gcatSubENUM. The new row
        /// is still kept in gpropENUM, so ADD_ParMetaFile decorates it by idx/sidx.
        /// </summary>
        void ADD_SUBPropertyRO(String ltext, String rtext, int idx, int sidx)
        {
            try
            { gpropENUM = AppendManagedProperty(gcatSubENUM, 0, ltext, typeof(string), rtext, "", attrRO); }
            catch (Exception ex)
            {
                String _txt = String.Format("ERR Addproperty:  {0} {1} -> {2}", ltext, rtext, ex.Message);
                PSD_core.GUI_ShowError("ADD_PropertyRO", _txt);
            }
            ADD_ParMetaFile(idx, sidx);
        }

        /// <summary>
        /// Read/write row decorated from a help file. If the append fails, a read-only string row
        /// with the same id and name is added instead, showing the exception message as its value,
        /// so the grid still shows a row.
        /// </summary>
        void ADD_Property(int id, String propName, Type valueType, object initValue, String helpfile = "")
        {
            try
            { gpropENUM = AppendManagedProperty(gcatENUM, id, propName, valueType, initValue, "",attrRW); }
            catch (Exception ex)
            {
                String _txt = String.Format("ERR Addproperty:  {0} {1} -> {2}", propName, valueType, ex.Message);
                // This fallback append is outside any try, so if it also throws, the exception
                // reaches the caller and ADD_ParMetaFile is not reached.
                gpropENUM = AppendManagedProperty(gcatENUM, id, propName, typeof(string), ex.Message, _txt, attrRO);
            }
            ADD_ParMetaFile(helpfile,propName);
        }

        /// <summary>
        /// Read-only counterpart to ADD_Property, described by object index and subindex instead of
        /// a help file.
        /// </summary>
        void ADD_PropertyRO(int id, String propName, Type valueType, object initValue, int idx, int sidx = 0)
        {
            try
            { gpropENUM = AppendManagedProperty(gcatENUM, id, propName, valueType, initValue, "", attrRO); }
            catch (Exception ex)
            {
                String _txt = String.Format("ERR AddPropertyRO:  {0} {1} -> {2}", propName, valueType, ex.Message);
                gpropENUM = AppendManagedProperty(gcatENUM, id, propName, typeof(string), ex.Message, _txt, attrRO);
            }
            ADD_ParMetaFile(idx, sidx);
        }

        /// <summary>
        /// Decorates the row in gpropENUM from the description for idx/sidx on the current axis,
        /// without calling PSD_OBJ_UpdateMetaData. Name_Unit is given the current display name in
        /// both branches, so the name is rebuilt even when the description is invalid. The Tag is
        /// only set for a valid description.
        /// </summary>
        void ADD_ParMetaFile(int idx, int sidx)
        {
            PSD_OBJ_Metadata prop;
            prop = new PSD_OBJ_Metadata(idx, sidx, _metadata.Core.USER_DevModeActive, _metadata.AxisNo);

            if (prop.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = prop.comment;
                gpropENUM.Property.Tag = prop;
                gpropENUM.Property.DisplayName=prop.Name_Unit(gpropENUM.Property.DisplayName);
            }
            else
            {
                if (_metadata.Core.USER_DevModeActive)
                {
                    gpropENUM.Property.Comment = prop.FilePath + " not found !!";
                }
                gpropENUM.Property.DisplayName = prop.Name_Unit(gpropENUM.Property.DisplayName);
            }
        }

        /// <summary>
        /// Decorates the row in gpropENUM from a help-file description. In developer mode, when the
        /// description is invalid, it also writes a skeleton file with a [META] section whose Name=
        /// holds the given name and whose Rem= is empty.
        /// </summary>
        void ADD_ParMetaFile(String helpfile, String name)
        {
            PSD_OBJ_Metadata prop;
            prop = new PSD_OBJ_Metadata(helpfile, _metadata.Core.USER_DevModeActive);

            if (prop.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = prop.comment;
                gpropENUM.Property.Tag = prop;
                gpropENUM.Property.DisplayName = prop.Name_Unit(gpropENUM.Property.DisplayName);
            }
            else
            {
                if (_metadata.Core.USER_DevModeActive)
                {
                    // The comment shows the display name first, then "No comment available !",
                    // then the help-file argument, each on its own line.
                    gpropENUM.Property.Comment = String.Format("{2}{0}No comment available !{0}file: {1}", Environment.NewLine, helpfile, gpropENUM.Property.DisplayName);

                    try
                    {
                        // File.Exists returns false for a null or empty path, so the inner check
                        // is what stops an empty path from reaching StreamWriter. Existing files
                        // are never rewritten here, and any I/O error is silently ignored.
                        if (!File.Exists(prop.FilePath))
                            if (!string.IsNullOrEmpty(prop.FilePath))
                            {
                                // false means create or truncate, and Encoding.Default uses the
                                // system's default encoding.
                                StreamWriter sw = new StreamWriter(prop.FilePath, false, Encoding.Default);
                                sw.WriteLine(String.Format(" Empty File: {0}", prop.FilePath));
                                sw.WriteLine("");
                                sw.WriteLine("");
                                sw.WriteLine("[META]");
                                sw.WriteLine("Name=" + name);
                                sw.WriteLine("Rem=");
                                sw.WriteLine("");
                                sw.Close();
                            }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Axis error-reaction row: the id is both the row id and the hex part of the name, e.g.
        /// 0x00FF gives "Error reaction 0x00FF: name". The value comes from the axis
        /// ErrorReactions. There is no try here, so append failures reach the caller.
        /// </summary>
        void ADD_Axis_ErrorReaction(int canOpenID, String name)
        {
            String tpropName = String.Format("Error reaction 0x{1}: {0}", name,canOpenID.ToString("X4"));
            gpropENUM =  AppendManagedProperty(gcatENUM, canOpenID, tpropName, typeof(eErrorReaction), _metadata.GetAxis.ErrorReactions.GetValue(canOpenID), "", attrRW);
            ADD_ParMetaFile(PSD_core.Hlp.REM_Axis_ErrorReactionFilePath(canOpenID, ""), tpropName);
        }

        /// <summary>
        /// Same as the axis version, but reads its value and help path from the device's error
        /// reactions.
        /// </summary>
        void ADD_Device_ErrorReaction(int canOpenID, String name)
        {
            String tpropName = String.Format("Error reaction 0x{1}: {0}", name, canOpenID.ToString("X4"));
            gpropENUM = AppendManagedProperty(gcatENUM, canOpenID, tpropName,typeof(eErrorReaction), _metadata.GetDevice.ErrorReactions.GetValue(canOpenID), "", attrRW);
            ADD_ParMetaFile(PSD_core.Hlp.REM_Device_ErrorReactionFilePath(canOpenID, ""), tpropName);
        }

        /// <summary>
        /// Warning-reaction row: a shorter "0x....: name" label and an eWarningReaction value. Its
        /// help path comes from the same helper and arguments as ADD_Axis_ErrorReaction, so both
        /// rows for one id read the same file.
        /// </summary>
        void ADD_AxisWarningReaction(int canOpenID, String name)
        {
            String tpropName = String.Format("0x{1}: {0}", name, canOpenID.ToString("X4"));
            gpropENUM = AppendManagedProperty(gcatENUM, canOpenID, tpropName, typeof(eWarningReaction), _metadata.GetAxis.ErrorReactions.GetWarningValue(canOpenID), "", attrRW);
            ADD_ParMetaFile(PSD_core.Hlp.REM_Axis_ErrorReactionFilePath(canOpenID, ""), tpropName);
        }

        /// <summary>
        /// Action row appended as a hyperlink, with the enum value as row id and the
        /// REM_CfgFilePath path as the last argument. If no root category exists yet, an "Actions"
        /// category with id 100 is created first.
        /// </summary>
        void ADD_ACTION_Property(eActionIds aId, String propName)
        {
            int canOpenID = (int)aId;
            String helpfile = PSD_core.Hlp.REM_CfgFilePath((int)aId);
            if (gcatENUM == null)
                ADD_RootCategory(100, "Actions");  //default id
            try
            { gpropENUM = AppendHyperLinkProperty(gcatENUM, canOpenID, String.Format("{0}", propName), helpfile); }
            catch (Exception ex) { System.Diagnostics.Debug.WriteLine(ex.Message); }
 

            PSD_OBJ_Metadata prop;
            prop = new PSD_OBJ_Metadata(helpfile, _metadata.Core.USER_DevModeActive);
            if (prop.DescriptionFileIsValid)
            {
                gpropENUM.Property.Comment = prop.comment;
                gpropENUM.Property.Tag = prop;
                if (prop.Name != "")
                    gpropENUM.Property.DisplayName = String.Format("{0}", prop.Name);
            }
            else
            {
                if (PSD_core.RS_GodMode)
                {
                    RS_CreateHelpFile(helpfile, propName, (int)aId);  
                }
                else
                {
                    if (_metadata.Core.USER_DevModeActive)
                    {
                        gpropENUM.Property.Comment = helpfile;
                    }
                }
            }
        }

        /// <summary>
        /// Hyperlink action row under the subcategory in gcatSubENUM, kept in gpropSubENUM. Unlike
        /// the root version, it does not create a category when none exists.
        /// </summary>
        void ADD_SubACTION_Property(eActionIds aId, String propName)
        {
            int canOpenID = (int)aId;
            String helpfile = PSD_core.Hlp.REM_CfgFilePath((int)aId);
            try
            { gpropSubENUM = AppendHyperLinkProperty(gcatSubENUM, canOpenID, String.Format("{0}", propName), helpfile); }
            catch (Exception ex) { System.Diagnostics.Debug.WriteLine(ex.Message); }


            PSD_OBJ_Metadata prop;
            prop = new PSD_OBJ_Metadata(helpfile, _metadata.Core.USER_DevModeActive);
            if (prop.DescriptionFileIsValid)
            {
                gpropSubENUM.Property.Comment = prop.comment;
                gpropSubENUM.Property.Tag = prop;
                if (prop.Name != "")
                    gpropSubENUM.Property.DisplayName = String.Format("{0}", prop.Name);
            }
            else
            {
                if (PSD_core.RS_GodMode)
                {
                    RS_CreateHelpFile(helpfile, propName, (int)aId);
                }
                else
                {
                    if (_metadata.Core.USER_DevModeActive)
                    {
                        gpropSubENUM.Property.Comment = helpfile;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces gcatENUM, so every later root-level row goes under this category until another
        /// one is added.
        /// </summary>
        void ADD_RootCategory(int id, String catName)
        {
            gcatENUM = AppendRootCategory(id, catName);
        }

        void ADD_RootCategory(int id, String catName, Color col)
        {
            gcatENUM = AppendRootCategory(id, catName);
            gcatENUM.Property.BackColor = col;
        }
 
        /// <summary>
        /// Sets gcatSubENUM to a new subcategory under penum; only the sub-row helpers use it.
        /// </summary>
        void ADD_SubCategory(PropertyEnumerator penum,int id, String subCatName)
        {
            gcatSubENUM = AppendSubCategory(penum, id, subCatName);
        }

        /// <summary>
        /// Safety root category whose help path is derived from wizardCaptionFix. When the file
        /// exists, the Tag holds the path string rather than PSD_OBJ_Metadata, and the text from
        /// REM_WIZ_AddComment is added to the comment. Any error is appended to the comment instead
        /// of being thrown.
        /// </summary>
        void ADD_RootSafCategory(int id, String catName, String wizardCaptionFix)
        {
            gcatENUM = AppendRootCategory(id, catName);
            String helpfile = PSD_core.Hlp.REM_SafCatFilePath(wizardCaptionFix);
            if (File.Exists(helpfile))
            {
                try
                {
                    gcatENUM.Property.Tag = helpfile;
                    gcatENUM.Property.Comment += PSD_core.Hlp.REM_WIZ_AddComment(helpfile,_metadata.Core.USER_DevModeActive);
                }
                catch (Exception ex) { gcatENUM.Property.Comment += ex.Message; }
            }
            // In developer mode the path line is added whether or not the file exists.
            if (_metadata.Core.USER_DevModeActive)
            {
                gcatENUM.Property.Comment += String.Format("{0}path: {1}", Environment.NewLine, helpfile);
            }
        }


        void RS_CreateHelpFile(String path,String info,int id)
        {
            StreamWriter objWREader = System.IO.File.CreateText(path);
            objWREader.WriteLine(String.Format("TODO: {0} {1} ", info, id));
            objWREader.WriteLine(String.Format("    : {0} ", path));
            objWREader.WriteLine("");
            objWREader.Close();
        }

        /// <summary>
        /// Routes mouse-down by button; modifier keys are checked inside each handler.
        /// </summary>
        private void PSDgui_CfgGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                GUI_Mouse_Do_MButton();
            }
            else if (e.Button == MouseButtons.Left)
            {
                GUI_Mouse_Do_LButton();
            }
            else if (e.Button == MouseButtons.Right)
            {
                GUI_Mouse_Do_RButton();
            }
        }


        /// <summary>
        /// Ctrl plus middle click reads the selected row's Tag. It is either a path string (safety
        /// categories) or PSD_OBJ_Metadata (object rows); rows without a selection or Tag are
        /// ignored.
        /// </summary>
        private void GUI_Mouse_Do_MButton()
        {
            if (Control.ModifierKeys == Keys.Control) //STRG 
            {
                if (selProperty == null) return;
                if (selProperty.Tag == null) return;
                System.Object tagObject = selProperty.Tag;
                // Exact type comparison, so a subclass of either type matches neither branch.
                if (tagObject.GetType() == typeof(String))
                {
                    String helpfile = (String)tagObject;
                }
                else if (tagObject.GetType() == typeof(PSD_OBJ_Metadata))
                {
                    PSD_OBJ_Metadata helpfile = (PSD_OBJ_Metadata)tagObject;
                }
            }        
        }
        
        private void GUI_Mouse_Do_LButton()
        {
        }

        /// <summary>
        /// ModifierKeys is compared for equality, so only Alt alone expands all rows, Ctrl alone
        /// collapses them and Shift alone copies; combinations such as Ctrl+Shift do nothing. Alt
        /// returns early. Copy errors are swallowed.
        /// </summary>
        private void GUI_Mouse_Do_RButton()
        {
            if (Control.ModifierKeys == Keys.Alt) //alt
            {
                ExpandAllProperties(true);

                return;
            }

            if (Control.ModifierKeys == Keys.Control) //STRG
            {
                ExpandAllProperties(false);
            }
            if (Control.ModifierKeys == Keys.Shift)
            {
                try
                {
                    GUI_CopyContentToClipboard();
                }
                catch { }
            }
        }

        /// <summary>
        /// Remembers the last selected row for the middle-button handler.
        /// </summary>
        private void PSDgui_CfgGrid_PropertySelected(object sender, PropertySelectedEventArgs e)
        {
            selProperty = e.PropertyEnum.Property;
        }

        /// <summary>
        /// Returns true when the axis is not ready to configure. It stops at the first of
        /// mains-voltage and feedback-type checks that returns true, and returns false only if both
        /// pass and the motor has valid data.
        /// </summary>
        private bool CFG_CheckAxisPreconditionsNotOk(PSD_Ax_Motor motor)
        {
            if (PSDgui_PleaseSelectMainsVoltageFirst())
                return true;
            if (PSDgui_PleaseSelectFeedbackType())
                return true;
            //MOTOR 
            if (motor != null)
            {
                if (motor.Motor_has_valid_Data)
                    return false;
            }
            //print hints
            ADD_RootCategory(0, "Hint");
            ADD_YellowPropertyHint("",      "This axis has no valid motor !"  );
            ADD_YellowPropertyHint("",      "Please select, load or import motor");
            MOTOR_ShowInformation(true);
            return true;
        }  

        /// <summary>
        /// Copies a text snapshot of the grid to the clipboard. A header holds the wizard id,
        /// current time, user, machine, OS and version strings. Then every property from
        /// FirstProperty is walked until Property is null: rows with a value become "name padded to
        /// 50 :  value" lines, and valueless rows with an Id below 100000 become "== name =="
        /// headings.
        /// </summary>
        public void GUI_CopyContentToClipboard()
        {
            StringBuilder sb = new StringBuilder();
            System.Diagnostics.Debug.WriteLine(" * GUI_CopyContentToClipboard()");
            sb.AppendLine(String.Format("# Wizard  Overview : {0}",_wizardID.ToString()));
            sb.AppendLine(String.Format("  meta data        : {0} {1} {2} {3}",PSD_core.DateTime_GetNowString(),Environment.UserName,Environment.MachineName,PSD_core.OS_Version_String));
            sb.AppendLine(String.Format("  LANRAVO ServoManager : {0} {1}", PSD_core.PSD_ServoManager_VersionStr,PSD_core.DLL_GUILIB_GetVersion));
            sb.AppendLine("");  


            String tst="";
            try
            {
                // Any exception during the walk ends it, and its message is written into the text
                // instead, so the clipboard still gets what was collected.
                for (PropertyEnumerator penum = FirstProperty; penum.Property != null; penum = penum.MoveNext())
                {
                    Property p = penum.Property;
                    if (!String.IsNullOrEmpty(p.DisplayName))
                    {
                        tst = "";
                        if (p.Value!=null)
                        {
                            try
                            {
                                // A value that throws or converts to empty counts as no value, so
                                // such a row becomes a heading if its Id is below 100000, or is
                                // skipped otherwise.
                                tst = p.Value.GetValue().ToString();
                            }
                            catch { tst = "";}
                        }
                    
                        if (!String.IsNullOrEmpty(tst))
                            sb.AppendLine(String.Format("{0,-50}:  {1}", p.DisplayName, tst));
                        else
                            if (p.Id<100000)
                                {
                                sb.AppendLine("");
                                sb.AppendLine( String.Format("== {0} ==", p.DisplayName));
                                }
                    }
                }
            }
            catch(Exception ex)
            {
                sb.AppendLine(""); sb.AppendLine(ex.Message); sb.AppendLine("");
            }


            sb.AppendLine("");         
            Clipboard.Clear();
            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Schedules a wizard refresh after 100 ms through the shared timer.
        /// </summary>
        public void WIZ_Timer_Refresh()
        {
            WIZ_Timer_Start(eWIZ_CMD.WIZ_Refresh, 100);
        }

        /// <summary>
        /// The command is stored in the timer's Tag and the timer is then enabled. A second call
        /// before it fires replaces the stored command and interval.
        /// </summary>
        public void WIZ_Timer_Start(eWIZ_CMD wizcmd, int interval)
        {
            WizTimer.Tag = wizcmd;
            WizTimer.Interval = interval;
            WizTimer.Enabled = true;
        }

        /// <summary>
        /// Result of a parameter range check: validity, the requested and default values in user
        /// units and increments, the conversion factor, limits, violation code, error text and the
        /// object address and metadata.
        /// </summary>
        private struct PAR_RangeResult
        {
            public Boolean Valid;
            public double NewValue;
            public object DefaulValue;
            public double NewValue_INCR;
            public double DefaultValue_INCR;
            public String ErrTxt;
            public int rngViolation;
            public double UU_k_faktor;
            public double min;
            public double max;

            public int Idx;
            public int Sidx;
            public PSD_OBJ_Metadata p;

            /// <summary>
            /// Restores the values used for a new check, with factor 1.0 and no violation.
            /// DefaulValue, Idx and Sidx are left unchanged.
            /// </summary>
            public void Reset()
            {
                Valid = false;
                NewValue = 0.0;
                DefaultValue_INCR = 0.0;
                NewValue_INCR = 0.0;
                ErrTxt = "";
                rngViolation = 0;
                UU_k_faktor = 1.0;
                min = 0;
                max = 0;
                p = null;
            }
            /// <summary>
            /// Any non-zero violation code, of either sign, counts as out of range.
            /// </summary>
            public Boolean OutOfRange() { return (rngViolation != 0); }
        }
    }
}
