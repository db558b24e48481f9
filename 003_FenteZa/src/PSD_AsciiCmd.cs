/*
 * Holds one ASCII command together with the answer assembled from received bytes, a validity flag,
 * an error text and timing values, and formats them as one log line. The constructor stores the
 * start tick so a caller can later fill in ExecutionTime. Calling SetAnswerIsValid clears any
 * earlier error text.
 */
using System;

namespace FenteZa
{
    public class PSD_AsciiCmd 
    {
        string cmd;
        string answer;
        bool validAnswer;

        public PSD_AsciiCmd(string _cmd)
        {
            ExecutionTime = 0;
            cmd = _cmd;
            answer = "";
            validAnswer = false;
            ErrorMessage = "";
            StartTick = System.Environment.TickCount;
        }

        public string Answer { get { return answer; } }
        /// <summary>
        /// Each byte becomes one char by a direct cast, so 0x41 appends "A"; the answer grows one
        /// byte per call.
        /// </summary>
        public void AddAnswerByte(Byte b) { answer += ((char)b).ToString(); }
        public void SetAnswerIsValid() { validAnswer = true; ErrorMessage = ""; }
        public bool AnswerIsValid { get { return validAnswer; } }

        public string ErrorMessage { get; set; }
        public int ExecutionTime { get; set; }
        public string Cmd { get { return cmd; } }

        public int StartTick { get; set; }
      

        // logging
        public string LogString
        {
            get
            {
                string ret;
                // The OK form omits ErrorMessage and the ERR form includes it, chosen only by the
                // validity flag.
                if (validAnswer)
                    ret = $"cmd: {cmd}  -> {Answer} // OK {ExecutionTime}ms";
                else ret = $"cmd: {cmd}  -> {Answer} // ERR: {ErrorMessage}  {ExecutionTime}ms";

                return ret;
            }
        }
    }
}
