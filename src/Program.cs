using System;
using System.Windows.Forms;

namespace TTR01D_U01 {
  /// <summary>
  /// Entry point only; the window shown and its lifetime are those of FormDU01.
  /// </summary>
  static class Program {
    /// <summary>
    /// Главная точка входа для приложения.
    /// </summary>
    [STAThread]
    static void Main() {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new FormDU01());
    }
  }
}
