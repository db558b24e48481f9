/*
 * Holds a directory and a file name as one pair, set once by the constructor and read back through
 * two getters, so the two parts of a file location travel together.
 */
namespace LormeVel
{
    public class PSD_fileitem
    {
        private string dir_;
        private string filename_;

        /// <summary>
        /// overrider constructor
        /// </summary>
        //////////////////////////////////////////
        public PSD_fileitem(string dir, string filename)
        //////////////////////////////////////////
        {
            // Both strings are stored exactly as passed, with no null or empty checks, and are
            // never joined into one path.
            dir_ = dir;
            filename_ = filename;
        }

        /// ////////////////////////////////
        public string Dir
        /// ////////////////////////////////
        {
            get { return dir_; }
        }

        /// //////////////////////////////////////
        public string FileName
        /// //////////////////////////////////////
        {
            get { return filename_; }
        }

    }//end class
}
