/*
 * Holds three project operations, delete, upload and download, and each one returns true at once
 * without doing any work.
 */
using System.Windows.Forms;
using DorveRel;

namespace LormeVel
{
    public class PSD_DO_PLC_functions
    {

        public PSD_DO_PLC_functions()
        {
        }
        public bool DO_DeleteProject()
        {
            return (true);
        }

        public bool DO_UploadProject()
        {
            return (true);
        }

        public bool DO_DownloadProject()
        {
            return (true);
        }

       
    }
}
