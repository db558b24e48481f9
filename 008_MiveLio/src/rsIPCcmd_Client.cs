using System;

namespace MiveLio
{
    /// <summary>
    /// IPC commands client object.
    /// </summary>
    public class rsIPCcmd_Client
    {

        /// <summary>
        /// Command transmitted.
        /// </summary>
        private string _cmd;

        /// <summary>
        /// Answer received.
        /// </summary>
        private string _answer;

        /// <summary>
        /// Answer received for RD command.
        /// </summary>
        private string _answerRD;

        /// <summary>
        /// Answer received. In PaX format (escape-sequences).
        /// </summary>
        private string _answerbin;

        /// <summary>
        /// User unit received.
        /// </summary>
        private string _userunit;

        /// <summary>
        /// Last error.
        /// </summary>
        private string _error;

        /// <summary>
        /// Last RD command (read).
        /// </summary>
        private string _LastRdCmd;

        /// <summary>
        /// Last WR command (write).
        /// </summary>
        private string _LastWrCmd;

        /// <summary>
        /// IPC channel
        /// </summary>
        private int _ipcch;

        /// <summary>
        /// Command no.
        /// </summary>
        private int _cmdno;

        /// <summary>
        /// InProcess flag.
        /// </summary>
        private bool _inProcess;

        /// <summary>
        /// Tick counter.
        /// </summary>
        private int _starttick;

        /// <summary>
        /// Commando duration.
        /// </summary>
        private int _execticks;

        /// <summary>
        /// Error flag.
        /// </summary>
        private bool _isError;

        /// <summary>
        /// String for Client used (true) or not.
        /// </summary>
        private bool _clientString;




        /// <summary>
        /// Read COMMAND
        /// </summary>
        public string CMD
        {
            get { return _cmd; }
        }


        /// <summary>
        /// Read ANSWER
        /// </summary>
        public string ANSWER
        {
            get { return _answer; }
        }


        /// <summary>
        /// Read ANSWER for RD command.
        /// </summary>
        public string ANSWER_RD
        {
            get { return _answerRD; }
        }

        /// <summary>
        /// User unit.
        /// </summary>
        public string UserUnit
        {
            get { return _userunit; }
        }

        /// <summary>
        /// Read received ANSWER (format).
        /// </summary>
        public string ANSWER_BIN
        {
            get { return _answerbin; }
        }


        /// <summary>
        /// Last ERROR
        /// </summary>
        public string ERROR
        {
            get { return _error; }
        }


        /// <summary>
        /// IPC channel for which commands are sended.
        /// </summary>
        public int IPC_CH
        {
            get { return _ipcch; }
        }


        /// <summary>
        /// CMD no.
        /// </summary>
        public int CMD_No
        {
            get { return _cmdno; }
        }


        /// <summary>
        /// Command is in flight.
        /// </summary>
        public bool CMD_inProcess
        {
            get { return _inProcess; }
        }


        /// <summary>
        /// Commando execution time in ms.
        /// </summary>
        public int CMD_ExecTime
        {
            get { return _execticks; }
        }


        /// <summary>
        /// Error flag in answer (nd etc.).
        /// </summary>
        public bool CMD_Error
        {
            get { return _isError; }
        }


        /// <summary>
        /// Last RD command.
        /// </summary>
        public string CMD_LastRdCmd
        {
            get { return _LastRdCmd; }
        }


        /// <summary>
        /// Last WR command.
        /// </summary>
        public string CMD_LastWrCmd
        {
            get { return _LastWrCmd; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ipcch">IPC channel for this client.</param>
        public rsIPCcmd_Client(int ipcch)
        {
            // Fields not set here keep the language defaults: _answerbin, _LastRdCmd and
            // _LastWrCmd stay null until a command or answer sets them, so readers of ANSWER_BIN
            // and the last-command properties must allow for null.
            _cmd = "";
            _ipcch = ipcch;
            _cmdno = 0;
            _execticks = 0;
            _answer = "";
            _answerRD = "";
            _error = "";
            _userunit = "";
            _isError = false;
            _inProcess = false;
        }


        /// <summary>
        /// Set new command.
        /// </summary>
        public void SET_Command(string newcommand)
        {
            // Each new command bumps the counter, so a caller can compare CMD_No to tell whether
            // the state it sees belongs to the command it sent.
            _cmdno++;
            _cmd = newcommand;
            // All results from the previous command are cleared before the new one is marked in
            // flight, so a stale answer or error is never read as the new command's result.
            _answer = "";
            _answerRD = "";
            _error = "";
            _inProcess = true;
            // TickCount wraps about every 24.9 days; the subtraction in GetExecTicks still gives
            // the right interval across a wrap as long as the command takes less than that.
            _starttick = Environment.TickCount;
            _execticks = 0;
            _userunit = "";
            _isError = false;
            // Both last read and write commands are cleared here, so Set_LastCmd must be called
            // after SET_Command or its values are lost.
            _LastRdCmd = "";
            _LastWrCmd = "";
        }


        /// <summary>
        /// Set answer when sucessful transfer
        /// </summary>
        public void SET_Answer(string answer, string answerbin, string userunit)
        {
            // A successful answer leaves _error and _isError as SET_Command left them; only
            // SET_Error sets the error flag.
            _answer = answer;
            _answerbin = answerbin;
            _userunit = userunit;
            _inProcess = false;
        }


        /// <summary>
        /// Set answer for RD command.
        /// </summary>
        public void SET_Answer_RD(string answerRD)
        {
            // Does not touch _inProcess, so the command stays in flight until SET_Answer or
            // SET_Error ends it.
            _answerRD = answerRD;
        }


        public void Set_LastCmd(string rdcmd, string wrcmd)
        {
            _LastRdCmd = rdcmd;
            _LastWrCmd = wrcmd;
        }


        /// <summary>
        /// Set error for IPC answer.
        /// </summary>
        public void SET_Error(string error, string answerbin, string userunit)
        {
            // The error text goes to _error while _answer stays empty, so callers check CMD_Error
            // before reading ANSWER.
            _error = error;
            _answerbin = answerbin;
            _userunit = userunit;
            _isError = true;
            _inProcess = false;
        }


        /// <summary>
        /// GET IPC RD exec time.
        /// </summary>
        public int GetExecTicks
        {
            get
            {
                // Reading this property overwrites CMD_ExecTime, and it keeps counting even after
                // the command has finished. For example, a start at 1000 and a read at 1350 give
                // 350 ms.
                _execticks = Environment.TickCount - _starttick;
                return _execticks;
            }
        }

        /// <summary>
        /// Input file section where Data is stored.
        /// </summary>
        public string Get_Section
        {
            get
            {
                // For example, channel 3 gives section "IPC3".
                return string.Format("IPC{0}", _ipcch);
            }
        }

        /// <summary>
        /// True if last command was WO
        /// </summary>
        public bool CMD_isWO()
        {
            // Exact, case-sensitive match on the whole command text, so "wo" or "WO 1" give false.
            return _cmd == "WO";
        }


        public int Idx { get; set; }
        public int SIdx { get; set; }
        public string Value { get; set; }


    }
}
