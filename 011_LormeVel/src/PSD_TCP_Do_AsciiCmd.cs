/*
 * Holds one ASCII command with its answer text, validity flag, execution time and error message.
 * SetAnswerIsValid is the only way to mark the answer valid and clears ErrorMessage.
 */
namespace LormeVel {
    public class PSD_Tcp_Do_AsciiCmd {
        private string cmd;
        private string answer;
        private bool validAnswer;

        public PSD_Tcp_Do_AsciiCmd(string _cmd) {
            ExecutionTime = 0;
            cmd = _cmd;
            answer = "";
            validAnswer = false;
            ErrorMessage = "";
        }

        /// <summary>
        /// Setting the answer does not change the validity flag.
        /// </summary>
        public string Answer{
            get{return answer;}
            set{answer = value;}
        }

        public void SetAnswerIsValid(int executiontime) {
            ExecutionTime = executiontime;
            validAnswer = true;
            ErrorMessage = "";
        }

        public bool AnswerIsValid{
            get{return validAnswer;}
        }

        public string ErrorMessage { get; set; }

        public int ExecutionTime { get; set; }

        public string Cmd {
            get { return cmd; }
        }
    }
}
