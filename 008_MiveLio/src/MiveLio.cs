using System;
using System.Windows.Forms;

namespace MiveLio
{
    /// <summary>
    /// Stage at which a change to an object's value becomes active on the device.
    /// </summary>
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

    /// <summary>
    /// Based on UInt32, so values converted from device data must fit an unsigned 32-bit integer.
    /// </summary>
    public enum eScalingUserUnits : UInt32
    {
        None = 00,
        Position = 01,
        Velocity = 02,
        Acceleration = 03,
        Jerk = 04,

    }
}
