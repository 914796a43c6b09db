#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace AparatosVia
{
    public class DialogoAparatoVia : System.Windows.Forms.Form
    {
        public DefAparatoVia aparato;
        public string nombre;
        public bool guardado;
    }
}
