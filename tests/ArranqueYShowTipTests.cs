using System;
using System.IO;
using Arranque;
using Xunit;

namespace Pruebas
{
    public class ArranqueYShowTipTests
    {
        // Runs GuardarEnListaDeCredenciales in a working directory of its own, with LocalAppData
        // holding the Sentinel LDK folder, and returns the message it showed, if any.
        static string Guardar(string trabajo, string identidad)
        {
            string mensaje = null;
            // Set up before the call because any message box blocks until it is closed.
            System.Windows.Forms.Timer respuesta = Ayuda.Responder(caja => { mensaje = Ayuda.TextoDeMensaje(caja); caja.Close(); });
            string anterior = Environment.CurrentDirectory;
            // identidades.txt is written relative to the working directory. So the directory is
            // switched to the test folder and restored in finally, even if the call throws.
            Environment.CurrentDirectory = trabajo;
            try
            {
                Global_Arrange.GuardarEnListaDeCredenciales(identidad);
            }
            finally
            {
                Environment.CurrentDirectory = anterior;
                respuesta.Dispose();
            }
            // Null when no box was shown.
            return mensaje;
        }

        static string Preparar()
        {
            string trabajo = Ayuda.Carpeta();
            // The Sentinel LDK folder is created under the folder LocalAppData will point to, and
            // the ini is expected inside it. The variable is process-wide, so each Preparar
            // replaces it.
            Directory.CreateDirectory(Path.Combine(trabajo, "SafeNet Sentinel", "Sentinel LDK"));
            Environment.SetEnvironmentVariable("LocalAppData", trabajo);
            return trabajo;
        }

        static string Ini(string trabajo) { return Path.Combine(trabajo, "SafeNet Sentinel", "Sentinel LDK", "hasp_44847.ini"); }

        [Fact]
        public void Una_identidad_corta_o_sin_dos_puntos_en_el_indice_7_se_rechaza()
        {
            string trabajo = Preparar();
            // "maquin:194" has its colon at index 6, and "maquina-1947" has a dash at index 7.
            Assert.Contains(Arranque.Arranque.cadenaIdentidadInvalida, Guardar(trabajo, "maquin:194"));
            Assert.Contains(Arranque.Arranque.cadenaIdentidadInvalida, Guardar(trabajo, "maquina-1947"));
            // A rejected identity writes neither file.
            Assert.False(File.Exists(Path.Combine(trabajo, "identidades.txt")));
            Assert.False(File.Exists(Ini(trabajo)));
        }

        [Fact]
        public void Se_anaden_las_identidades_y_el_ini_guarda_solo_la_primera()
        {
            string trabajo = Preparar();
            // "maquina:1947" has its colon at index 7.
            Assert.Null(Guardar(trabajo, "maquina:1947"));
            Assert.Equal("serveraddr = maquina:1947" + Environment.NewLine, File.ReadAllText(Ini(trabajo)));
            Assert.Null(Guardar(trabajo, "equipo2:1948"));
            Assert.Equal(new[] { "maquina:1947", "equipo2:1948" }, File.ReadAllLines(Path.Combine(trabajo, "identidades.txt")));
            // The second identity is appended to the list, while the ini still names only the
            // first.
            Assert.Equal("serveraddr = maquina:1947" + Environment.NewLine, File.ReadAllText(Ini(trabajo)));
        }

        [Fact]
        public void ShowTIP_muestra_el_panel_a_la_izquierda_salvo_con_otro_argumento_que_1()
        {
            int codigo;
            // With no argument or "1" the panel goes left, and "0" puts it right. The exit code is
            // not checked.
            Assert.Equal("Panel de entrada mostrado a la izquierda\n", Ayuda.Correr("mono", "{aqui}/ShowTIP.exe", out codigo));
            Assert.Equal("Panel de entrada mostrado a la izquierda\n", Ayuda.Correr("mono", "{aqui}/ShowTIP.exe 1", out codigo));
            Assert.Equal("Panel de entrada mostrado a la derecha\n", Ayuda.Correr("mono", "{aqui}/ShowTIP.exe 0", out codigo));
        }
    }
}
