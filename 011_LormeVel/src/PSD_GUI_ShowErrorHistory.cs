/*
 * Holds the paths of the actual and old error and event history files plus a temporary folder. It
 * either hands those paths to a PSD_GUI_ErrHistory panel or writes them out as CSV. Each CSV
 * builder reads the actual file and then the old one, walks each file's records from last to
 * first, looks up every event through PSD_core, and chains the time differences across both files.
 * It then writes a timestamped CSV into pathTempProject and stores the path in the matching field.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DorveRel;


namespace LormeVel {
  public class PSD_GUI_ShowErrorHistory {

    public string pathErrorAct;
    public string pathErrorOld;
    public string pathEventAct;
    public string pathEventOld;
    public string pathErrorCSV;
    public string pathEventCSV;
    public string pathTempProject;
    public string ErrorText;

    public PSD_GUI_ShowErrorHistory(string theTempProjectPath) {
      pathTempProject = theTempProjectPath;
    }

    /// <summary>
    /// The six path fields must be set before this call; the panel's result is returned unchanged.
    /// </summary>
    public bool GUI_ShowErrorHistoryNew() {
      var PanelAsErrorHistory = new PSD_GUI_ErrHistory();
      PanelAsErrorHistory.pathErrorAct = pathErrorAct;
      PanelAsErrorHistory.pathErrorOld = pathErrorOld;
      PanelAsErrorHistory.pathEventAct = pathEventAct;
      PanelAsErrorHistory.pathEventOld = pathEventOld;
      PanelAsErrorHistory.pathErrorCSV = pathErrorCSV;
      PanelAsErrorHistory.pathEventCSV = pathEventCSV;
      return PanelAsErrorHistory.GUI_ShowContent();
    }

    /// <summary>
    /// A missing actual file aborts with null and ErrorText set. A missing old file only sets
    /// ErrorText: its PSD_ErrHistory ends with cntErrItems 0, so it adds no lines.
    /// </summary>
    public string GUI_CreateErrorHistoryCSV() {
      if (!File.Exists(pathErrorAct)) {
        ErrorText = string.Format("File not found: {0}", pathErrorAct);
        return null;
      }
      if (!File.Exists(pathErrorOld)) {
        ErrorText = string.Format("File not found: {0}", pathErrorOld);
      }
      PSD_ErrHistoryItem eheact;
      ulong startuptime = 0;
      PSD_ErrHistory HistoryActual = null;
      PSD_ErrHistory HistoryOld = null;
      HistoryActual = new PSD_ErrHistory(pathErrorAct);
      HistoryOld = new PSD_ErrHistory(pathErrorOld);
      var csvlines = new List<string>();
      if (HistoryActual != null) {
        // diftime is the ulong difference cast to long. startuptime starts at 0, so the first line
        // gets the negative of its own time; e.g. 5000 ms gives -5000. A following record at 3000
        // then gets 2000.
        for (int i = HistoryActual.cntErrItems; i > 0; i--) {
          eheact = HistoryActual.ErrList[i - 1];
          // When this lookup leaves eidb null, ERR_Hist_CSV writes the CanOpenId form without a
          // text column.
          eheact.eidb = DorveRel.PSD_core.PSD_GetErrorItem(eheact.EventId);
          eheact.diftime = (long) (startuptime - eheact.OperationTime);
          csvlines.Add(ERR_Hist_CSV(eheact));
          startuptime = eheact.OperationTime;
        }
      }
      if (HistoryOld != null) {
        // startuptime is not reset here, so the first old record's difference is taken against the
        // last actual record's time.
        for (int i = HistoryOld.cntErrItems; i > 0; i--) {
          eheact = HistoryOld.ErrList[i - 1];
          eheact.eidb = DorveRel.PSD_core.PSD_GetErrorItem(eheact.EventId);
          eheact.diftime = (long) (startuptime - eheact.OperationTime);
          csvlines.Add(ERR_Hist_CSV(eheact));
          startuptime = eheact.OperationTime;
        }
      }
      // The file name is PSD_core's current-time string plus "_ErrHist.csv"; WriteAllLines
      // overwrites an existing file with that name.
      pathErrorCSV = Path.Combine(pathTempProject,
                                  string.Format("{0}_ErrHist.csv",
                                                DorveRel.PSD_core.DateTime_GetNowString()));
      File.WriteAllLines(pathErrorCSV, csvlines);
      return pathErrorCSV;
    }

    /// <summary>
    /// Same procedure as the error CSV, applied to the two event files and written to a
    /// "_EventHist.csv" file.
    /// </summary>
    public string GUI_CreateEventHistoryCSV() {
      if (!File.Exists(pathEventAct)) {
        ErrorText = string.Format("File not found: {0}", pathEventAct);
        return null;
      }
      if (!File.Exists(pathEventOld)) {
        ErrorText = string.Format("File not found: {0}", pathEventOld);
      }
      PSD_ErrHistoryItem eheact;
      ulong startuptime = 0;
      PSD_ErrHistory HistoryActual = null;
      PSD_ErrHistory HistoryOld = null;
      HistoryActual = new PSD_ErrHistory(pathEventAct);
      HistoryOld = new PSD_ErrHistory(pathEventOld);
      var csvlines = new List<string>();
      if (HistoryActual != null) {
        for (int i = HistoryActual.cntErrItems; i > 0; i--) {
          eheact = HistoryActual.ErrList[i - 1];
          eheact.eidb = DorveRel.PSD_core.PSD_GetErrorItem(eheact.EventId);
          eheact.diftime = (long) (startuptime - eheact.OperationTime);
          csvlines.Add(ERR_Hist_CSV(eheact));
          startuptime = eheact.OperationTime;
        }
      }
      if (HistoryOld != null) {
        for (int i = HistoryOld.cntErrItems; i > 0; i--) {
          eheact = HistoryOld.ErrList[i - 1];
          eheact.eidb = DorveRel.PSD_core.PSD_GetErrorItem(eheact.EventId);
          eheact.diftime = (long) (startuptime - eheact.OperationTime);
          csvlines.Add(ERR_Hist_CSV(eheact));
          startuptime = eheact.OperationTime;
        }
      }
      pathEventCSV = Path.Combine(pathTempProject,
                                  string.Format("{0}_EventHist.csv",
                                                DorveRel.PSD_core.DateTime_GetNowString()));
      File.WriteAllLines(pathEventCSV, csvlines);
      return pathEventCSV;
    }

    /// <summary>
    /// Text form of one entry; entries with a lookup result and an EventId below 2 leave out the
    /// hex id.
    /// </summary>
    private string ERR_Hist(PSD_ErrHistoryItem ei) {
      if (ei.eidb != null) {
        if (ei.EventId < 2) {
          return string.Format("{0} {1}: {3}  {2}",
                               ei.OperationTimeHMS(),
                               "     ",
                               ei.eidb.errText,
                               ei.ErrContext());
        }
        return string.Format("{0} x{1}: {3} {2}   {4}",
                             ei.OperationTimeHMS(),
                             ei.EventId.ToString("X4"),
                             ei.eidb.errText,
                             ei.ErrContext(),
                             ei.ErrReactStr(),
                             ei.AxisNo);
      }
      return string.Format("{0} - CanOpenId {1} {2}  {3}",
                           ei.OperationTimeHMS(),
                           ei.EventId.ToString("X4"),
                           ei.ErrContext(),
                           ei.ErrReactStr(),
                           ei.AxisNo);
    }

    /// <summary>
    /// Lookup hits give seven columns: time; 0x id; context; text; reaction; axis; diftime with
    /// "ms". Misses give six columns with "CanOpenId 0x" before the id and no text. E.g.
    /// "01:02:05;0x1234; A1;…;…;1;2000ms". The context keeps its leading space.
    /// </summary>
    private string ERR_Hist_CSV(PSD_ErrHistoryItem ei) {
      if (ei.eidb != null) {
        return string.Format("{0};0x{1};{3};{2};{4};{5};{6}ms",
                             ei.OperationTimeHMS(),
                             ei.EventId.ToString("X4"),
                             ei.eidb.errText,
                             ei.ErrContext(),
                             ei.ErrReactStr(),
                             ei.AxisNo, ei.diftime, System.Environment.NewLine);
      }
      return string.Format("{0};CanOpenId 0x{1};{2};{3};{4};{5}ms",
                           ei.OperationTimeHMS(),
                           ei.EventId.ToString("X4"),
                           ei.ErrContext(),
                           ei.ErrReactStr(),
                           ei.AxisNo, ei.diftime, System.Environment.NewLine);
    }
  }
}
