/*
 * Holds the values edited for jog and test moves, the request flags of the online view, and a
 * loader that turns a status-parameter text file into a TreeView of status objects.
 * StatusTree_BuildNew reads the file line by line. #CAT lines set the active category, and #PAR
 * lines become nodes tagged with PSD_onl_StatusItem, placed under a device root or under per-axis
 * roots. Each axis object is listed once in the file and copied to axes 2 and 3 by index offsets,
 * when the axis count allows. StatusTree_Add_PlcRecipe and DO_RemoveIOBoardObjects work on the
 * roots a build left behind, so they belong after it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;

namespace DorveRel
{
  //#########################################################
  public class PSD_OPT_JogMove  // PSD motion data
  {
    /// <summary>
    /// The Category attribute groups these properties in a property grid. The grid sorts names
    /// alphabetically by default, so the numeric prefixes in the property names set the listed
    /// order.
    /// </summary>
    private const string cat01 = "01 Jog move data";

    /// <summary>
    /// Speed, acceleration and deceleration are kept as strings, and nothing in this class checks
    /// that they hold numbers.
    /// </summary>
    private string _acceleration ;
    [System.ComponentModel.Category(cat01)]
    [Description("Acceleration 0x3468.0 [Incr/s²]")]
    public string _02_Acceleration
    {
      get { return _acceleration; }
      set { _acceleration = value; }
    }

    private string _deceleration ;
    [System.ComponentModel.Category(cat01)]
    [Description("Acceleration 0x346E.0 [Incr/s²]")]
    public string _02_Deceleration
    {
      get { return _deceleration; }
      set { _deceleration = value; }
    }

    private string _speed ;
    [System.ComponentModel.Category(cat01)]
    [Description("Speed 0x346A.0 [Incr/s]")]
    public string _01_Speed
    {
      get { return _speed; }
      set { _speed = value; }
    }

    /// <summary>
    /// Per its description the timeout counts 500 µs steps, so a value of 20 means 10 ms, and the
    /// short type limits it to 32767 steps.
    /// </summary>
    private short _timeout ;
    [System.ComponentModel.Category(cat01)]
    [Description("Timeout value 0x3469.0 [*500us]")]
    public short _04_Timeout
    {
      get { return _timeout; }
      set { _timeout = value; }
    }

    private uint _jerk ;
    [System.ComponentModel.Category(cat01)]
    [Description("Jerk 0x346C.0 [500us]")]
    public uint _03_Jerk
    {
      get { return _jerk; }
      set { _jerk = value; }
    }
  }

  //#########################################################


    //#########################################################
  // Action based on PSD test move mode
  public class PSD_OPT_TestMove   // PSD motion data
  {
    private const string cat01 = "01 Test move data";
    /// <summary>
    /// A separate category keeps the mode selector apart from the move data in the grid.
    /// </summary>
    private const string cat02 = "02 Action settings";

    [System.ComponentModel.Category(cat02)]
    [Description("Select test move")]
    public eTestMoveMode Mode { get; set; }

    private string _trgposPTP;
    [System.ComponentModel.Category(cat01)]
    [Description("0x607A.0 [Incr]")]
    public string _01_TargetPosition
    {
      get { return _trgposPTP; }
      set { _trgposPTP = value; }
    }

    
    private string _trgpos1F;
    [System.ComponentModel.Category(cat01)]
    [Description("0x3419.0 [Incr]")]
    public string _02_TargetPosition2
    {
      get { return _trgpos1F; }
      set { _trgpos1F = value; }
    }


    private string _speed;
    [System.ComponentModel.Category(cat01)]
    [Description("0x6081.0 [Incr/s]")]
    public string _03_ProfileVelocity
    {
      get { return _speed; }
      set { _speed = value; }
    }

    private string _accel;
    [System.ComponentModel.Category(cat01)]
    [Description("0x6083.0 [Incr/s²]")]
    public string _04_ProfileAccel
    {
      get { return _accel; }
      set { _accel = value; }
    }

    private string _decel;
    [System.ComponentModel.Category(cat01)]
    [Description("0x6084.0 [Incr/s²]")]
    public string _05_ProfileDecel
    {
      get { return _decel; }
      set { _decel = value; }
    }

    private uint _jerk;
    [System.ComponentModel.Category(cat01)]
    [Description("0x60A4.1 [500us]")]
    public uint _06_Jerk
    {
      get { return _jerk; }
      set { _jerk = value; }
    }

    /// <summary>
    /// Unlike jerk, the waiting time is an int in milliseconds.
    /// </summary>
    private int _waitingTimeMs;
    [System.ComponentModel.Category(cat01)]
    [Description("0x341A.0 [ms]")]
    public int _07_WaitingTime
    {
      get { return _waitingTimeMs; }
      set { _waitingTimeMs = value; }
    }

    /// <summary>
    /// A new settings object starts with no test move selected, so creating it triggers nothing.
    /// </summary>
    public PSD_OPT_TestMove()
    {
      Mode = eTestMoveMode.NoTestMove;
    }

  }

  //#########################################################
  //#########################################################
  //#########################################################
  public class PSD_onl_ActionRequest
  {
    /// <summary>
    /// The three jog flags are not touched by ResetValues, so they keep their values across a
    /// reset.
    /// </summary>
    public bool JogPlus = false;
    public bool JogMinus = false;
    public bool JogStop = false;
    public bool MotorPowerOnOff = false;
    public bool SHOW_JogMoveParameterDlg = false;
    public bool SHOW_PPlayerParameterDlg = false;
    public bool SHOW_TestMoveParameterDlg = false;
    public bool SHOW_HomeParameterDlg = false;
    public bool SHOW_ScopeStartErrorInfo = false;

    public bool DeviceAxisIdentification = false;
    /// <summary>
    /// Cmd and theCommand are cleared together in ResetValues.
    /// </summary>
    public bool Cmd = false;
    public String theCommand = "";
    public eProfilePlayerMode ProfilePlayerMode = eProfilePlayerMode.Off;
    /// <summary>
    /// Both stopwatches are created in the constructor before ResetValues runs, because ResetValues
    /// calls Stop on them. Stop keeps the elapsed time, so a later Start continues from it rather
    /// than from zero.
    /// </summary>
    public Stopwatch Sw1;
    public Stopwatch Sw2;

    public PSD_onl_ActionRequest()
    {
      Sw1 = new Stopwatch();
      Sw2 = new Stopwatch();
      ResetValues();
    }

    public void ResetValues()
    {
      MotorPowerOnOff = false;
      SHOW_JogMoveParameterDlg = false;
      SHOW_TestMoveParameterDlg = false;
      SHOW_PPlayerParameterDlg = false;
      SHOW_HomeParameterDlg = false;
      SHOW_ScopeStartErrorInfo = false;
      Cmd = false;
      theCommand = "";
      DeviceAxisIdentification = false;
      ProfilePlayerMode = eProfilePlayerMode.Off;
      Sw1.Stop();
      Sw2.Stop();
    }
  }

  //#########################################################
  //#########################################################
  //#########################################################
  // Load Status Parameter from file and show in Treeview
  public class PSDoptLoadStaParFile
  {
    string filePath;
    private string[] staLines;
    /// <summary>
    /// _tv is the tree being filled. Both public entry points set it before any node is added.
    /// </summary>
    private TreeView _tv;
    private TreeNode _tn;
    /// <summary>
    /// Root nodes are created on the first object that needs them. The Cat fields are nulled by
    /// each #CAT line, so the next object opens a fresh category node under its root.
    /// </summary>
    private TreeNode _tdevice;
    private TreeNode _tdeviceCat;
    private TreeNode _tAxis1;
    private TreeNode _tAxis1Cat;
    private TreeNode _tAxis2;
    private TreeNode _tAxis2Cat;
    private TreeNode _tAxis3;
    private TreeNode _tAxis3Cat;

    /// <summary>
    /// maxCntAxis is the number of axes to show. Values above 1 and 2 add the axis 2 and axis 3
    /// roots and copies.
    /// </summary>
    private int maxCntAxis;
    private bool finished = false;
    /// <summary>
    /// An empty ActiveCAT means objects are added directly under their root node.
    /// </summary>
    private string ActiveCAT;
    /// <summary>
    /// ErrorStr is only written when a build returns false.
    /// </summary>
    public string ErrorStr;
    //---------------------------------------------------------

    public PSDoptLoadStaParFile(string filepath)
    {
      filePath = filepath;
      finished = false;
    }

    //---------------------------------------------------------
    public bool StatusTree_BuildNew(TreeView tv, int cntAxis)
    {
      // A missing file leaves the tree untouched and returns false with ErrorStr set.
      if (!File.Exists(filePath))
      {
        ErrorStr = string.Format("File not found: {0}", filePath);
        return false;
      }
      _tv = tv;
      maxCntAxis = cntAxis;
      // The whole file is read at once, using Encoding.Default.
      staLines = File.ReadAllLines(filePath, Encoding.Default);   // returns array of strings
      int numLines = staLines.Length;
      // Only a file with zero lines is rejected. A file of blank or comment lines returns true
      // with an empty tree.
      if (numLines < 1)
      {
        ErrorStr = string.Format("File has no content: {0}", filePath);
        return false;
      }
      // The tree and the active category are cleared, so every build starts from the file's first
      // line.
      _tv.Nodes.Clear();
      ActiveCAT = "";
      foreach (string s in staLines)
      {
        DO_InterpretOptLine(s);
        if (finished) return true;  // return immediately - no further lines are interpreted!
      }

      return true;
    }
    //---------------------------------------------------------
    //---------------------------------------------------------
    public void StatusTree_Add_PlcRecipe(TreeView tv, int cntAxis) 
    {
      _tv = tv;
      maxCntAxis = cntAxis;
      // The private overload hangs the recipe under _tAxis1..3, so an axis whose root was never
      // built by StatusTree_BuildNew is skipped silently.
      StatusTree_Add_PlcRecipe(1);
      if (cntAxis > 1) StatusTree_Add_PlcRecipe(2);
      if (cntAxis > 2) StatusTree_Add_PlcRecipe(3);
    }
    //---------------------------------------------------------
    private void StatusTree_Add_PlcRecipe(int axisno)
    {
      TreeNode _theAxis = _tAxis1;
      if (axisno == 2) _theAxis = _tAxis2;
      if (axisno == 3) _theAxis = _tAxis3;
      if (_theAxis == null) return;

      string head = string.Format("RecipeTable Axis {0}", axisno);
      TreeNode _tplcr = _theAxis.Nodes.Add(head);
      TreeNode _tP;
      // There are eleven columns, and each column's object index comes from PSD_Ax_PLC.getColIndex
      // for the given axis.
      for (int col = 1; col <= 11; col += 1)
      {
        _tP = _tplcr.Nodes.Add(string.Format("{0}_{1}", PSD_Ax_PLC.getColx(col), PSD_Ax_PLC.getColHead(col)));
        StatusTree_Add_PlcRecipe_Objects(_tP, col, PSD_Ax_PLC.getColIndex(axisno,col), axisno);
      }
    }
 

    //---------------------------------------------------------
    private void StatusTree_Add_PlcRecipe_Objects(TreeNode tcat, int col, int idx, int axisno)
    {
      string item = "";
      string vf = "";
      string rm = "";

      // Rows are subindexes 1 to 32 of the column object, and the first missing subindex ends the
      // column. For example, column 3, row 7 on axis 2 gives the text Col03_<type>_Row7 A2,
      // because D2 pads the column to two digits and the row is not padded.
      for (int i = 1; i <= 32; i += 1)
      {
        if (!PSD_core.PSD_ObjExists(idx, i)) return;
        item = string.Format("Col{0}_{1}_Row{2} A{3}", col.ToString("D2"), PSD_Ax_PLC.getColDataType(col), i.ToString("D"), axisno);
        _tn = tcat.Nodes.Add(item);
        _tn.Tag = new PSD_onl_StatusItem(idx, i, item, rm, vf);
      }
    }

    //---------------------------------------------------------
    //---------------------------------------------------------
    private void DO_InterpretOptLine(string line)
    {
      // After trimming, a blank line or a line starting with // is ignored.
      string str= line.Trim (); // remove whitespaces at both ends of the string
     if (str == string.Empty) return;   // line is empty

      if (str.StartsWith("//")) return;       // first characters is comment " //" -> line is comment

      // is there a comments string " //"
      int i=str.IndexOf("//");
      // A trailing comment is cut off only when // appears at index 2 or later. For example, "#PAR
      // Speed;0x3000;0;D // note" becomes "#PAR Speed;0x3000;0;D".
      if (i>1)
      { // remove the comment and
        str= str.Substring(0,i).Trim();  // remaining must not ne empty !!
      }

      // Only lines starting with # are interpreted. A directive that is neither #CAT nor #PAR is
      // ignored.
      if (str.StartsWith("#"))  // a directive!
      {
        if (DO_AddCategory(str)) return;
        if (DO_AddObject(str)) return;
      }
    }

    //---------------------------------------------------------
    // DirectiveCategory:    #CAT XYZ
    private bool DO_AddCategory(string line)
    {
      // The directive is matched case-insensitively, and the text after the first four characters,
      // trimmed, becomes the category name.
      if (!(line.ToUpper().StartsWith("#CAT"))) return false;   // not a Category Directive
      ActiveCAT = line.Substring(4);                 // remove the directive
      ActiveCAT = ActiveCAT.Trim();                 // reduce to content only
      _tdeviceCat = null;
      _tAxis1Cat = null;
      _tAxis2Cat = null;
      _tAxis3Cat = null;
      return true;
    }

    //---------------------------------------------------------
    // DirectiveParameter:    #PAR signalName; index;subindex
    private bool DO_AddObject(string line)
    {
      // line is checked before
      if (!(line.ToUpper().StartsWith("#PAR"))) return false;   // not a Parameter/Object Directive
      string str = line.Substring(4);        // remove the directive
      str = str.Trim();                      // reduce to content only
      string[] pars = str.Split(';');        // split string


      // A #PAR line needs at least name, index, subindex and format. A shorter line still returns
      // true, so it is consumed without adding anything.
      int cnt = pars.Count();
      if (cnt < 4) return true;

      int idx = PSD_core.Str2Int(pars[1]);
      int sidx = PSD_core.Str2Int(pars[2]);
      // Objects that the device does not report through PSD_ObjExists are left out of the tree.
      if (!(PSD_core.PSD_ObjExists(idx, sidx))) return true;

      string item = pars[0];
      string vf = "";
      string rm = "";
      // Since cnt is at least 4 here, the format always comes from the fourth field, and a remark
      // is taken only when a fifth field exists.
      if (cnt > 3) vf = pars[3];
      if (cnt > 4) rm = pars[4];

      DO_AddObject(new PSD_onl_StatusItem(idx, sidx, item, vf, rm));
      return true;

    }

    //---------------------------------------------------------
    //---------------------------------------------------------
    //---------------------------------------------------------
    //Range 0:device 1:axis1 2:axis2
    private int OBJ_GetCanOpenRange(int idx)
    {
      // Index 0x1000–0x2FFF marks a device object. 0x3000–0x3FFF and 0x6000–0x67FF both mark axis
      // objects; the two ranges differ only in the offset used to reach the other axes. Any other
      // index returns -1, and the object is dropped.
      if ((idx >= 0x1000) && (idx <= 0x2FFF)) return 0;
      if ((idx >= 0x3000) && (idx <= 0x3FFF)) return 1;
      if ((idx >= 0x6000) && (idx <= 0x67FF)) return 2;
      return -1;
    }
    //---------------------------------------------------------
    private void DO_AddObject(PSD_onl_StatusItem si)
    {
      int range = OBJ_GetCanOpenRange(si.Idx);
      if (range < 0) return;
      if (range == 0)
      {
        if (_tdevice == null)
        {
          // The device root is created when the first device object arrives, so its position among
          // the roots depends on where that object sits in the file.
          _tdevice = _tv.Nodes.Add("DEVICE STATUS");
        }
        if (ActiveCAT != "")
        {
          if (_tdeviceCat == null)
          {
            _tdeviceCat = _tdevice.Nodes.Add(ActiveCAT);
          }
          _tn = _tdeviceCat.Nodes.Add(si.ObjName);
          _tn.Tag = si;
        }
        else
        {
          _tn = _tdevice.Nodes.Add(si.ObjName);
          _tn.Tag = si;
        }
      }
      else
      {
        // All axis roots are created together on the first axis object, so they always sit next to
        // each other in the tree.
        if (_tAxis1 == null)
        {
          _tAxis1 = _tv.Nodes.Add("Axis 1 Status");
          if (maxCntAxis > 1)
          {
            _tAxis2 = _tv.Nodes.Add("Axis 2 Status");
          }
          if (maxCntAxis > 2)
          {
            _tAxis3 = _tv.Nodes.Add("Axis 3 Status");
          }
        }
        if (ActiveCAT != "")
        {
          // First Axis
          if (_tAxis1Cat == null)
          {
            _tAxis1Cat = _tAxis1.Nodes.Add(ActiveCAT);
          }
          _tn = _tAxis1Cat.Nodes.Add(si.ObjName);
          _tn.Tag = si;

        }
        else
        {
          _tn = _tAxis1.Nodes.Add(si.ObjName);
          _tn.Tag = si;
        }

        // The axis 2 copy uses a stride of 0x1000 for range 1 and 0x800 for range 2. For example,
        // 0x3468 becomes 0x4468, and 0x6064 becomes 0x6864.
        if (maxCntAxis > 1)
        {
          PSD_onl_StatusItem siNextAxis = null;
          if (range == 1)
          {
            siNextAxis = new PSD_onl_StatusItem(si.Idx + 0x1000, si.Sidx, si.Name, si.ValueFormat, si.Remark);
          }
          if (range == 2)
          {
            siNextAxis = new PSD_onl_StatusItem(si.Idx + 0x800, si.Sidx, si.Name, si.ValueFormat, si.Remark);
          }
          if (ActiveCAT != "")
          {
            // second Axis
            if (_tAxis2Cat == null)
            {
              _tAxis2Cat = _tAxis2.Nodes.Add(ActiveCAT);
            }
            _tn = _tAxis2Cat.Nodes.Add(siNextAxis.ObjName);
            _tn.Tag = siNextAxis;

          }
          else
          {
            _tn = _tAxis2.Nodes.Add(siNextAxis.ObjName);
            _tn.Tag = siNextAxis;
          }
        }
        // Axis 3 doubles the axis 2 stride. For example, 0x3468 becomes 0x5468, and 0x6064 becomes
        // 0x7064.
        if (maxCntAxis > 2)
        {
          PSD_onl_StatusItem siNextAxis = null;
          if (range == 1)
          {
            siNextAxis = new PSD_onl_StatusItem(si.Idx + 0x2000, si.Sidx, si.Name, si.ValueFormat, si.Remark);
          }
          if (range == 2)
          {
            siNextAxis = new PSD_onl_StatusItem(si.Idx + 0x1000, si.Sidx, si.Name, si.ValueFormat, si.Remark);
          }
          if (ActiveCAT != "")
          {
            // third Axis
            if (_tAxis3Cat == null)
            {
              _tAxis3Cat = _tAxis3.Nodes.Add(ActiveCAT);
            }
            _tn = _tAxis3Cat.Nodes.Add(siNextAxis.ObjName);
            _tn.Tag = siNextAxis;

          }
          else
          {
            _tn = _tAxis3.Nodes.Add(siNextAxis.ObjName);
            _tn.Tag = siNextAxis;
          }
        }
      }
    }
    //-------------------------------------------
    // Remove Objects for IO-Boards from treenode, if board is not attached

    public void DO_RemoveIOBoardObjects(bool hasIOB1, bool hasIOB2)
    {
      TreeNode tnIOB1 = null;
      TreeNode tnIOB2 = null;

      //Search known Objects in Nodes
      foreach (TreeNode tn1 in _tv.Nodes) // Devices , Axis1, Axis2, Axis3
      {
        foreach (TreeNode tn2 in tn1.Nodes) // Option IO 1 + 2, Category, Object
        {
          if (tn2.Text.ToUpper().StartsWith("OPTION IO"))
          {

            if (tn2.Text.ToUpper().StartsWith("OPTION IO 1"))
            {
              tnIOB1 = tn2;
            }
            if (tn2.Text.ToUpper().StartsWith("OPTION IO 2"))
            {
              tnIOB2 = tn2;
            }
          }
        }
      }

      // A board node is removed only when it was found and the matching board is reported as
      // absent.
      if ((tnIOB1 != null) && (!hasIOB1)) // should be removed
      {
        _tv.Nodes.Remove(tnIOB1);
      }

      if ((tnIOB2 != null) && (!hasIOB2)) // should be removed
      {
        _tv.Nodes.Remove(tnIOB2);
      }
    }


  }// End class
}
