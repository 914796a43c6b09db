using System;

namespace Ejemplo
{
    /// <summary>
    /// The library's caller: hands its argument, the identity, to GuardarEnListaDeCredenciales.
    /// </summary>
    static class Ejemplo
    {
        [STAThread]
        static void Main(string[] args)
        {
            Arranque.Global_Arrange.GuardarEnListaDeCredenciales(args.Length > 0 ? args[0] : "");
        }
    }
}
