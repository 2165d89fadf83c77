using System;

namespace TTR01D_U01
{
  /// <summary>
  /// аргументы результата запроса
  /// </summary>
  public class ModbusControlEventsArg:EventArgs
  {
    /// <summary>
    /// успешность запроса
    /// </summary>
    public bool NotError;

    /// <summary>
    /// Ответ 
    /// </summary>
    public Object AnswerObject;


    /// <summary>
    /// Bundles the request outcome with the answer object.
    /// </summary>
    public ModbusControlEventsArg(bool notError, Object answerObject)
      :base()
    {
      NotError = notError;
      AnswerObject = answerObject;
    }
  }
}
