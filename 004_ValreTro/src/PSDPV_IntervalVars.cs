/*
 * Scratch values for one profile calculation: the bisection bounds and current travel velocity,
 * the ramp durations, the distance both ramps cover, and the phase boundary times that are later
 * used to sample the profile. Each calculation reinitialises its iteration fields before use.
 */
namespace ValreTro
{
    public class PSDPV_IntervalVars
    {
        // Hilfsbausteine
        public int IterationStep=0;
        public double vd1 = 0.0;
        public double vd2 = 0.0;
        public double tconst = 0.0;
        public double t = 0.0;
        public double t1 = 0.0;
        public double t2 = 0.0;
        public double v = 0.0;
        public double s = 0.0;
        public double s1 = 0.0;
        public double s2 = 0.0;
        public double sd = 0.0;
        public double sd1 = 0.0;
        public double sd2 = 0.0;

        public double vfahr = 0.0;
        public double vfahra = 0.0;
        public double vfahrb = 0.0;
        public double t1a1=0.0;
        public double t2a1 = 0.0;
        public double t3a1 = 0.0;
        public double t1v = 0.0;
        public double t1a2 = 0.0;
        public double t2a2 = 0.0;
        public double t3a2 = 0.0;
        public double SpeedCurve = 0.0;
        public double tmp0 = 0.0;
    }
}
