/*
 * Stores the result of one motion-profile calculation: scalar phase times and peak values, and
 * per-sample arrays of time, jerk, acceleration, velocity and distance. Each raw array has a
 * display twin, scaled by factors read live from the shared PSDPV_UserInput. A caller first sizes
 * the arrays with ARR_CreateArrays, then writes each sample through the ARR_ setters, calling
 * ARR_Strecke last for an index because it reads that index's display velocity and jerk to widen
 * the plot extremes. For the window, GUI_InRange turns a mouse x position into a sample index kept
 * in MousePoint, which the GUI_*Str methods format, and the *_PixelWidth methods split a pixel
 * width by phase duration.
 */
using System;
using System.Windows.Forms;

namespace ValreTro
{
    public class PSDPV_CalcResult
    {

        /// <summary>
        /// Durations in seconds; the *_ms properties below multiply them by 1000.
        /// </summary>
        public double t_PositionierZeit;
        public double t1_Beschleunigung;
        public double t2_Verzoegerung;
        public double t_KonstantePhase;
        public double v_MaxGeschwindigkeit;
        public double a_MaxBeschleunigung;
        public double d_MaxVerzoegerung;

        /// <summary>
        /// zwei Unterarrays, eins für die Berechnung und eins für die GUI
        /// </summary>
        public double[] aZeit;
        public double[] aRuck;
        public double[] aBeschleunigung;
        public double[] aGeschwindigkeit;
        public double[] aStrecke;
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
        /// FixPoints gibt die Anzahl der Rasterpunkte an. 
        /// D.H. Anzahl der Berechnungsschritte in der positionierzeit.
        /// Anzahl Arrayeinträge
        /// </summary>
        public int FixPoints;

        /// <summary>
        /// Sample index under the mouse as set by GUI_InRange; -1 makes each GUI_*Str method return
        /// only its label.
        /// </summary>
        private int MousePoint;
        public double t_step;
        public bool OK;

        /// <summary>
        /// Variablen für Skalierung im Fenster
        /// </summary>
        public double DistanceMin;
        public double DistanceMax;
        public double VelocityMin;
        public double VelocityMax;
        /// <summary>
        /// ARR_Strecke widens these together with the distance and velocity bounds, but ResetValues
        /// leaves the jerk bounds unchanged.
        /// </summary>
        public double JerkMin;
        public double JerkMax;


        /// <summary>
        /// oben rechts zeigt tvSettings die Ergebnisse des Trajetory Plots an.
        /// </summary>
        public TreeView tvSettings;

        public int GUI_Border;
        public int GUI_Width;

        private PSDPV_UserInput userinput;
        /// <summary>
        /// Computed on every read from the shared input, so a later input change only affects
        /// samples written afterwards; display values already stored keep the old scale.
        /// </summary>
        private double GUI_Posfactor { get { return userinput.feedConstant; } }
        private double GUI_Speedfactor { get { return userinput.feedConstant * userinput.velocityFactor; } }
        private double GUI_Accelfactor { get { return userinput.feedConstant * userinput.accelerationFactor; } }
        private double GUI_Jerkfactor { get { return userinput.feedConstant * userinput.jerkFactor; } }

        public PSDPV_CalcResult(PSDPV_UserInput _userinput)
        {
            GUI_Border = 5;
            userinput = _userinput;
        }

        /// <summary>
        /// Clears the scalars and OK and restores the 0.000125 s step; the arrays are left as they
        /// are. Because DistanceMin and VelocityMin restart at 0, the tracked minima never exceed
        /// zero.
        /// </summary>
        public void ResetValues()
        {
            t_PositionierZeit = 0;
            t1_Beschleunigung = 0;
            t2_Verzoegerung = 0;
            t_KonstantePhase = 0;
            v_MaxGeschwindigkeit = 0;
            a_MaxBeschleunigung = 0;
            d_MaxVerzoegerung = 0;
            t_step = 0.000125;

            DistanceMin = 0;
            DistanceMax = 0;
            VelocityMax = 0;
            VelocityMin = 0;

           
            OK = false;
        }

