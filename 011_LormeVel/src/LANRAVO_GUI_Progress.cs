/*
 * Holds a progress display's title, subtitle, mode and timing as public fields, set by the
 * constructor and changeable afterwards by any caller.
 */
using System;
using System.Windows.Forms;

namespace LormeVel
{
    public class PSD_GUI_Progress
    {
        public String Title;
        public String SubTitle;
        public int Mode;
        public bool CanClose;
        public int MaxTime;
        public int TimeInterval;
        public PSD_GUI_Progress(String title, String subtitle, int mode, int maxtime, int timeinterval)
        {
            Title = title;
            SubTitle = subtitle;
            Mode = mode;
            MaxTime = maxtime;
            TimeInterval = timeinterval;
            // CanClose has no constructor parameter, so each new instance starts not closable
            // until a caller sets it.
            CanClose=false;
        }


    }
}
