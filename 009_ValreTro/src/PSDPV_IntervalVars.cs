/*
 * Holds the working values of one profile calculation: the a²/j thresholds, the bisection bounds
 * and current cruise speed, the ramp and cruise times, and the phase boundary times. One instance
 * per profile object is overwritten by each CalcProfile1 run and read afterwards by CalcProfile2
 * to sample the arrays.
 */
using System;

namespace ValreTro
{
    /// <summary>
    /// Zwischenergebnisse der Iterationsschritte im Array
    /// </summary>
    public class PSDPV_IntervalVars
    {
        public int IterationStep;

        public double vd1;
        public double vd2;

        public double tconst;
        public double t = 0;


        public double t1 = 0;
        public double t2 = 0;
        public double v;

        public double s;
        public double s1 = 0;
        public double s2 = 0;
        public double sd = 0;
        public double sd1 = 0;
        public double sd2 = 0;


        public double vfahr = 0;
        public double vfahra = 0;
        public double vfahrb = 0;

        public double t1a1;
        public double t2a1;
        public double t3a1;

        public double t1v;

        public double t1a2;
        public double t2a2;
        public double t3a2;
        public double SpeedCurve;
        public double tmp0;

    }
}
