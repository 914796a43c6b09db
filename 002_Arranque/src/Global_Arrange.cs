using System;
using System.IO;

namespace Arranque
{

    public static class Global_Arrange
    {
        public static void GuardarCredencialAActivarEnArchivo(string credencial)
        {
            // Opening with append false replaces the whole file, so any other settings in it are
            // lost and only this one line remains.
            StreamWriter archivo = new StreamWriter(Environment.GetEnvironmentVariable("LocalAppData") + Path.DirectorySeparatorChar + "SafeNet Sentinel" + Path.DirectorySeparatorChar + "Sentinel LDK" + Path.DirectorySeparatorChar + "hasp_44847.ini", false);
            archivo.WriteLine("serveraddr = " + credencial);
            archivo.Close();
        }
        public static void GuardarEnListaDeCredenciales(string credencial)
        {
            string linea;
            bool yaTieneCredenciales = false;
            // An identity needs more than 10 characters with ':' at index 7; anything else is
            // rejected before anything is written.
            if (credencial.Length <= 10)
            {
                System.Windows.Forms.MessageBox.Show(Arranque.cadenaIdentidadInvalida);
                return;
            }
            else if(credencial[7]!=':')
            {
                System.Windows.Forms.MessageBox.Show(Arranque.cadenaIdentidadInvalida);
                return;
            }
            // The relative path resolves against the working directory, and duplicates are
            // appended without a check, even when the configuration already names a server.
            StreamWriter yaExisteArchivo = new StreamWriter("identidades.txt", true);
            yaExisteArchivo.WriteLine(credencial);
            yaExisteArchivo.Close();
            if (File.Exists(Environment.GetEnvironmentVariable("LocalAppData") + Path.DirectorySeparatorChar + "SafeNet Sentinel" + Path.DirectorySeparatorChar + "Sentinel LDK" + Path.DirectorySeparatorChar + "hasp_44847.ini"))
            {
                using (StreamReader leerArchivo = new StreamReader(Environment.GetEnvironmentVariable("LocalAppData") + Path.DirectorySeparatorChar + "SafeNet Sentinel" + Path.DirectorySeparatorChar + "Sentinel LDK" + Path.DirectorySeparatorChar + "hasp_44847.ini"))
                {
                    while ((linea = leerArchivo.ReadLine()) != null)
                    {
                        string[] archivoNubeSplit;
                        archivoNubeSplit = linea.Split('=');
                        // Any key containing "serveraddr" counts. The length test always passes
                        // after the earlier check.
                        if (archivoNubeSplit[0].Contains("serveraddr") && credencial.Length > 1)
                        {
                            yaTieneCredenciales = true;
                        }
                    }
                }
            }

            // An existing server entry is never overwritten.
            if (!yaTieneCredenciales)
            {
                GuardarCredencialAActivarEnArchivo(credencial);
            }
        }

    }
}
