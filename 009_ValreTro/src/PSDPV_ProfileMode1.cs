/*
 * Computes a jerk-limited point-to-point move and samples it into the shared PSDPV_CalcResult.
 * CalcProfile1 uses the plain inputs and CalcProfile1_Solterio the soll inputs. Each chooses
 * triangle or trapezoid shapes for acceleration, deceleration and velocity, and bisects the cruise
 * speed when the distance is too short for the requested speed. Each stores the phase boundary
 * times in the PSDPV_IntervalVars instance. Both then call CalcProfile2, which reads those
 * boundaries and the useSoll flag to fill the sample arrays step by step. The remaining methods
 * read the sampled arrays for painting, mouse readout, CSV lines and binary table entries, so they
 * need a completed calculation first.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ValreTro
{
    public class PSDPV_ProfileMode1
    {
        private PSDPV_UserInput userInput;
        private PSDPV_IntervalVars intVars;
        private PSDPV_Status intStatus;
        /// <summary>
        /// Set by whichever CalcProfile1 variant ran last; CalcProfile2 uses it to take jerk and
        /// distance from the same input set, so it must be set before that call.
        /// </summary>
        private bool useSoll;

        private PSDPV_CalcResult calcResults;
        public PSDPV_CalcResult CalcResults { get { return calcResults; } }

        /// <summary>
        /// The result object shares the same user input, so its display scale factors follow later
        /// input changes; the tree view receives the mouse readout in GUI_MouseMove.
        /// </summary>
        public PSDPV_ProfileMode1(PSDPV_UserInput _userinputs, TreeView _tv)
        {
            userInput = _userinputs;

            intStatus = new PSDPV_Status();
            intStatus.CalcType = enCalcMode.Modus1;

            intVars = new PSDPV_IntervalVars();

            calcResults = new PSDPV_CalcResult(_userinputs);
            calcResults.tvSettings = _tv;
            calcResults.ResetValues();
        }



        /// <summary>
        /// VB APP Sub Modus_1
        /// </summary>
        public bool CalcProfile1()
        {
            // Invalid input returns false and recalculates nothing.
            calcResults.OK = false;
            if (!userInput.CheckOk()) return calcResults.OK;

            useSoll = false;
            // Speed gained by a full jerk-up/jerk-down ramp that just touches the acceleration
            // limit (a²/j). Example: a = 10, j = 100 gives 1; a cruise speed at or below this
            // never reaches full acceleration, so that ramp is a triangle.
            intVars.vd1 = Math.Pow(userInput.Acceleration, 2) / userInput.AccJerk;
            intVars.vd2 = Math.Pow(userInput.Deceleration, 2) / userInput.DecJerk;

            intVars.IterationStep = 0;

            // Bisection bounds: vfahra is the upper and vfahrb the lower speed, starting at the
            // requested velocity and at zero.
            intVars.vfahr = userInput.Velocity;
            intVars.vfahra = userInput.Velocity;
            intVars.vfahrb = 0;

            bool _break = true;

            // Each pass recomputes shapes and ramp times for the current vfahr. The loop exits on
            // the first pass if the velocity profile is a trapezoid, otherwise once the ramp
            // distance is within Epsilon of the target.
            while (_break)
            {
                if (intVars.vd1 >= intVars.vfahr)
                {
                    intStatus.AccType = enDriveMode.Dreieck;
                }
                else
                {
                    intStatus.AccType = enDriveMode.Trapez;
                }

                if (intVars.vd2 >= intVars.vfahr)
                {
                    intStatus.DecType = enDriveMode.Dreieck;
                }
                else
                {
                    intStatus.DecType = enDriveMode.Trapez;
                }

                if (intStatus.AccType == enDriveMode.Dreieck)
                {
                    // Triangle: jerk up then down with no constant-acceleration part, each half
                    // taking sqrt(v/j). Example: v = 0.5, j = 100 gives 2 * 0.0707 = 0.141 s.
                    intVars.t1 = 2 * Math.Sqrt(intVars.vfahr / userInput.AccJerk);
                }
                else
                {
                    // Trapezoid: v/a at full acceleration plus one extra a/j for the two ramps.
                    // Example: v = 2, a = 10, j = 100 gives 0.2 + 0.1 = 0.3 s.
                    intVars.t1 = (intVars.vfahr / userInput.Acceleration) + (userInput.Acceleration / userInput.AccJerk);
                }

                if (intStatus.DecType == enDriveMode.Dreieck)
                {
                    intVars.t2 = 2 * Math.Sqrt(intVars.vfahr / userInput.DecJerk);
                }
                else
                {
                    intVars.t2 = intVars.vfahr / userInput.Deceleration + userInput.Deceleration / userInput.DecJerk;
                }

                // Distance covered by acceleration and deceleration together; with symmetric ramps
                // the average speed is v/2, so each phase adds half its time times vfahr.
                intVars.sd = 0.5 * intVars.t1 * intVars.vfahr + 0.5 * intVars.t2 * intVars.vfahr;

                System.Diagnostics.Debug.WriteLine("** IntVars.sd = {0}", intVars.sd);
                System.Diagnostics.Debug.WriteLine("** IterationStep = {0}", intVars.IterationStep);

                // The velocity shape is decided only on the first pass from the requested speed;
                // later bisection passes keep it.
                if (intVars.IterationStep == 0)
                {
                    if (intVars.sd >= userInput.Distance)
                    {
                        intStatus.VelocityType = enDriveMode.Dreieck;
                    }
                    else
                    {
                        intStatus.VelocityType = enDriveMode.Trapez;
                    }
                }

                // Both ramps fit into the distance at full speed, so no bisection is needed and
                // the remaining gap becomes the constant-velocity phase.
                if (intStatus.VelocityType == enDriveMode.Trapez && intVars.IterationStep == 0)
                {
                    _break = false;
                    break;
                }

                intVars.IterationStep++;

                // Positive when the ramps overshoot the target distance at this speed, negative
                // when they undershoot.
                intVars.tmp0 = intVars.sd - userInput.Distance;
                

                System.Diagnostics.Debug.WriteLine("** EPSILON TEST {0} {1} {2}", intVars.tmp0, Math.Abs(intVars.tmp0), userInput.Epsilon);
                if (Math.Abs(intVars.tmp0) < userInput.Epsilon)
                {
                    _break = false;
                    break;
                }

                // Overshoot lowers the upper bound and undershoot raises the lower bound; the next
                // speed is the midpoint. Example: requested 2 overshoots, giving 1; if 1 then
                // undershoots, the next is 1.5.
                if (intVars.tmp0 > 0)
                {
                    intVars.vfahra = intVars.vfahr;
                }
                else
                {
                    intVars.vfahrb = intVars.vfahr;
                }

                intVars.vfahr = (intVars.vfahra + intVars.vfahrb) / 2;

                System.Diagnostics.Debug.WriteLine("** vFahr = %f\n", intVars.vfahr);
            }

            // Distance left after the ramps, driven at cruise speed. Example: distance 1, sd 0.4,
            // vfahr 2 gives 0.3 s. After bisection this is near zero and may be slightly negative,
            // which the clamp below turns into 0.
            intVars.tconst = (userInput.Distance - intVars.sd) / intVars.vfahr;
            intVars.t = intVars.t1 + intVars.tconst + intVars.t2;


            if (intVars.tconst < 0)
            {
                intVars.tconst = 0;
            }


            // t1a1 ends the rising jerk and t2a1 starts the falling jerk. A triangle puts both at
            // t1/2, while a trapezoid uses a/j from each end: t1 = 0.3 and a/j = 0.1 give 0.1 and
            // 0.2.
            if (intStatus.AccType == enDriveMode.Dreieck)
            {
                intVars.t1a1 = intVars.t1 / 2;
                intVars.t2a1 = intVars.t1a1;
                intVars.t3a1 = intVars.t1;
            }
            else
            {
                intVars.t1a1 = userInput.Acceleration / userInput.AccJerk;
                intVars.t2a1 = intVars.t1 - userInput.Acceleration / userInput.AccJerk;
                intVars.t3a1 = intVars.t1;
            }

            // t1v ends the cruise phase; for a triangle velocity profile it coincides with the end
            // of acceleration.
            if (intStatus.VelocityType == enDriveMode.Dreieck)
            {
                intVars.t1v = intVars.t1;
            }
            else
            {
                intVars.t1v = intVars.t1 + intVars.tconst;
            }

            // Deceleration boundaries mirror the acceleration ones, measured from t1v and ending
            // at the total time t.
            if (intStatus.DecType == enDriveMode.Dreieck)
            {
                intVars.t1a2 = intVars.t1v + intVars.t2 / 2;
                intVars.t2a2 = intVars.t1a2;
                intVars.t3a2 = intVars.t;
            }
            else
            {
                intVars.t1a2 = intVars.t1v + userInput.Deceleration / userInput.DecJerk;
                intVars.t2a2 = intVars.t - userInput.Deceleration / userInput.DecJerk;
                intVars.t3a2 = intVars.t;
            }



            calcResults.t_PositionierZeit = intVars.t;
            calcResults.t1_Beschleunigung = intVars.t1;
            calcResults.t2_Verzoegerung = intVars.t2;
            calcResults.t_KonstantePhase = intVars.tconst;
            calcResults.v_MaxGeschwindigkeit =  intVars.vfahr;
            // Peak acceleration is jerk times the rising-jerk duration, e.g. 100 * 0.1 = 10; a
            // triangle ramp peaks below the configured limit. Peak deceleration likewise uses the
            // length of the deceleration ramp.
            calcResults.a_MaxBeschleunigung = userInput.AccJerk * intVars.t1a1;
            calcResults.d_MaxVerzoegerung =  userInput.DecJerk * (intVars.t1a2 - intVars.t1v);


            System.Diagnostics.Debug.WriteLine(" Ergebnis");
            System.Diagnostics.Debug.WriteLine(" ---------------------");
            System.Diagnostics.Debug.WriteLine(string.Format("Beschleunigungzeit {0} ms", calcResults.BeschleunigungsZeit_ms));
            System.Diagnostics.Debug.WriteLine(string.Format("Verzögerungszeit   {0} ms", calcResults.VerzoegerungsZeit_ms));
            System.Diagnostics.Debug.WriteLine(string.Format("Konstante Phase    {0} ms", calcResults.KonstantZeit_ms));
            System.Diagnostics.Debug.WriteLine(" ---------------------");
            System.Diagnostics.Debug.WriteLine(string.Format("Positionierzeit    {0} ms", calcResults.PositionierZeit_ms));
            System.Diagnostics.Debug.WriteLine(" ---------------------");
            System.Diagnostics.Debug.WriteLine(" vFahr           " + calcResults.v_MaxGeschwindigkeit.ToString());
            System.Diagnostics.Debug.WriteLine(" aMax            " + calcResults.a_MaxBeschleunigung.ToString());
            System.Diagnostics.Debug.WriteLine(" dMax            " + calcResults.d_MaxVerzoegerung.ToString());

            // OK becomes true only when sampling also succeeds; otherwise the false set at the
            // start is returned.
            if (!CalcProfile2())
            {
                return calcResults.OK;
            }

            calcResults.OK = true;
            return calcResults.OK;
        }


        /// <summary>
        /// Welle Sub Modus_1 - neue Ausgänge
        /// </summary>
        public bool CalcProfile1_Solterio()
        {
            // Same algorithm as CalcProfile1 step for step, but on the soll inputs; Epsilon and
            // the input check are shared with the plain variant.
            calcResults.OK = false;
            if (!userInput.CheckOk()) return calcResults.OK;

            // Tells CalcProfile2 to take jerk and final distance from the soll values as well.
            useSoll = true;
            intVars.vd1 = Math.Pow(userInput.sollAcceleration, 2) / userInput.sollAccJerk;
            intVars.vd2 = Math.Pow(userInput.sollDeceleration, 2) / userInput.sollDecJerk;

            intVars.IterationStep = 0;

            intVars.vfahr = userInput.sollVelocity;
            intVars.vfahra = userInput.sollVelocity;
            intVars.vfahrb = 0;

            bool _break = true;

            while (_break)
            {
                if (intVars.vd1 >= intVars.vfahr)
                {
                    intStatus.AccType = enDriveMode.Dreieck;
                }
                else
                {
                    intStatus.AccType = enDriveMode.Trapez;
                }

                if (intVars.vd2 >= intVars.vfahr)
                {
                    intStatus.DecType = enDriveMode.Dreieck;
                }
                else
                {
                    intStatus.DecType = enDriveMode.Trapez;
                }

                if (intStatus.AccType == enDriveMode.Dreieck)
                {
                    intVars.t1 = 2 * Math.Sqrt(intVars.vfahr / userInput.sollAccJerk);
                }
                else
                {
                    intVars.t1 = (intVars.vfahr / userInput.sollAcceleration) + (userInput.sollAcceleration / userInput.sollAccJerk);
                }

                if (intStatus.DecType == enDriveMode.Dreieck)
                {
                    intVars.t2 = 2 * Math.Sqrt(intVars.vfahr / userInput.sollDecJerk);
                }
                else
                {
                    intVars.t2 = intVars.vfahr / userInput.sollDeceleration + userInput.sollDeceleration / userInput.sollDecJerk;
                }

                intVars.sd = 0.5 * intVars.t1 * intVars.vfahr + 0.5 * intVars.t2 * intVars.vfahr;

                System.Diagnostics.Debug.WriteLine("** IntVars.sd = {0}", intVars.sd);
                System.Diagnostics.Debug.WriteLine("** IterationStep = {0}", intVars.IterationStep);

                if (intVars.IterationStep == 0)
                {
                    if (intVars.sd >= userInput.sollDistance)
                    {
                        intStatus.VelocityType = enDriveMode.Dreieck;
                    }
                    else
                    {
                        intStatus.VelocityType = enDriveMode.Trapez;
                    }
                }

                if (intStatus.VelocityType == enDriveMode.Trapez && intVars.IterationStep == 0)
                {
                    _break = false;
                    break;
                }

                intVars.IterationStep++;

                intVars.tmp0 = intVars.sd - userInput.sollDistance;


                System.Diagnostics.Debug.WriteLine("** EPSILON TEST {0} {1} {2}", intVars.tmp0, Math.Abs(intVars.tmp0), userInput.Epsilon);
                if (Math.Abs(intVars.tmp0) < userInput.Epsilon)
                {
                    _break = false;
                    break;
                }

                if (intVars.tmp0 > 0)
                {
                    intVars.vfahra = intVars.vfahr;
                }
                else
                {
                    intVars.vfahrb = intVars.vfahr;
                }

                intVars.vfahr = (intVars.vfahra + intVars.vfahrb) / 2;

                System.Diagnostics.Debug.WriteLine("** vFahr = %f\n", intVars.vfahr);
            }

            intVars.tconst = (userInput.sollDistance - intVars.sd) / intVars.vfahr;
            intVars.t = intVars.t1 + intVars.tconst + intVars.t2;


            if (intVars.tconst < 0)
            {
                intVars.tconst = 0;
            }


            if (intStatus.AccType == enDriveMode.Dreieck)
            {
                intVars.t1a1 = intVars.t1 / 2;
                intVars.t2a1 = intVars.t1a1;
                intVars.t3a1 = intVars.t1;
            }
            else
            {
                intVars.t1a1 = userInput.sollAcceleration / userInput.sollAccJerk;
                intVars.t2a1 = intVars.t1 - userInput.sollAcceleration / userInput.sollAccJerk;
                intVars.t3a1 = intVars.t1;
            }

            if (intStatus.VelocityType == enDriveMode.Dreieck)
            {
                intVars.t1v = intVars.t1;
            }
            else
            {
                intVars.t1v = intVars.t1 + intVars.tconst;
            }

            if (intStatus.DecType == enDriveMode.Dreieck)
            {
                intVars.t1a2 = intVars.t1v + intVars.t2 / 2;
                intVars.t2a2 = intVars.t1a2;
                intVars.t3a2 = intVars.t;
            }
            else
            {
                intVars.t1a2 = intVars.t1v + userInput.sollDeceleration / userInput.sollDecJerk;
                intVars.t2a2 = intVars.t - userInput.sollDeceleration / userInput.sollDecJerk;
                intVars.t3a2 = intVars.t;
            }



            calcResults.t_PositionierZeit = intVars.t;
            calcResults.t1_Beschleunigung = intVars.t1;
            calcResults.t2_Verzoegerung = intVars.t2;
            calcResults.t_KonstantePhase = intVars.tconst;
            calcResults.v_MaxGeschwindigkeit = intVars.vfahr;
            calcResults.a_MaxBeschleunigung = userInput.sollAccJerk * intVars.t1a1;
            calcResults.d_MaxVerzoegerung = userInput.sollDecJerk * (intVars.t1a2 - intVars.t1v);


            System.Diagnostics.Debug.WriteLine(" Ergebnis");
            System.Diagnostics.Debug.WriteLine(" ---------------------");
            System.Diagnostics.Debug.WriteLine(string.Format("Positionierzeit    {0} ms", calcResults.PositionierZeit_ms));
            System.Diagnostics.Debug.WriteLine(string.Format("Beschleunigungzeit {0} ms", calcResults.BeschleunigungsZeit_ms));
            System.Diagnostics.Debug.WriteLine(string.Format("Verzögerungszeit   {0} ms", calcResults.VerzoegerungsZeit_ms));
            System.Diagnostics.Debug.WriteLine(string.Format("Konstante Phase    {0} ms", calcResults.KonstantZeit_ms));
            System.Diagnostics.Debug.WriteLine(" vFahr           " + calcResults.v_MaxGeschwindigkeit.ToString());
            System.Diagnostics.Debug.WriteLine(" aMax            " + calcResults.a_MaxBeschleunigung.ToString());
            System.Diagnostics.Debug.WriteLine(" dMax            " + calcResults.d_MaxVerzoegerung.ToString());


            if (!CalcProfile2())
            {
                return calcResults.OK;
            }

            calcResults.OK = true;
            return calcResults.OK;
        }

        private bool CalcProfile2()
        {
            // The sample step comes from the input here, replacing the default set by ResetValues.
            calcResults.t_step = userInput.DefaultSamplingRate;
            var accJerk = useSoll ? userInput.sollAccJerk : userInput.AccJerk;
            var decJerk = useSoll ? userInput.sollDecJerk : userInput.DecJerk;
            var distance = useSoll ? userInput.sollDistance : userInput.Distance;
            // Truncated sample count: t = 0.5 s with a 0.000125 s step gives 4000.
            int intAnzahl = (int)(calcResults.t_PositionierZeit / calcResults.t_step);

            
            
            calcResults.FixPoints = intAnzahl;

            if (!calcResults.ARR_CreateArrays(intAnzahl)) return false;


            System.Diagnostics.Debug.WriteLine(" Ergebnis 2");
            System.Diagnostics.Debug.WriteLine(" FixPoints   " + intAnzahl.ToString());
            double tmp;
            int n = 1;
            // Starts at 1 because each step integrates from index n - 1, with index 0 holding the
            // zero rest state. Stops before intAnzahl, which receives the fixed final sample after
            // the loop.
            while (n < intAnzahl)    // !!! WICHTIG - ab 1 !!!
            {
                 tmp = calcResults.t_step * n;

                calcResults.aZeit[n] = tmp;

                // Each sample time is tested against every phase window, lower bound exclusive and
                // upper inclusive. In ramp windows velocity is integrated by adding acceleration
                // times step to the previous velocity.
                if (tmp <= intVars.t1a1)
                {
                    calcResults.ARR_Ruck(n, accJerk);
                    calcResults.ARR_Beschleunigung(n, accJerk * tmp);
                    calcResults.ARR_Geschwindigkeit(n, calcResults.aGeschwindigkeit[n - 1] + calcResults.aBeschleunigung[n] * calcResults.t_step);
                }
                if (tmp > intVars.t1a1 && tmp <= intVars.t2a1)
                {
                    calcResults.ARR_Ruck(n, 0);
                    calcResults.ARR_Beschleunigung(n, accJerk * intVars.t1a1);
                    calcResults.ARR_Geschwindigkeit(n, calcResults.aGeschwindigkeit[n - 1] + calcResults.aBeschleunigung[n] * calcResults.t_step);
                }
                if (tmp > intVars.t2a1 && tmp <= intVars.t1)
                {
                    calcResults.ARR_Ruck(n, accJerk * -1);
                    calcResults.ARR_Beschleunigung(n, accJerk * (intVars.t1 - tmp));
                    calcResults.ARR_Geschwindigkeit(n, calcResults.aGeschwindigkeit[n - 1] + calcResults.aBeschleunigung[n] * calcResults.t_step);
                }
                // Cruise sets velocity directly to the computed maximum instead of integrating,
                // which discards drift built up during acceleration; for a triangle velocity
                // profile t1v equals t1 and this window is empty.
                if (tmp > intVars.t1 && tmp <= intVars.t1v)
                {
                    calcResults.ARR_Ruck(n, 0);
                    calcResults.ARR_Beschleunigung(n, 0);
                    calcResults.ARR_Geschwindigkeit(n, calcResults.v_MaxGeschwindigkeit);
                }
                // Deceleration mirrors acceleration with negated jerk: the constant part holds the
                // peak deceleration reached at t1a2, and the last window ramps it back toward
                // zero.
                if (tmp > intVars.t1v && tmp <= intVars.t1a2)
                {
                    calcResults.ARR_Ruck(n, decJerk * -1);
                    calcResults.ARR_Beschleunigung(n, decJerk * -1 * (tmp - intVars.t1v));
                    calcResults.ARR_Geschwindigkeit(n, calcResults.aGeschwindigkeit[n - 1] + calcResults.aBeschleunigung[n] * calcResults.t_step);
                }
                if (tmp > intVars.t1a2 && tmp <= intVars.t2a2)
                {
                    calcResults.ARR_Ruck(n, 0);
                    calcResults.ARR_Beschleunigung(n, (decJerk * -1 * (intVars.t1a2 - intVars.t1v)));
                    calcResults.ARR_Geschwindigkeit(n, calcResults.aGeschwindigkeit[n - 1] + calcResults.aBeschleunigung[n] * calcResults.t_step);
                }
                if (tmp > intVars.t2a2 && tmp <= intVars.t3a2)
                {
                    calcResults.ARR_Ruck(n, decJerk);
                    calcResults.ARR_Beschleunigung(n, ((decJerk * -1) * (intVars.t1a2 - intVars.t1v)) + decJerk * (tmp - intVars.t2a2));
                    calcResults.ARR_Geschwindigkeit(n, calcResults.aGeschwindigkeit[n - 1] + calcResults.aBeschleunigung[n] * calcResults.t_step);
                }
                // Negative integrated speed is clamped to 0 before the distance step; calling
                // ARR_Geschwindigkeit again also clamps the display copy.
                if (calcResults.aGeschwindigkeit[n] < 0)
                {
                    calcResults.ARR_Geschwindigkeit(n, 0);
                    
                }

                // Distance integrates the clamped velocity; ARR_Strecke comes after velocity and
                // jerk for n because it reads their display copies for the plot extremes.
                tmp = calcResults.aStrecke[n - 1] + (calcResults.aGeschwindigkeit[n] * calcResults.t_step);
                calcResults.ARR_Strecke(n, tmp);
                // A decreasing distance aborts sampling with false, leaving OK false and the
                // arrays only partly filled.
                if (calcResults.aStrecke[n] < calcResults.aStrecke[n - 1])
                {
                    System.Diagnostics.Debug.WriteLine("Berechnungsfehler: i = " + n.ToString());
                    System.Diagnostics.Debug.WriteLine("  as{0}= {1}   as{2} = {3}    v= {4}", n,calcResults.aStrecke[n], n-1, calcResults.aStrecke[n-1], calcResults.aGeschwindigkeit[n]);
                    System.Diagnostics.Debug.WriteLine("guis{0}= {1} guis{2} = {3} guiv= {4}", n, calcResults.guiStrecke[n], n - 1, calcResults.guiStrecke[n - 1], calcResults.guiGeschwindigkeit[n]);
                    return false;
                }

                n++;
            }
            // letzter Wert
            calcResults.ARR_Ruck(intAnzahl, 0);
            calcResults.ARR_Beschleunigung(intAnzahl, 0);
            calcResults.ARR_Geschwindigkeit(intAnzahl, 0);
            // Writing the exact target distance rather than the integrated value makes the table
            // end on the goal, at rest, despite integration error.
            calcResults.ARR_Strecke(intAnzahl, distance);
            return true;
        }




        public void GUI_PaintProfile(PaintEventArgs e)
        {
            // A new graph object is built from the current results on every paint event.
            PSDPV_UiGraph graphMode1 = new PSDPV_UiGraph(e, calcResults);
            graphMode1.PerformGraphic();
        }
        public void GUI_MouseMove(int xpos)
        {
            System.Diagnostics.Debug.WriteLine(string.Format("{0} {1}", calcResults.GUI_Width, xpos));
            // Sets or clears MousePoint before the strings are built. The tree must hold top-level
            // nodes keyed Tim, Jerk, Vel, Acc and Dis, because the string indexer of
            // TreeNodeCollection yields null for a missing key.
            calcResults.GUI_InRange(xpos);
            calcResults.tvSettings.Nodes["Tim"].Text = calcResults.GUI_TimeStr();
            calcResults.tvSettings.Nodes["Jerk"].Text = calcResults.GUI_JerkStr();
            calcResults.tvSettings.Nodes["Vel"].Text = calcResults.GUI_VelocityStr();
            calcResults.tvSettings.Nodes["Acc"].Text = calcResults.GUI_AccelerationStr();
            calcResults.tvSettings.Nodes["Dis"].Text = calcResults.GUI_DistanceStr();
        }

        public string CSV_GetArrayLine(int n)
        {
            const double multStrecke = 0x100000000;
            // Evaluated in int arithmetic, so the division truncates before the result becomes a
            // double.
            const double multGeschw = 0x8000 * 0x1000 / 1000;
            const double multBeschl = 268;
            const double multRuck = 2;

            // Valid indices are 0 to FixPoints - 1; larger ones return a marker line instead of
            // throwing.
            if (n > calcResults.FixPoints - 1)
            {
                return string.Format("{0};out of range;", n);
            }

            // Semicolon-separated fields: index, time, the four display-scaled values, a
            // separator, then the raw values times the constants above, truncated to integers,
            // with distance as long.
            return string.Format("{0};{1};{2};{3};{4};{5}; -- ;{6};{7};{8};{9}; ",
                n,
                calcResults.aZeit[n],
                calcResults.guiRuck[n], calcResults.guiBeschleunigung[n], calcResults.guiGeschwindigkeit[n], calcResults.guiStrecke[n],
                (int)(calcResults.aRuck[n] * multRuck),
                (int)(calcResults.aBeschleunigung[n] * multBeschl),
                (int)(calcResults.aGeschwindigkeit[n] * multGeschw),
               (long)(calcResults.aStrecke[n] * multStrecke));
        }

        public byte[] BIN_GetArrayBlock(uint n, PSDPV_TrajectoryTable tt)
        {
            const double multStrecke = 0x100000000;
            const double multGeschw = 0x8000 * 0x1000 / 1000;
            const double multBeschl = 268;
            const double multRuck = 2;

            // The raw values are scaled by the same constants as the CSV line and passed
            // unrounded, with the index, to the table object, whose byte array is returned.
            return tt.GetTabelEntry(n, 
                calcResults.aStrecke[n] * multStrecke,
                calcResults.aGeschwindigkeit[n] * multGeschw,
                calcResults.aBeschleunigung[n] * multBeschl,
                calcResults.aRuck[n] * multRuck);
        }
    }

}
