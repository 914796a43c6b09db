using System;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;

namespace AparatosVia
{
  static class Program
  {
    private static Boolean siSeparadorDecimalesComa;
    private static Char coma;

    /// <summary>
    /// Punto de entrada principal para la aplicación.
    /// </summary>
    [STAThread]
    static void Main(String[] args)
    {
      // Parser state: 0 expects a flag, 1 to 3 take the up to three values after -lib in order (a
      // flag ends them early), and 4 takes the file path after -arc.
      Int32 i = 0;

      // (1) Enable the visual styles.
      Application.EnableVisualStyles();

      // (2) Set the compatible text rendering to default.
      Application.SetCompatibleTextRenderingDefault(false);

      // (3) Initialize the arguments.
      Argumentos.Inicializar();

      // (4) Check the arguments.
      foreach (String s in args)
      {
        // Unknown words in state 0 are ignored, so flags may come in any order.
        if (i == 0 || (i < 4 && s.StartsWith("-")))
        {
          if (s == "-sel")
          {
            Argumentos.arg_sel = true;
          }
          if (s == "-lib")
          {
            Argumentos.arg_lib = true;
            i = 1;
          }
          if (s == "-arc")
          {
            Argumentos.arg_arc = true;
            i = 4;
          }
        }
        else if (i == 1)
        {
          Argumentos.arg_lib_1 = s;
          i++;
        }
        else if (i == 2)
        {
          Argumentos.arg_lib_2 = s;
          i++;
        }
        else if (i == 3)
        {
          Argumentos.arg_lib_3 = s;
          i = 0;
        }
        else if (i == 4)
        {
          // Any read failure is swallowed, so a bad -arc file never stops startup.
          try
          {
            if (File.Exists(s))
            {
              using (StreamReader sr = new StreamReader(s))
              {
                if (sr.Peek() >= 0)
                {
                  Argumentos.arg_arc_f = sr.ReadLine();
                  Argumentos.arg_arc_f.TrimEnd('\r', '\n');
                }
              }
            }
          }
          catch (Exception) { }
          Argumentos.arg_arc = ((Argumentos.arg_arc_f != null) ? true : false);
          i = 0;
        }
      }
      // Both values are cached once before the main form runs. Later culture changes are not seen
      // by ReemplazarSiSeparadorDecimalComa.
      siSeparadorDecimalesComa = SiSeparadorDecimalComa();
      coma = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
      Application.Run(new AparatoVia());
    }

    private static Boolean SiSeparadorDecimalComa()
    {
      return (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",");
    }

    /// <summary>
    /// Converts between '.' and the culture's decimal character. With a comma culture, "1.5"
    /// becomes "1,5" when puntoPorComa is true, and goes back when it is false. With a point
    /// culture the string is returned unchanged.
    /// </summary>
    public static String ReemplazarSiSeparadorDecimalComa(String s, Boolean puntoPorComa)
    {
      String x = s;

      if (siSeparadorDecimalesComa)
      {
        if (puntoPorComa)
        {
          x = s.Replace('.', coma);
        }
        else
        {
          x = s.Replace(coma, '.');
        }
      }
      return x;
    }
  }
}
