/*
 * Holds the state of one IPC channel's current command. SET_Command starts a command by raising
 * its number, clearing earlier results and recording the start tick. SET_Answer or SET_Error then
 * finishes it. Get_Section gives the INI section name for the channel.
 */
#define DEBUG
using System;
using System.Windows.Forms;

namespace DorveRel
{
    public class rsIPCcmd
    {

        public string CMD { get { return _cmd; } }
        public string ANSWER { get { return _answer; } }
        public string ERROR { get { return _error; } }

        private string _cmd;
        private string _answer;
        private string _error;
        private int _ipcch;
        private int _cmdno;
        private bool _inProcess;

        private int _starttick;
        private int _execticks;
        private bool _isError;

        public int IPC_CH { get { return (_ipcch); } }
        public int CMD_No { get { return (_cmdno); } }
        public bool CMD_inProcess { get { return (_inProcess); } }
        public int CMD_ExecTime { get { return (_execticks); } }
        public bool CMD_Error { get { return (_isError); } }


        public rsIPCcmd(int ipcch)
        {
            _cmd = "";
            _ipcch = ipcch;
            _cmdno = 0;
            _execticks = 0;

            _answer = "";
            _error = "";
            _isError = false;

            _inProcess = false;

           
        }

        /// <summary>
        /// The first command is number 1. Idx, SIdx and Value are reset here, while CMD2 keeps its
        /// previous value.
        /// </summary>
        public void SET_Command(string newcommand)
        {
            _cmdno ++;
            _cmd = newcommand;
            _answer = "";
            _error = "";
            _inProcess = true;
            _starttick = System.Environment.TickCount;
            _execticks = 0;
            _isError = false;

            Idx = 0;
            SIdx = 0;
            Value = "";

        }

        /// <summary>
        /// The stored answer is quoted, so "OK" becomes 'OK'. The time is elapsed milliseconds from
        /// Environment.TickCount. An answer starting with #E# also marks an error with every #E#
        /// removed, so "#E#bad" gives error "bad".
        /// </summary>
        public void SET_Answer(string answer)
        {
            _answer = String.Format("'{0}'", answer);
            _inProcess = false;
            _execticks = System.Environment.TickCount - _starttick;


            if (answer.StartsWith("#E#"))
            {
                _error = answer.Replace("#E#", "");
                _isError = true;
            }

        }

        /// <summary>
        /// Leaves the answer and execution time unchanged.
        /// </summary>
        public void SET_Error(string error)
        {
            _error = error;
            _isError = true;
            _inProcess = false;
        }
        /// <summary>
        /// Channel 2 gives IPC2.
        /// </summary>
        public string Get_Section {get{  return (String.Format("IPC{0}", _ipcch));}}
        public int Idx { get; set; }
        public int SIdx { get; set; }
        public string Value { get; set; }

        public string CMD2 { get; set; }
    }
}
