/*
 * Holds a drive's homing settings as properties for a property grid. Each setting sits in the same
 * category and is described with the object index, subindex and unit it stands for, while the
 * numeric name prefixes keep the settings in order.
 */
using System.ComponentModel;

namespace DorveRel
{
    public class PSD_OPT_Home
    {
        private const string cat01 = "01 Homing data";

        [Category(cat01)]
        [Description("Homing mode 0x6098.0")]
        public eHomingMode _01_HomingMode { get; set; }

        /// <summary>
        /// Offset, position, speeds and acceleration are kept as text rather than numbers.
        /// </summary>
        [Category(cat01)]
        [Description("Homing offset 0x607C.0 [Incr]")]
        public string _02_HomingOffset { get; set; }

        [Category(cat01)]
        [Description("Homing position 0x3458.0 [Incr]")]
        public string _03_HomingPosition { get; set; }

        [Category(cat01)]
        [Description("Homing speed during search for switch 0x6099.1 [Incr/s]")]
        public string _04_HomingSpeed_switch { get; set; }

        [Category(cat01)]
        [Description("Homing speed during search for zero 0x6099.2[Incr/s]")]
        public string _05_HomingSpeed_zero { get; set; } 

        [Category(cat01)]
        [Description("Homing acceleration 0x609A.0 [Incr/s²]")]
        public string _06_HomingAcceleration { get; set; }

        /// <summary>
        /// Counted in steps of 500 us, so 4 means 2 ms.
        /// </summary>
        [Category(cat01)]
        [Description("Homing jerk 0x3459.0 [500us]")]
        public uint _07_HomingJerk { get; set; }

        [Category(cat01)]
        [Description("Homing switch adjustment 0x345A.0 [°]")]
        public short _08_HomingSwitchAdjustment { get; set; }

        [Category(cat01)]
        [Description("Move to home offset 0x345B.0 ")]
        public bool _09_Move_to_home_offset { get; set; }

        [Category(cat01)]
        [Description("Use mechanical end stop as homing limit switch 0x345C.1")]
        public bool _10_HomingUseTorqueLimitAsHoming { get; set; }

        /// <summary>
        /// Per mille of rated current: 500 limits homing to half of it.
        /// </summary>
        [Category(cat01)]
        [Description("Homing current limit 0x345C.2 [per mille rated current]")]
        public ushort _11_HomingTorqueLimit { get; set; }
    }
}
