using System;
using System.Diagnostics;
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
        /// Answers the newest modal form (a MessageBox or a dialog) with the given action once it
        /// is open.
        /// </summary>
        public static Timer Responder(Action<Form> accion)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form form = Application.OpenForms[i];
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
        /// Clicks the button of a form, or of any control inside it, with this text or result
        /// (Mono's MessageBox and file dialogs name their buttons "Yes", "OK", "Save"...).
        /// </summary>
        public static void Pulsar(Control control, string boton)
        {
            foreach (Control hijo in control.Controls)
            {
                Button b = hijo as Button;
                if (b != null && (b.Text == boton || b.DialogResult.ToString() == boton))
                {
                    b.PerformClick();
                    return;
                }
                Pulsar(hijo, boton);
            }
        }

        /// <summary>
        /// Answers Mono's SaveFileDialog: types the path as the file name, clicks Save and agrees
        /// to replace a file that exists.
        /// </summary>
        public static void Guardar(Form dialogo, string ruta)
        {
            foreach (Control hijo in dialogo.Controls)
                if (hijo.GetType() == typeof(ComboBox) && ((ComboBox)hijo).DropDownStyle == ComboBoxStyle.DropDown)
                    hijo.Text = ruta;
            if (File.Exists(ruta))
                Responder(sobrescribir => Pulsar(sobrescribir, "OK"));
            Pulsar(dialogo, "Save");
        }

        /// <summary>
        /// Runs a program of the project (from the tests' folder) and returns what it printed.
        /// </summary>
        public static string Correr(string programa, string argumentos, out int codigo)
        {
            string raiz = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            programa = programa.Replace("{raiz}", raiz).Replace("{aqui}", AppDomain.CurrentDomain.BaseDirectory);
            ProcessStartInfo inicio = new ProcessStartInfo(programa, argumentos.Replace("{aqui}", AppDomain.CurrentDomain.BaseDirectory));
            inicio.UseShellExecute = false;
            inicio.RedirectStandardOutput = true;
            inicio.WorkingDirectory = Path.GetTempPath();
            using (Process proceso = Process.Start(inicio))
            {
                string salida = proceso.StandardOutput.ReadToEnd();
                proceso.WaitForExit();
                codigo = proceso.ExitCode;
                return salida;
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
