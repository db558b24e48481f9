/*
 * Holds the outcome of one motion-profile calculation: the phase durations, the peak values, and
 * per-sample arrays of time, jerk, acceleration, velocity and distance. Each sample is stored raw
 * and again scaled by factors read from the shared user input. A calculator allocates the arrays
 * with ARR_CreateArrays and then fills each sample through the ARR_ setters, which also widen
 * running extremes. On the GUI side, GUI_InRange maps a mouse x position to a sample index, and
 * the GUI_*Str methods then format that sample for display. The T*_PixelWidth methods split a
 * pixel width in proportion to the phase durations.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace ValreTro
{
    /// <summary>
    ///  Ergebnisbaustein
    /// </summary>
    public class PSDPV_CalcResult
    {
        /// <summary>
        /// Phase durations in seconds; the _ms properties below multiply them by 1000.
        /// </summary>
        public double t_PositionierZeit;
        public double t1_Beschleunigung;
        public double t2_Verzoegerung;
        public double t_KonstantePhase;
        public double v_MaxGeschwindigkeit;
        public double a_MaxBeschleunigung;
        public double d_MaxVerzoegerung;

        /// <summary>
        /// Raw per-sample values. After ARR_CreateArrays each array holds FixPoints + 2 elements,
        /// and index 0 stays zero as the starting state.
        /// </summary>
        public double[] aZeit;
        public double[] aRuck;
        public double[] aBeschleunigung;
        public double[] aGeschwindigkeit;
        public double[] aStrecke;
        
        /// <summary>
        /// Display copies of the raw arrays, multiplied by the GUI_ factors whenever an element is
        /// written through an ARR_ setter.
        /// </summary>
        public double[] guiRuck;
        public double[] guiBeschleunigung;
        public double[] guiGeschwindigkeit;
        public double[] guiStrecke;
        
        public double C4_nMin;
        public double C4_nMax;
        public double C4_aMin;
        public double C4_aMax;
        public double C4_rMinAcc;
        public double C4_rMaxAcc;
        public double C4_rMinDec;
        public double C4_rMaxDec;

        /// <summary>
        /// Number of whole sample steps in the profile; GUI_InRange scales pixel positions onto
        /// 0..FixPoints.
        /// </summary>
        public int FixPoints = 0;
        /// <summary>
        /// Sample index under the mouse, or -1 after GUI_InRange rejects a position; -1 makes the
        /// GUI_*Str methods return bare labels. It starts at 0, so those methods read index 0
        /// before any mouse move.
        /// </summary>
        private int MousePoint = 0;

        public double t_step = 0.000125; // 1/8000;

        public bool OK = false;

        /// <summary>
        /// Extremes of the scaled distance, velocity and jerk, widened only inside ARR_Strecke;
        /// because they start at 0.0, the tracked range always includes zero.
        /// </summary>
        public double DistanceMin = 0.0;
        public double DistanceMax = 0.0;
        public double VelocityMin = 0.0;
        public double VelocityMax = 0.0;
        public double JerkMin = 0.0;
        public double JerkMax = 0.0;

        //----------------------------
        // GUI-------------------
        //----------------------------
        
        public TreeView tvSettings; 
        public int GUI_Border = 5;
        public int GUI_Width=0;

        private PSDPV_UserInput userinput;
        /// <summary>
        /// The factors are read from the user input on every call, so a changed feed constant or
        /// factor affects only elements written afterwards.
        /// </summary>
        private double GUI_Posfactor { get { return userinput.feedConstant; } }
        private double GUI_Speedfactor { get { return userinput.feedConstant*userinput.velocityFactor; } }
        private double GUI_Accelfactor { get { return userinput.feedConstant*userinput.accelerationFactor; } }
        private double GUI_Jerkfactor { get { return userinput.feedConstant*userinput.jerkFactor; } }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public PSDPV_CalcResult(PSDPV_UserInput _userinput)
        {
            userinput = _userinput;
        }


        /// <summary>
        /// alle Werte auf 0 setzen
        /// </summary>
        public void ResetValues()
        {
            t_PositionierZeit = 0.0;
            t1_Beschleunigung = 0.0;
            t2_Verzoegerung = 0.0;
            t_KonstantePhase = 0.0;

            v_MaxGeschwindigkeit = 0.0;
            a_MaxBeschleunigung = 0.0;
            d_MaxVerzoegerung = 0.0;

            t_step = 0.000125; // 1/8000;
            DistanceMin = 0.0;
            DistanceMax = 0.0;
            VelocityMax = 0.0;
            VelocityMin = 0.0;
            OK = false;
        }

        /// <summary>
        /// Feldkomponente schreiben, bei Berechung der jeweiligen Umrechnungsfaktoren
        /// MinMax - Werten bestimmen
        /// </summary>
        public void ARR_Strecke(int n, double val)
        {
            double value;

            // Stores one distance sample and scales it with the feed constant alone; the other
            // arrays also use their own factor.
            aStrecke[n] = val;

            value = val * GUI_Posfactor;
            guiStrecke[n] = value;
            if (value > DistanceMax) DistanceMax = value;
            if (value < DistanceMin) DistanceMin = value;

            // Velocity and jerk extremes come from the gui values already stored at n, so
            // ARR_Geschwindigkeit and ARR_Ruck for this index must run first. Acceleration
            // extremes are not tracked anywhere.
            value = guiGeschwindigkeit[n];
            if (value > VelocityMax) VelocityMax = value;
            if (value < VelocityMin) VelocityMin = value;

            value = guiRuck[n];
            if (value > JerkMax) JerkMax = value;
            if (value < JerkMin) JerkMin = value;
        }
        public void ARR_Ruck(int n, double val)
        {
            aRuck[n] = val;
            guiRuck[n] = val * GUI_Jerkfactor;
        }
        public void ARR_Beschleunigung(int n, double val)
        {
            aBeschleunigung[n] = val;
            guiBeschleunigung[n] = val * GUI_Accelfactor;
        }
        public void ARR_Geschwindigkeit(int n, double val)
        {
            aGeschwindigkeit[n] = val;
            guiGeschwindigkeit[n] = val * GUI_Speedfactor;
        }

        /// <summary>
        /// Profilarrays class level anlegen und mit 0 initialisieren
        /// </summary>
        public bool ARR_CreateArrays(int n)
        {
            // Two spare elements beyond n: index 0 is the start at rest and index n is the closing
            // sample written after the main loop. Example: n = 20800 allocates 20802 per array.
            int anz = n + 2;
            try
            {
                aZeit = new double[anz];

                aStrecke = new double[anz];
                aRuck = new double[anz];
                aBeschleunigung = new double[anz];
                aGeschwindigkeit = new double[anz];

                guiStrecke = new double[anz];
                guiRuck = new double[anz];
                guiBeschleunigung = new double[anz];
                guiGeschwindigkeit = new double[anz];

                for (int i = 0; i < anz; i++)
                {
                    aZeit[i] = 0.0;
                    aRuck[i] = 0.0;
                    aBeschleunigung[i] = 0.0;
                    aGeschwindigkeit[i] = 0.0;
                    aStrecke[i] = 0.0;

                    guiRuck[i] = 0.0;
                    guiBeschleunigung[i] = 0.0;
                    guiGeschwindigkeit[i] = 0.0;
                    guiStrecke[i] = 0.0;
                }
                Debug.WriteLine("ARRAYs Created: " + anz.ToString());
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                Debug.WriteLine("ARRAYs  : " + anz.ToString());      
            }
            // Returns true on every path; an exception during allocation is only written to debug
            // output.
            return true;
        }

        /// <summary>
        /// Millisecond views of the second-based durations, used for the debug report.
        /// </summary>
        public double PositionierZeit_ms { get { return t_PositionierZeit * 1000.0; } }
        public double BeschleunigungsZeit_ms { get { return t1_Beschleunigung * 1000.0; } }
        public double VerzoegerungsZeit_ms { get { return t2_Verzoegerung * 1000.0; } }
        public double KonstantZeit_ms { get { return t_KonstantePhase * 1000.0; } }

        /// <summary>
        /// String fuer Maustaste im Profil
        /// </summary>
        public string GUI_TimeStr()
        {
            if (MousePoint < 0) return "Time";
            // The int cast truncates the time to whole milliseconds.
            return string.Format("Time {0} ms", (int)(aZeit[MousePoint] * 1000.0));
        }

        public string GUI_JerkStr()
        {
            if (MousePoint < 0) return "Jerk";
            return string.Format("Jerk {0} unit/s³", guiRuck[MousePoint].ToString("#.##"));
        }

        public string GUI_AccelerationStr()
        {
            if (MousePoint < 0) return "Acceleration";
            return string.Format("Acceleration {0} unit/s²", guiBeschleunigung[MousePoint].ToString("#.##"));
        }

        public string GUI_VelocityStr()
        {
            if (MousePoint < 0) return "Velocity";
            return string.Format("Velocity {0} unit/s", guiGeschwindigkeit[MousePoint].ToString("#.##"));
        }

        public string GUI_DistanceStr()
        {
            if (MousePoint < 0) return "Distance";
            return string.Format("Distance {0} unit", guiStrecke[MousePoint].ToString("#.##"));      
        }


        /// <param name="posx">X-Position der Maus</param>
        public bool GUI_InRange(int posx)
        {
            // MousePoint is set to -1 first, so any rejected position leaves the label methods in
            // bare-text mode.
            MousePoint = -1;
            // Accepted x runs from GUI_Border to GUI_Width - GUI_Border, and the index is
            // FixPoints times posx over that right edge. Example: FixPoints 8000, GUI_Width 410,
            // GUI_Border 5 and posx 205 give 8000 * 205 / 405 = 4049. The right edge itself yields
            // FixPoints, which exists because the arrays hold FixPoints + 2 elements.
            if ((posx < GUI_Border)) return false;

            if ((posx > (GUI_Width - GUI_Border)))
                return false;

            // wenn x-Pos innerhalb des Bereiches ->FixPoint-Array-Nr.
            MousePoint = (int)(FixPoints * ((double)posx / ((double)(GUI_Width - GUI_Border))));
            return true;
        }

        public int T1_PixelWidth(int x)
        {
            // Each phase gets its duration's share of x, truncated. Example: 0.2 s of 1.0 s across
            // 500 pixels gives 100. T2 measures the constant phase and T3 the deceleration.
            return (int)((t1_Beschleunigung * x) / (t_PositionierZeit));
        }
        public int T3_PixelWidth(int x)
        {
            return (int)((t2_Verzoegerung * x) / (t_PositionierZeit));
        }
        public int T2_PixelWidth(int x)
        {
            return (int)((t_KonstantePhase * x) / (t_PositionierZeit));
        }


    }
}
