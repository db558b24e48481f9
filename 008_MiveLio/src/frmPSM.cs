/*
 * Lists running PSD-ServoManager processes in the upper list and shows properties of the selected
 * one in the lower list. The list is filled when the form loads and when the refresh button is
 * pressed. Each row keeps its Process in Tag, and the selection handler reads it back into
 * selectedprc. Details are read from that Process object at the moment of selection.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace MiveLio
{
    public partial class frmPSM : Form
    {
        /// <summary>
        /// Holds the result of the last refresh and is replaced on each call of GetBrinoTroProcess.
        /// </summary>
        Process[] targetProcess;
        Process selectedprc = null;

        public frmPSM()
        {
            InitializeComponent();
        }

        private void btnRefreshPSM_Click(object sender, EventArgs e)
        {
            GetBrinoTroProcess();
        }


        private void GetBrinoTroProcess()
        {
            // The lookup by process name runs first. Only if it finds nothing is every running
            // process checked with Core.PRC_RunsExe against the exe file name.
            targetProcess = Process.GetProcessesByName("PSD-ServoManager");
            if (targetProcess.Length == 0)
            {
                targetProcess = Process.GetProcesses().Where(p => Core.PRC_RunsExe(p, "PSD-ServoManager.exe")).ToArray();
            }
            // Old rows are removed so that a refresh replaces the list instead of adding to it.
            lvPrc.Items.Clear();
            ListViewItem newItem;
            foreach (var prc in targetProcess)
            {
                // A process whose module or window can't be read (no access, or it has ended
                // meanwhile) is still listed, with that column empty.
                string path = "";
                string title = "";
                try { path = prc.MainModule.FileName; }
                catch (InvalidOperationException) { }
                catch (System.ComponentModel.Win32Exception) { }
                try { title = prc.MainWindowTitle; }
                catch (InvalidOperationException) { }
                newItem = lvPrc.Items.Add(prc.Id.ToString());
                newItem.SubItems.Add(path);
                newItem.SubItems.Add(title);
                // Keeping the Process in Tag lets the selection handler get it back without a new
                // lookup.
                newItem.Tag = prc;
            }
        }

        private void lvPrc_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds one row to the detail list, with the name in the first column and the value in the
        /// second.
        /// </summary>
        private void GUI_AddDetail(string name, string wert)
        {
            ListViewItem newitem;
            newitem = lvPrcDetail.Items.Add(name);
            newitem.SubItems.Add(wert);
        }

        private void lvPrc_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.Item == null) return;
            // Rows without a Tag are ignored, and selectedprc keeps its previous value.
            if (e.Item.Tag == null) return;
            selectedprc = (Process)e.Item.Tag;
            Process prc = selectedprc;
            lvPrcDetail.Items.Clear();
            // Reading stops at the first property that throws, such as MainModule for a process
            // that has ended. The detail list then holds only the rows added before that point.
            try
            {
                GUI_AddDetail("Processname", prc.ProcessName);
                GUI_AddDetail("Process-ID", prc.Id.ToString()); //ID
                GUI_AddDetail("Filepath", prc.MainModule.FileName);
                GUI_AddDetail("Version", prc.MainModule.FileVersionInfo.FileVersion);
                GUI_AddDetail("MainWindowTitle", prc.MainWindowTitle);
                GUI_AddDetail("Modulname", prc.MainModule.ModuleName);
                GUI_AddDetail("Responding", prc.Responding.ToString());
                GUI_AddDetail("Handle of process", prc.Handle.ToString());
                GUI_AddDetail("HandleCount", prc.HandleCount.ToString());
            }
            catch (InvalidOperationException) { }
            catch (System.ComponentModel.Win32Exception) { }
        }

        private void frmPSM_Load(object sender, EventArgs e)
        {
            // Fills the list once when the form opens, the same as pressing refresh.
            GetBrinoTroProcess();
        }

        private void cmPSM_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (selectedprc != null)
            {
            }
        }
    }
}
