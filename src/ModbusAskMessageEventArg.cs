/*
 * Event data holding a single text message, set once by the constructor.
 */
using System;

namespace TTR01D_U01
{
  public class ModbusAskMessageEventArg:EventArgs
  {
    public string Message { get; set; }

    public ModbusAskMessageEventArg(string message)
      :base()
    {
      Message = message;
    }
  }
}
