/*
 * Carries the data of one online extension request: the mode and argument given at construction,
 * three error lists Errors_A1 to Errors_A3 and a list of further objects, all created empty for
 * callers to fill.
 */
using System;
using System.Collections.Generic;

namespace DorveRel
{
    public class PSD_DEV_Online_Ext
    {
        public eODI_ExtensionMode Mode;
        public uint Args;

        public System.Collections.Generic.List<PSD_ErrorItem> Errors_A1;
        public System.Collections.Generic.List<PSD_ErrorItem> Errors_A2;
        public System.Collections.Generic.List<PSD_ErrorItem> Errors_A3;
        public System.Collections.Generic.List<object> Objects;

        public PSD_DEV_Online_Ext(eODI_ExtensionMode mode, uint args)
        {
            Mode = mode;
            Args = args;
            Errors_A1 = new List<PSD_ErrorItem>();
            Errors_A2 = new List<PSD_ErrorItem>();
            Errors_A3 = new List<PSD_ErrorItem>();
            Objects = new List<Object>();
        }
    }
}
