/*
 * Holds the input setup of one axis: a function mode and a debounce flag for each of four inputs,
 * and one debounce time shared by all four. ResetValues is run by the constructor; it sets every
 * mode to Free_active_high, clears every flag and sets the time to 0. Only InputDebounceTime
 * checks the value it is given.
 */
namespace DorveRel
{
    public class PSD_Ax_InputOutputs
    {

        /// <summary>
        /// Each input has its own mode and debounce flag, and each is set independently of the
        /// others.
        /// </summary>
        private eInputFunktionMode input1;
        private eInputFunktionMode input2;
        private eInputFunktionMode input3;
        private eInputFunktionMode input4;
        private bool input1Debounce;
        private bool input2Debounce;
        private bool input3Debounce;
        private bool input4Debounce;
        /// <summary>
        /// Shared by all four inputs; its setter keeps it within 0 to 20.
        /// </summary>
        private int inputDebounceTime;

        // Konstruktor
        public PSD_Ax_InputOutputs()
        {
            this.ResetValues();
        }

        // Reset-Methode
        public void ResetValues()
        {
            this.input1 = eInputFunktionMode.Free_active_high;
            this.input2 = eInputFunktionMode.Free_active_high;
            this.input3 = eInputFunktionMode.Free_active_high;
            this.input4 = eInputFunktionMode.Free_active_high;
            this.input1Debounce = false;
            this.input2Debounce = false;
            this.input3Debounce = false;
            this.input4Debounce = false;
            this.inputDebounceTime = 0;
        }

        // Eigenschaftsmethoden
        public eInputFunktionMode Input1
        {
            get { return this.input1; }
            set { this.input1 = value; }
        }

        public eInputFunktionMode Input2
        {
            get { return this.input2; }
            set { this.input2 = value; }
        }

        public eInputFunktionMode Input3
        {
            get { return this.input3; }
            set { this.input3 = value; }
        }

        public eInputFunktionMode Input4
        {
            get { return this.input4; }
            set { this.input4 = value; }
        }

        public bool Input1Debounce
        {
            get { return this.input1Debounce; }
            set { this.input1Debounce = value; }
        }

        public bool Input2Debounce
        {
            get { return this.input2Debounce; }
            set { this.input2Debounce = value; }
        }

        public bool Input3Debounce
        {
            get { return this.input3Debounce; }
            set { this.input3Debounce = value; }
        }

        public bool Input4Debounce
        {
            get { return this.input4Debounce; }
            set { this.input4Debounce = value; }
        }

        public int InputDebounceTime
        {
            get { return this.inputDebounceTime; }
            set {
                // Out-of-range values are clamped, not rejected: 25 is stored as 20 and -3 as 0.
                if (value > 20) value = 20;
                if (value < 0) value = 0;
                this.inputDebounceTime = value;
            }
        }


    }

}
