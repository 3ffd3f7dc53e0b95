using System;
using System.Windows.Forms;

namespace UrbanDeadMap
{
  static class Program
  {
    /// <summary>
    /// Главная точка входа для приложения
    /// </summary>
    [STAThread]
    static void Main()
    {
      // Visual styles must be enabled before any form is created.
      Application.EnableVisualStyles();
      // This must run before the first window is created, otherwise WinForms throws.
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new UrbanDeadForm());
    }
  }
}
