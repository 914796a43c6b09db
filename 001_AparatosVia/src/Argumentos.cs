/*
 * Holds parsed command-line flags and values as shared static state; Main calls Inicializar before
 * reading arguments.
 */
using System;

namespace AparatosVia
{
  static class Argumentos
  {
    public static Boolean arg_sel, arg_lib, arg_arc;
    public static String arg_lib_1, arg_lib_2, arg_lib_3, arg_arc_f;

    public static void Inicializar()
    {
      arg_sel = false;
      arg_lib = false;
      arg_arc = false;
      arg_lib_1 = "";
      arg_lib_2 = "";
      arg_lib_3 = "";
      arg_arc_f = "";
    }
  }
}
