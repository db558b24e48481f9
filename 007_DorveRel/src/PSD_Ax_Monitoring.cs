/*
 * Holds the current and previous state of one axis, both set to S00_UndefinedState by ResetValues,
 * which the constructor calls. Both properties are private, so only this class can read them. The
 * CurrentState setter writes the field only when the new state differs from the stored one.
 */
namespace DorveRel
{
    public class PSD_Ax_Monitoring
    {

        // PSD Device State
        private eAxisStates currentState;
        private eAxisStates lastcurrentState;

        // Konstruktor
        public PSD_Ax_Monitoring()
        {
            this.ResetValues();
        }

        // Reset-Methode
        public void ResetValues()
        {
            this.lastcurrentState = eAxisStates.S00_UndefinedState;
            this.currentState = eAxisStates.S00_UndefinedState;
        }

        // Eigenschaftsmethoden

        private eAxisStates CurrentState
        {
            get
            {
                return this.currentState;
            }

            set
            {
                if (this.currentState != value)
                {
                    this.currentState = value;   
                }
            }
        }

        private eAxisStates LastCurrentState
        {
            get
            {
                return this.lastcurrentState;
            }
        }
    }

}
