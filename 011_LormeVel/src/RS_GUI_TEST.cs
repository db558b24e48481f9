/*
 * Opens a tree dialog offset 20 pixels from the parent control and wires TheActionRoutine as its
 * start action. It then pumps window messages until the dialog reports ActionFinished and sets the
 * main-window reset flag. The action runs 100 steps of 100 ms, about 10 seconds, and reports its
 * progress. The same flow can run directly or on the core's worker thread.
 */
using System;

using System.Windows.Forms;

using DorveRel;



// GUI_TEST for RS - GUI
namespace LormeVel
{
    public class RS_GUI_TEST
    {
        private PSD_Tcp_Core theTcpCore;

        private frmTreeDlg theDlg;

        public RS_GUI_TEST(PSD_Tcp_Core thetcpcore)
        {
            theTcpCore = thetcpcore;
            theDlg = new frmTreeDlg(theTcpCore);
        }

        public void DO_GuiTest(bool threaded)
        {
            if (threaded)
            {
                theTcpCore.DO__WorkerThread(
                () =>
                {
                    DO__Guitest();
                });
            }
            else
            {
                DO__Guitest();
            }
        }

        private void DO__Guitest()
        {
            theDlg.Left = theTcpCore.ParentControl.Left + 20;
            theDlg.Top = theTcpCore.ParentControl.Top + 20;

            // set action
            theDlg.del_Start = TheActionRoutine;
            theDlg.StartPosition = FormStartPosition.Manual;
            theDlg.Show();
            theDlg.Text = "BlaBla";

            // Spins with DoEvents and no sleep, so the dialog stays responsive but this thread
            // stays busy until the action ends.
            while (!theDlg.ActionFinished)
            {
                Application.DoEvents();
            }

            PSD_core.WT.ACTION_GUI_RESET_MainWindowStatus = true;
        }

        public void TheActionRoutine()
        {
            PSD_core.WT.StatusGUI2 = "rsGUI Action Test";

            // whole loop time of action
            uint n = 100;
            uint i = 0;

            // timer - länge nur nach aussen !
            theDlg.TIMER_Start(300);

            // With n = 100 and a 100 ms sleep, the loop runs about 10 seconds and reports i out of
            // n after each step.
            while (i < n)
            {
                Application.DoEvents();

                // wait 100 ms - KEINE CLOCK anzeige 

                System.Threading.Thread.Sleep(100);
                i++;

                theTcpCore.GUI_WT_Status("n: ", i, n);
            }
        }

    }
}
