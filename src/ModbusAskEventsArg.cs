/*
 * Carries a Modbus request object together with a flag for whether it succeeded.
 */
using System;

namespace TTR01D_U01
{
  public class ModbusAskEventsArg:EventArgs
  {
    public ModbusAsk Ask { get; set; }
    public bool Result { get; set; }

    public ModbusAskEventsArg(ModbusAsk ask, bool result)
      : base()
    {
      Ask    = ask;
      Result = result;
    }
  }
}
