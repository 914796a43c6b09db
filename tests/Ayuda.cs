using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pruebas
{
    /// <summary>
    /// Starts AparatosVia through Program.Main and works on its form from a timer inside the
    /// message loop; modal boxes are answered by further timers.
    /// </summary>
    static class Ayuda
    {
        public static readonly Assembly Aplicacion = typeof(AparatosVia.AparatoVia).Assembly;

        public static object Campo(object objeto, string nombre)
        {
            return objeto.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(objeto);
        }

        public static object Llamar(object objeto, string metodo, params object[] argumentos)
        {
            return objeto.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objeto, argumentos);
        }

        public static void Ejecutar(string[] args, Action<Form> accion)
        {
            Exception error = null;
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Form form = Application.OpenForms["AparatoVia"];
                try { accion(form); }
                catch (Exception ex) { error = ex; }
                if (!form.IsDisposed)
                    form.Close();
            };
            timer.Start();
            Aplicacion.GetType("AparatosVia.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            timer.Dispose();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>
        /// Answers the next modal form (a MessageBox or a dialog) with the given action once it is
        /// open, and keeps the form for the test to look at.
        /// </summary>
        public static Timer Responder(Action<Form> accion)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        timer.Stop();
                        timer.Dispose();
                        accion(form);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// The text a MessageBox shows, found among its string fields.
        /// </summary>
        public static string TextoDeMensaje(Form caja)
        {
            string texto = "";
            foreach (FieldInfo campo in caja.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                if (campo.FieldType == typeof(string))
                    texto += campo.GetValue(caja) + "\n";
            return texto;
        }

        /// <summary>
        /// Clicks the button of a form, or of any control inside it, that gives this result or is
        /// named after it (Mono's MessageBox and FolderBrowserDialog buttons).
        /// </summary>
        public static void Pulsar(Control control, DialogResult resultado)
        {
            foreach (Control hijo in control.Controls)
            {
                Button boton = hijo as Button;
                if (boton != null && (boton.Text == resultado.ToString() || boton.DialogResult == resultado))
                {
                    boton.PerformClick();
                    return;
                }
                Pulsar(hijo, resultado);
            }
        }

        public static string Carpeta()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "pruebas_apv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }
    }
}
