/*
 * Plain value sets with no behavior: enums named for when an object change takes effect, user
 * levels, top level, user-unit scaling and object flag bits.
 */
using System;
using System.Windows.Forms;

namespace MiveLio
{
    public enum eObjTakeEffectAfter
    {
        Undefined=0,
        Reboot=1,
        Cmd9_10=2,
        VC_ValidConfiguration=3,
        VP_ValidParameter=4,
        Immediately=5
    }

    public enum eObjUserlevel
    {
        undef = 0,
        Standard = 1,
        Advanced = 2,
        Developer = 3,
    }

    public enum eTopLevel
    {
        Device = 00,
        Axis1 = 01
    }

    public enum eScalingUserUnits : UInt32
    {
        None = 00,
        /// <summary>
        /// Undefined is an alias of None, so both equal 0 and compare equal; ToString on 0 may
        /// print either name.
        /// </summary>
        Undefined = None,
        Position = 01,
        Velocity = 02,
        Acceleration = 03,
        Jerk = 04,

    }

    /// <summary>
    /// Object flag bits of the LUT's ObjFlags field (values as PSD_CodesysParameter and Core's masks use them).
    /// </summary>
    public enum OBJ_TypeFlags : UInt32
    {
        /// <summary>
        /// Each member is a distinct single bit from 0x0001 to 0x4000, so flags combine with | and
        /// are tested with &amp;; the enum has no [Flags] attribute, so ToString of a combination
        /// prints the number.
        /// </summary>
        OBJ_FLAG_INIT = 0x0001,
        OBJ_FLAG_EXE = 0x0002,
        OBJ_FLAG_WRITE = 0x0004,
        OBJ_FLAG_BOUNDED = 0x0008,
        OBJ_FLAG_TXPDO = 0x0010,
        OBJ_FLAG_RXPDO = 0x0020,
        OBJ_FLAG_ARRAY = 0x0040,
        OBJ_FLAG_RECORD = 0x0080,
        OBJ_FLAG_DOMAIN = 0x0100,
        OBJ_FLAG_CONFIG = 0x0200,
        OBJ_FLAG_DEFAULT = 0x0400,
        OBJ_FLAG_VP = 0x0800,
        OBJ_FLAG_EMP = 0x1000,
        OBJ_FLAG_LIMIT = 0x2000,
        OBJ_FLAG_DEV = 0x4000,
    }
}