        /// <summary>
        /// Must run after ARR_Geschwindigkeit and ARR_Ruck for the same n, since it reads
        /// guiGeschwindigkeit[n] and guiRuck[n] to update the velocity and jerk extremes; called
        /// earlier it would fold in a stale or zero value. The extremes only widen until reset.
        /// </summary>
        public void ARR_Strecke(int n, double val)
        {
            aStrecke[n] = val;
            double tmp = val * GUI_Posfactor;
            guiStrecke[n] = tmp;
            if (tmp > DistanceMax) DistanceMax = tmp;
            if (tmp < DistanceMin) DistanceMin = tmp;

            tmp = guiGeschwindigkeit[n];
            if (tmp > VelocityMax) VelocityMax = tmp;
            if (tmp < VelocityMin) VelocityMin = tmp;

            tmp = guiRuck[n];
            if (tmp > JerkMax) JerkMax = tmp;
            if (tmp < JerkMin) JerkMin = tmp;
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


        public bool ARR_CreateArrays(int n)
        {
            // Two slots beyond n: index 0 stays zero as the rest state that integration reads at n
            // = 1, and index n receives the final sample. Example: n = 4000 gives 4002 entries,
            // indices 0 to 4001.
            int _n = 1 + n + 1; 

            try
            {
                aZeit = new double[_n];
                aStrecke = new double[_n];
                aRuck = new double[_n];
                aBeschleunigung = new double[_n];
                aGeschwindigkeit = new double[_n];

                guiStrecke = new double[_n];
                guiRuck = new double[_n];
                guiBeschleunigung = new double[_n];
                guiGeschwindigkeit = new double[_n];

                for (int i = 0; i < _n; i++)
                {
                    aZeit[i] = 0;
                    aRuck[i] = 0;
                    aBeschleunigung[i] = 0;
                    aGeschwindigkeit[i] = 0;
                    aStrecke[i] = 0;

                    guiRuck[i] = 0;
                    guiBeschleunigung[i] = 0;
                    guiGeschwindigkeit[i] = 0;
                    guiStrecke[i] = 0;
                }
                System.Diagnostics.Debug.WriteLine("ARRAYs Created: " + _n.ToString());
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine("ARRAYs  : " + _n.ToString());
            }
            return true;
        }

        public double PositionierZeit_ms { get { return t_PositionierZeit * 1000.0; } }
        public double BeschleunigungsZeit_ms { get { return t1_Beschleunigung * 1000.0; } }
        public double VerzoegerungsZeit_ms { get { return t2_Verzoegerung * 1000.0; } }
        public double KonstantZeit_ms { get { return t_KonstantePhase * 1000.0; } }

        public string GUI_TimeStr()
        {
            if (MousePoint < 0) return "Time";
            // Truncates to whole milliseconds: a sample time of 0.0123456 s shows as 12 ms.
            return string.Format("Time {0} ms", (int)(aZeit[MousePoint] * 1000.0));
        }
        public string GUI_JerkStr()
        {
            if (MousePoint < 0) return "Jerk";
            // The custom format "#.##" rounds to two decimals and prints a value of exactly zero
            // as an empty string.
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

        public bool GUI_InRange(int posx)
        {
            MousePoint = -1;
            if (posx < GUI_Border) return false;
            if (posx > (GUI_Width - GUI_Border)) return false;
            // Both borders are excluded, and inside them the position maps linearly to an index up
            // to FixPoints. Example: GUI_Width 405, border 5, posx 200 gives 200 / 400 = 0.5, so
            // with FixPoints 4000 the index is 2000.
            MousePoint = (int)(FixPoints * (((double)posx) / ((double)(GUI_Width - GUI_Border))));
            return true;
        }
        /// <summary>
        /// Scales a pixel width by the acceleration time's share of the whole move: t1 0.1 s of 0.5
        /// s over 400 px gives 80 px. T3 uses the deceleration time and T2 the constant phase.
        /// </summary>
        public int T1_PixelWidth(int x)
        {
            int res = (int)(t1_Beschleunigung * x / t_PositionierZeit);
            return res;
        }
        public int T3_PixelWidth(int x)
        {
            int res = (int)(t2_Verzoegerung * x / t_PositionierZeit);
            return res;
        }
        public int T2_PixelWidth(int x)
        {
            int res = (int)(t_KonstantePhase * x / t_PositionierZeit);
            return res;
        }


    }
}
