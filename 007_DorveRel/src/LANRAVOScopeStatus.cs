namespace DorveRel
{
  using System;

#if COM_IF
  using System.Runtime.InteropServices;
#endif
  using System.Diagnostics;

#if COM_IF
  [Guid("E4C12E7E-343B-4b77-8AC0-32F766549B1C")]
  [ComVisible(true)]
#endif
  public struct PSDScopeStatus
  {
    public int    Status;
    public int    SweepPos;
    public int    SampleCounter;
    public Boolean ValuesValid;
    public Boolean COMM_ERROR;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Boolean  valueUploadFinished;
    public ulong  allValuesFromStart;

    public void ResetValues()
    {
      Status      = 0;
      SweepPos    = 0;
      SampleCounter = 0;
      ValuesValid = false;
      COMM_ERROR  = false;
      ValueUploadFinished = false;
      allValuesFromStart  = 0L;
    }

    public Boolean ScopeRunning           { get { return (Status & 0x0001) == 0x0001; } }
    public Boolean ScopeTriggered         { get { return (Status & 0x0002) == 0x0002; } }
    public Boolean ScopeHasNewValues      { get { return (Status & 0x0004) == 0x0004; } }
    public Boolean ScopeRollMode          { get { return (Status & 0x0008) == 0x0008; } }
    public Boolean ScopeDebug             { get { return (Status & 0x0010) == 0x0010; } }
    public Boolean ScopeSingleShotNoTrigger{ get { return (Status & 0x0020) == 0x0020; } }
    public Boolean ScopeUseMark           { get { return (Status & 0x0040) == 0x0040; } }
    public Boolean ScopeError             { get { return (Status & 0x0300) >= 0x0100; } }
    public Boolean AUTO_ValuesAreReadyForUpload { get { return ( ! ScopeRunning ) && ScopeHasNewValues == true; } }
    public Boolean SINGLE_ValuesAreReadyForUploadFRANKY { get { return (Status & 0x0005) == 0x0004; } }

    public Boolean ValueUploadFinished { get => valueUploadFinished; set => valueUploadFinished = value; }
  }
}
