/*
 * Computes a jerk-limited point-to-point motion profile and samples it into a PSDPV_CalcResult.
 * CalcProfile1 (plain inputs) or CalcProfile1_Solterio (soll inputs) first sizes the acceleration
 * and deceleration ramps and checks whether a velocity plateau fits. If it does not, it bisects
 * the travel velocity until the ramps alone cover the distance, then sets phase boundary times in
 * the shared interval variables. CalcProfile2 walks those boundaries at the sampling step,
 * integrating acceleration into velocity and distance. The remaining methods paint the result,
 * update tree labels from the mouse position, and export single samples with fixed scaling.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ValreTro
{
    /// <summary>
    /// Profilberechnung anhand von sollParaemtern, Ist-Param startet auf 0
    /// </summary>
    public class PSDPV_ProfileMode1
    {
        private PSDPV_UserInput userInput; // Eingabeparameter
        /// <summary>
        /// The phase times written by CalcProfile1 or CalcProfile1_Solterio are read by
        /// CalcProfile2, so sampling is only meaningful right after one of them.
        /// </summary>
        private PSDPV_IntervalVars intVars;
        /// <summary>
        /// Holds the chosen shape, triangle or trapezoid, for acceleration, deceleration and
        /// velocity.
        /// </summary>
        private PSDPV_Status intStatus;
        private bool useSoll; // sampler scale: soll values (CalcProfile1_Solterio) or plain ones (CalcProfile1)
        private PSDPV_CalcResult calcResults;

        public PSDPV_CalcResult CalcResults { get { return calcResults; } }

        public PSDPV_ProfileMode1(PSDPV_UserInput _userinputs, TreeView _tv)
        {
            userInput = _userinputs;
            intStatus = new PSDPV_Status();
            intStatus.CalcType = enCalcMode.Modus1;
            intVars = new PSDPV_IntervalVars();

            // The result object receives the same user input instance, so its display factors
            // follow later input changes; it is reset once here.
            calcResults = new PSDPV_CalcResult(_userinputs);
            calcResults.tvSettings = _tv;

            calcResults.ResetValues();
        }

        /// <summary>
        /// Profilkalkulationsroutine
        /// </summary>
        public bool CalcProfile1()
        {
            bool run = true;

            // Userinput ok?
            calcResults.OK = false;
            // Invalid input returns false with OK cleared and leaves the arrays from any earlier
            // run in place.
            if (!userInput.CheckOk())
                return calcResults.OK;

            useSoll = false;
            // vd1 and vd2 are the velocity gained while jerk builds up to full acceleration and
            // back down, a²/j. Example: a = 1 and j = 10 give 0.1; a travel velocity at or below
            // that never reaches full acceleration, so that ramp is triangular.
            intVars.vd1 = Math.Pow(userInput.Acceleration, 2.0)/userInput.AccJerk;
            intVars.vd2 = Math.Pow(userInput.Deceleration, 2.0)/userInput.DecJerk;
            intVars.IterationStep = 0;
            intVars.vfahr = userInput.Velocity;
            // Bisection bounds: vfahra is the upper bound and starts at the requested velocity;
            // vfahrb is the lower bound and starts at 0.
            intVars.vfahra = userInput.Velocity;
            intVars.vfahrb = 0;

            while (run)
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

                // A triangular ramp spends equal halves jerking up and down, sqrt(v/j) each. A
                // trapezoidal ramp takes v/a at full acceleration plus a/j for the two jerk
                // slopes. Example: v = 0.5, a = 1, j = 10 gives 0.5 + 0.1 = 0.6 s.
                if (intStatus.AccType == enDriveMode.Dreieck)
                {
                    intVars.t1 = 2.0*Math.Sqrt(intVars.vfahr/userInput.AccJerk);
                }
                else
                {
                    intVars.t1 = (intVars.vfahr/userInput.Acceleration) +(userInput.Acceleration/userInput.AccJerk);
                }

                if (intStatus.DecType == enDriveMode.Dreieck)
                {
                    intVars.t2 = 2.0*Math.Sqrt(intVars.vfahr/userInput.DecJerk);
                }
                else
                {
                    intVars.t2 = (intVars.vfahr/userInput.Deceleration) + (userInput.Deceleration/userInput.DecJerk);
                }

                // Each ramp covers its duration times the mean velocity v/2. Example: two 0.6 s
                // ramps at v = 0.5 give 0.15 + 0.15 = 0.3.
                intVars.sd = 0.5*intVars.t1*intVars.vfahr + 0.5*intVars.t2*intVars.vfahr;

                Debug.WriteLine("** IntVars.sd = {0}", intVars.sd);
                Debug.WriteLine("** IterationStep = {0}", intVars.IterationStep);

                // The velocity shape is decided once, from the requested velocity, and later
                // passes keep Dreieck. Example: 0.3 is below a distance of 1.0, so the shape is
                // Trapez and the loop ends at once.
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

                if ((intStatus.VelocityType == enDriveMode.Trapez) && (intVars.IterationStep == 0))
                {
                    run = false;
                    break;
                }

                // From here on the loop bisects, and it exits only through the epsilon test, so it
                // depends on Epsilon being positive and sd approaching Distance.
                intVars.IterationStep++;
                intVars.tmp0 = intVars.sd - userInput.Distance;

                Debug.WriteLine("** EPSILON TEST {0} {1} {2}", intVars.tmp0, Math.Abs(intVars.tmp0), userInput.Epsilon);

                if (Math.Abs(intVars.tmp0) < userInput.Epsilon)
                {
                    run = false;
                    break;
                }

                // If the ramps overshoot the distance, the current velocity becomes the upper
                // bound; otherwise it becomes the lower bound. The next trial is the midpoint.
                if (intVars.tmp0 > 0.0)
                {
                    intVars.vfahra = intVars.vfahr;
                }
                else
                {
                    intVars.vfahrb = intVars.vfahr;
                }

                intVars.vfahr = (intVars.vfahra + intVars.vfahrb)/2;
                Debug.WriteLine("** vFahr = %f\n", intVars.vfahr);

            } // while

            // Time at plateau velocity for the remaining distance. Example: (1.0 - 0.3) / 0.5 =
            // 1.4 s, so t = 0.6 + 1.4 + 0.6 = 2.6 s. In the triangular case the remainder is only
            // the bisection residue, and a negative one is clamped to 0 after t has been summed.
            intVars.tconst = (userInput.Distance - intVars.sd)/intVars.vfahr;
            intVars.t = intVars.t1 + intVars.tconst + intVars.t2;

            if (intVars.tconst < 0)
            {
                intVars.tconst = 0;
            }

            // Acceleration boundaries: t1a1 ends jerk-up, t2a1 starts jerk-down, and t3a1 ends the
            // ramp. A triangle has no constant-acceleration part, so t1a1 equals t2a1. Example
            // trapezoid with a/j = 0.1 and t1 = 0.6: 0.1, 0.5, 0.6.
            if (intStatus.AccType == enDriveMode.Dreieck)
            {
                intVars.t1a1 = intVars.t1/2.0;
                intVars.t2a1 = intVars.t1a1;
                intVars.t3a1 = intVars.t1;
            }
            else
            {
                intVars.t1a1 = userInput.Acceleration/userInput.AccJerk;
                intVars.t2a1 = intVars.t1 - userInput.Acceleration/userInput.AccJerk;
                intVars.t3a1 = intVars.t1;
            }

            // t1v is when deceleration begins: straight after acceleration without a plateau,
            // otherwise after tconst.
            if (intStatus.VelocityType == enDriveMode.Dreieck)
            {
                intVars.t1v = intVars.t1;
            }
            else
            {
                intVars.t1v = intVars.t1 + intVars.tconst;
            }

            // Deceleration boundaries mirror the acceleration ones, offset by t1v and ending at t.
            if (intStatus.DecType == enDriveMode.Dreieck)
            {
                intVars.t1a2 = intVars.t1v + (intVars.t2/2.0);
                intVars.t2a2 = intVars.t1a2;
                intVars.t3a2 = intVars.t;
            }
            else
            {
                intVars.t1a2 = intVars.t1v + (userInput.Deceleration/userInput.DecJerk);
                intVars.t2a2 = intVars.t - (userInput.Deceleration/userInput.DecJerk);
                intVars.t3a2 = intVars.t;
            }

            //* ------------------------------------------- */

            calcResults.t_PositionierZeit = intVars.t;
            calcResults.t1_Beschleunigung = intVars.t1;
            calcResults.t2_Verzoegerung = intVars.t2;
            calcResults.t_KonstantePhase = intVars.tconst;
            calcResults.v_MaxGeschwindigkeit = intVars.vfahr;
            // Peak acceleration is jerk times the jerk-up time. That equals a for a trapezoid and
            // sqrt(v·j) for a triangle. The deceleration peak follows the same way from t1a2 -
            // t1v.
            calcResults.a_MaxBeschleunigung = userInput.AccJerk*intVars.t1a1;
            calcResults.d_MaxVerzoegerung = userInput.DecJerk*(intVars.t1a2 - intVars.t1v);

            Debug.WriteLine(" Ergebnis");
            Debug.WriteLine(" ---------------------");
            Debug.WriteLine(string.Format("Beschleunigungzeit {0} ms", calcResults.BeschleunigungsZeit_ms));
            Debug.WriteLine(string.Format("Verzögerungszeit   {0} ms", calcResults.VerzoegerungsZeit_ms));
            Debug.WriteLine(string.Format("Konstante Phase    {0} ms", calcResults.KonstantZeit_ms));
            Debug.WriteLine(" ---------------------");
            Debug.WriteLine(string.Format("Positionierzeit    {0} ms", calcResults.PositionierZeit_ms));
            Debug.WriteLine(" ---------------------");
            Debug.WriteLine(" vFahr           " + calcResults.v_MaxGeschwindigkeit);
            Debug.WriteLine(" aMax            " + calcResults.a_MaxBeschleunigung);
            Debug.WriteLine(" dMax            " + calcResults.d_MaxVerzoegerung);
            //*-------------------------------------------*/
            // Zeile 926 - macro c4.py check auf neg Werte

            if (!CalcProfile2())
                return calcResults.OK;

            //- - - - - - - - - - - - - - - - - - - - - - -*/
            calcResults.OK = true;
            // OK becomes true only here; a failed CalcProfile2 returns earlier with OK still
            // false.
            return calcResults.OK;
        } // CalcProfile1


        /// <summary>
        /// Profilkalkulationsroutine
        /// </summary>
        public bool CalcProfile1_Solterio()
        {
            bool run = true;

            // Userinput ok?
            calcResults.OK = false;
            if (!userInput.CheckOk())
                return calcResults.OK;

            // Same algorithm as CalcProfile1, but on the soll velocity, acceleration,
            // deceleration, jerks and distance; Epsilon is shared. useSoll makes CalcProfile2
            // sample with the soll jerks and distance.
            useSoll = true;
            intVars.vd1 = Math.Pow(userInput.sollAcceleration, 2.0) / userInput.sollAccJerk;
            intVars.vd2 = Math.Pow(userInput.sollDeceleration, 2.0) / userInput.sollDecJerk;
            intVars.IterationStep = 0;
            intVars.vfahr = userInput.sollVelocity;
            intVars.vfahra = userInput.sollVelocity;
            intVars.vfahrb = 0;

            while (run)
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
                    intVars.t1 = 2.0 * Math.Sqrt(intVars.vfahr / userInput.sollAccJerk);
                }
                else
                {
                    intVars.t1 = (intVars.vfahr / userInput.sollAcceleration) + (userInput.sollAcceleration / userInput.sollAccJerk);
                }

                if (intStatus.DecType == enDriveMode.Dreieck)
                {
                    intVars.t2 = 2.0 * Math.Sqrt(intVars.vfahr / userInput.sollDecJerk);
                }
                else
                {
                    intVars.t2 = (intVars.vfahr / userInput.sollDeceleration) + (userInput.sollDeceleration / userInput.sollDecJerk);
                }

                intVars.sd = 0.5 * intVars.t1 * intVars.vfahr + 0.5 * intVars.t2 * intVars.vfahr;

                Debug.WriteLine("** IntVars.sd = {0}", intVars.sd);
                Debug.WriteLine("** IterationStep = {0}", intVars.IterationStep);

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

                if ((intStatus.VelocityType == enDriveMode.Trapez) && (intVars.IterationStep == 0))
                {
                    run = false;
                    break;
                }

                intVars.IterationStep++;
                intVars.tmp0 = intVars.sd - userInput.sollDistance;

                Debug.WriteLine("** EPSILON TEST {0} {1} {2}", intVars.tmp0, Math.Abs(intVars.tmp0), userInput.Epsilon);

                if (Math.Abs(intVars.tmp0) < userInput.Epsilon)
                {
                    run = false;
                    break;
                }

                if (intVars.tmp0 > 0.0)
                {
                    intVars.vfahra = intVars.vfahr;
                }
                else
                {
                    intVars.vfahrb = intVars.vfahr;
                }

                intVars.vfahr = (intVars.vfahra + intVars.vfahrb) / 2;
                Debug.WriteLine("** vFahr = %f\n", intVars.vfahr);

            } // while

            // Same plateau time and clamp as in CalcProfile1, measured against the soll distance.
            intVars.tconst = (userInput.sollDistance - intVars.sd) / intVars.vfahr;
            intVars.t = intVars.t1 + intVars.tconst + intVars.t2;

            if (intVars.tconst < 0)
            {
                intVars.tconst = 0;
            }

            if (intStatus.AccType == enDriveMode.Dreieck)
            {
                intVars.t1a1 = intVars.t1 / 2.0;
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
                intVars.t1a2 = intVars.t1v + (intVars.t2 / 2.0);
                intVars.t2a2 = intVars.t1a2;
                intVars.t3a2 = intVars.t;
            }
            else
            {
                intVars.t1a2 = intVars.t1v + (userInput.sollDeceleration / userInput.sollDecJerk);
                intVars.t2a2 = intVars.t - (userInput.sollDeceleration / userInput.sollDecJerk);
                intVars.t3a2 = intVars.t;
            }

            //* ------------------------------------------- */

            calcResults.t_PositionierZeit = intVars.t;
            calcResults.t1_Beschleunigung = intVars.t1;
            calcResults.t2_Verzoegerung = intVars.t2;
            calcResults.t_KonstantePhase = intVars.tconst;
            calcResults.v_MaxGeschwindigkeit = intVars.vfahr;
            // Peaks use the soll jerks, matching the values CalcProfile2 samples with.
            calcResults.a_MaxBeschleunigung = userInput.sollAccJerk * intVars.t1a1;
            calcResults.d_MaxVerzoegerung = userInput.sollDecJerk * (intVars.t1a2 - intVars.t1v);

            Debug.WriteLine(" Ergebnis");
            Debug.WriteLine(" ---------------------");
            Debug.WriteLine(string.Format("Positionierzeit    {0} ms", calcResults.PositionierZeit_ms));
            Debug.WriteLine(string.Format("Beschleunigungzeit {0} ms", calcResults.BeschleunigungsZeit_ms));
            Debug.WriteLine(string.Format("Verzögerungszeit   {0} ms", calcResults.VerzoegerungsZeit_ms));
            Debug.WriteLine(string.Format("Konstante Phase    {0} ms", calcResults.KonstantZeit_ms));

            Debug.WriteLine(" vFahr           " + calcResults.v_MaxGeschwindigkeit);
            Debug.WriteLine(" aMax            " + calcResults.a_MaxBeschleunigung);
            Debug.WriteLine(" dMax            " + calcResults.d_MaxVerzoegerung);
            //*-------------------------------------------*/
            // Zeile 926 - macro c4.py check auf neg Werte

            if (!CalcProfile2())
                return calcResults.OK;

            //- - - - - - - - - - - - - - - - - - - - - - -*/
            calcResults.OK = true;
            return calcResults.OK;
        } // CalcProfile1_Solterio


        // Profilkalkulationsroutine
        private bool CalcProfile2()
        {
            int n;
            // Jerks and distance follow useSoll, so sampling uses the same inputs the phase times
            // were derived from.
            double accJerk = useSoll ? userInput.sollAccJerk : userInput.AccJerk;
            double decJerk = useSoll ? userInput.sollDecJerk : userInput.DecJerk;
            double distance = useSoll ? userInput.sollDistance : userInput.Distance;

            //-------------------------------
            calcResults.t_step = userInput.DefaultSamplingRate;

            // Counts the whole steps that fit in the positioning time, truncated. Example: 2.6 s
            // at 0.000125 s gives 20800; the closing sample absorbs any remainder smaller than one
            // step.
            n = (int)(calcResults.t_PositionierZeit / calcResults.t_step);
            calcResults.FixPoints = n;

            // Allocation zeroes every array, so index 0 is the starting state for the integration.
            if (!calcResults.ARR_CreateArrays(n))
                return false;

            Debug.WriteLine(" Ergebnis 2");
            Debug.WriteLine(" FixPoints   " + n);

            // Covers samples 1..n-1; sample n is written after the loop. Each phase test uses the
            // range (lower, upper], so a sample on a boundary belongs to the earlier phase.
            for (int i = 1; i < n; i++)
            {
                double zeit = calcResults.t_step * i;
                calcResults.aZeit[i] = zeit;

                // Jerk-up: acceleration grows linearly with time, and velocity is integrated by
                // forward Euler from the previous sample.
                if (zeit <= intVars.t1a1)
                {
                    calcResults.ARR_Ruck(i, accJerk);
                    calcResults.ARR_Beschleunigung(i, accJerk * zeit);
                    calcResults.ARR_Geschwindigkeit(i, calcResults.aGeschwindigkeit[i - 1] + calcResults.aBeschleunigung[i] * calcResults.t_step);
                }

                // Constant acceleration at the peak; this range is empty for a triangular ramp.
                if ((zeit > intVars.t1a1) && (zeit <= intVars.t2a1))
                {
                    calcResults.ARR_Ruck(i, 0);
                    calcResults.ARR_Beschleunigung(i, accJerk * intVars.t1a1);
                    calcResults.ARR_Geschwindigkeit(i, calcResults.aGeschwindigkeit[i - 1] + calcResults.aBeschleunigung[i] * calcResults.t_step);
                }

                // Jerk-down: acceleration falls linearly and reaches zero at t1.
                if ((zeit > intVars.t2a1) && (zeit <= intVars.t1))
                {
                    calcResults.ARR_Ruck(i, -1.0 * accJerk);
                    calcResults.ARR_Beschleunigung(i, accJerk * (intVars.t1 - zeit));
                    calcResults.ARR_Geschwindigkeit(i, calcResults.aGeschwindigkeit[i - 1] + calcResults.aBeschleunigung[i] * calcResults.t_step);
                }

                // Plateau: velocity is set directly to vfahr rather than integrated, which
                // discards any integration drift from the acceleration ramp.
                if ((zeit > intVars.t1) && (zeit <= intVars.t1v))
                {
                    calcResults.ARR_Ruck(i, 0);
                    calcResults.ARR_Beschleunigung(i, 0);
                    calcResults.ARR_Geschwindigkeit(i, calcResults.v_MaxGeschwindigkeit);
                }

                // Deceleration mirrors acceleration with negated jerk and acceleration; the peak
                // uses the same t1a2 - t1v as d_MaxVerzoegerung.
                if ((zeit > intVars.t1v) && (zeit <= intVars.t1a2))
                {
                    calcResults.ARR_Ruck(i, -1.0 * decJerk);
                    calcResults.ARR_Beschleunigung(i, -1.0 * (decJerk * (zeit - intVars.t1v)));
                    calcResults.ARR_Geschwindigkeit(i, calcResults.aGeschwindigkeit[i - 1] + calcResults.aBeschleunigung[i] * calcResults.t_step);
                }

                if ((zeit > intVars.t1a2) && (zeit <= intVars.t2a2))
                {
                    calcResults.ARR_Ruck(i, 0);
                    calcResults.ARR_Beschleunigung(i, -1.0 * (decJerk * (intVars.t1a2 - intVars.t1v)));
                    calcResults.ARR_Geschwindigkeit(i, calcResults.aGeschwindigkeit[i - 1] + calcResults.aBeschleunigung[i] * calcResults.t_step);
                }

                // The final jerk phase brings the negative acceleration back toward zero at t.
                if ((zeit > intVars.t2a2) && (zeit <= intVars.t3a2))
                {
                    calcResults.ARR_Ruck(i, decJerk);
                    calcResults.ARR_Beschleunigung(i,
                        -1.0 * decJerk * (intVars.t1a2 - intVars.t1v) +
                        decJerk * (zeit - intVars.t2a2));
                    calcResults.ARR_Geschwindigkeit(i, calcResults.aGeschwindigkeit[i - 1] + calcResults.aBeschleunigung[i] * calcResults.t_step);
                }

                // Integration error near the end can push velocity below zero; it is clamped to 0
                // before distance is integrated.
                if (calcResults.aGeschwindigkeit[i] < 0.0)
                {
                    calcResults.ARR_Geschwindigkeit(i, 0);
                }

                // Distance integrates velocity. ARR_Strecke runs last because it reads this
                // sample's gui jerk and velocity for the extremes.
                double s = calcResults.aStrecke[i - 1] + calcResults.aGeschwindigkeit[i]*calcResults.t_step;
                calcResults.ARR_Strecke(i, s);

                // eigentlich OBSOLETE. Dient aber zur Verifizierung der Kalkuationsergebnisse
                if (calcResults.aStrecke[i] < calcResults.aStrecke[i - 1])
                {
                    // A decreasing distance stops sampling with false, which leaves the remaining
                    // samples at zero and OK false.
                    Debug.WriteLine("Berechnungsfehler: i = " + i);
                    Debug.WriteLine("  as{0}= {1}   as{2} = {3}    v= {4}", i, calcResults.aStrecke[i], (i - 1), calcResults.aStrecke[i - 1], calcResults.aGeschwindigkeit[i]);
                    Debug.WriteLine("guis{0}= {1} guis{2} = {3} guiv= {4}", i, calcResults.guiStrecke[i], (i - 1), calcResults.guiStrecke[i - 1], calcResults.guiGeschwindigkeit[i]);
                    return false;
                }
            } // for

            // Closing sample n is at rest, and its distance is set to the exact target rather than
            // the integrated sum. Index n + 1 stays zero.
            calcResults.ARR_Ruck(n, 0);
            calcResults.ARR_Beschleunigung(n, 0);
            calcResults.ARR_Geschwindigkeit(n, 0);
            calcResults.ARR_Strecke(n, distance);

            return true;
        }

        //-----------------------------------------------------

        public void GUI_PaintProfile(PaintEventArgs e)
        {
            // A new graph object is built for each paint event from the current results.
            PSDPV_UiGraph gui = new PSDPV_UiGraph(e, calcResults);
            gui.PerformGraphic();
        }

        public void GUI_MouseMove(int xpos)
        {
            Debug.WriteLine("{0} {1}", calcResults.GUI_Width, xpos);
            // MousePoint is updated first because the label methods below read it. Each key must
            // exist as a top-level node of the tree view.
            calcResults.GUI_InRange(xpos);

            calcResults.tvSettings.Nodes["Tim"].Text = calcResults.GUI_TimeStr();
            calcResults.tvSettings.Nodes["Jerk"].Text = calcResults.GUI_JerkStr();
            calcResults.tvSettings.Nodes["Vel"].Text = calcResults.GUI_VelocityStr();
            calcResults.tvSettings.Nodes["Acc"].Text = calcResults.GUI_AccelerationStr();
            calcResults.tvSettings.Nodes["Dis"].Text = calcResults.GUI_DistanceStr();

        }

        public string CSV_GetArrayLine(int n)
        {
            // Accepts indices up to FixPoints - 1, so the closing sample FixPoints is reported as
            // out of range here.
            if (n > (calcResults.FixPoints-1))
            {
                return string.Format("{0};out of range;", n);
            }
            // Fixed multipliers for the integer columns; they are identical to those in
            // BIN_GetArrayBlock, so the two exports agree only while both sets match.
            double f1 = (128.0*32768.0*1024.0);
            double f2 = 134217.0;
            double f3 = 268.0;
            double f4 = (2.0);

            // Row layout: index, time, the four scaled display values, a separator, then raw jerk,
            // acceleration, velocity and distance multiplied and truncated toward zero. Distance
            // is cast to long and the others to int.
            return string.Format("{0};{1};{2};{3};{4};{5}; -- ;{6};{7};{8};{9}; ",
                n,
                calcResults.aZeit[n],
                calcResults.guiRuck[n],
                calcResults.guiBeschleunigung[n],
                calcResults.guiGeschwindigkeit[n],
                calcResults.guiStrecke[n],

                (int)(calcResults.aRuck[n] * f4),
                (int)(calcResults.aBeschleunigung[n] * f3),
                (int)(calcResults.aGeschwindigkeit[n] * f2),
                (long)(calcResults.aStrecke[n] * f1));
        }


        /// <summary>
        /// No range check here: n up to FixPoints + 1 reads allocated elements, and a larger n
        /// throws IndexOutOfRangeException.
        /// </summary>
        public byte[] BIN_GetArrayBlock(uint n, PSDPV_TrajectoryTable tt)
        {
            double f1 = (128.0 * 32768.0 * 1024.0);
            double f2 = 134217.0;
            double f3 = 268.0;
            double f4 = (2.0);

            // Passes distance, velocity, acceleration and jerk in that order as unrounded scaled
            // doubles.
            return tt.GetTabelEntry(
                n,
                calcResults.aStrecke[n] * f1,
                calcResults.aGeschwindigkeit[n] * f2,
                calcResults.aBeschleunigung[n] * f3,
                calcResults.aRuck[n] * f4);
        }
    }
}
