using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Pruebas
{
    /// <summary>
    /// Need the stand-ins of stubs/ built and on PATH and LD_LIBRARY_PATH, as the README's test
    /// command sets them.
    /// </summary>
    public class ListadoYConversorTests
    {
        [Fact]
        public void Listar_seleccionados_y_todos_escribe_el_informe_en_el_Notepad()
        {
            string[] c = AparatoViaTests.CrearCarpetas();
            string trabajo = Ayuda.Carpeta();
            string anterior = Environment.CurrentDirectory;
            // The report is written to trabajo, the current directory here. The finally block
            // restores the old one for other tests.
            Environment.CurrentDirectory = trabajo;
            try
            {
                string informe = Path.Combine(trabajo, "Nombre del aparato de vía.txt");
                string seleccionados = null, todos = null;
                // Two folders make five files in all.
                Ayuda.Ejecutar(new[] { "-lib", c[0], c[1] }, form =>
                {
                    ListView lista = (ListView)Ayuda.Campo(form, "listaApaVia");
                    ToolStrip barra = (ToolStrip)Ayuda.Campo(form, "toolbarApaVia");
                    lista.SelectedItems.Clear();
                    lista.Items[0].Selected = true;
                    // Rows 0 and 3 give "2 Número de archivos".
                    lista.Items[3].Selected = true;
                    barra.Items[4].PerformClick();
                    // Both buttons write the same file, so it is read after each click, before the
                    // next one overwrites it.
                    seleccionados = File.ReadAllText(informe);
                    barra.Items[5].PerformClick();
                    todos = File.ReadAllText(informe);
                    foreach (ListViewItem fila in lista.Items)
                        Assert.Contains(fila.Text, todos);
                    Assert.Contains(lista.Items[0].Text, seleccionados);
                    Assert.Contains(lista.Items[3].Text, seleccionados);
                    Assert.DoesNotContain(lista.Items[1].Text, seleccionados);
                });
                Assert.Contains("LISTADO DE APARATOS DE VÍA", seleccionados);
                Assert.Contains("2 Número de archivos", seleccionados);
                Assert.Contains("5 Número de archivos", todos);
                Assert.Contains("Desvío", todos);
                Assert.Contains("Travesía", todos);
                Assert.Contains("Cambiador de mano", todos);
                Assert.Contains("1.6680", todos);
            }
            finally
            {
                Environment.CurrentDirectory = anterior;
            }
        }

        [Fact]
        public void Convierte_el_archivo_a_la_pagina_de_codigos_1252()
        {
            string archivo = Path.Combine(Ayuda.Carpeta(), "texto.txt");
            // Written without a BOM, so the file holds only the text.
            File.WriteAllText(archivo, "café año\n", new UTF8Encoding(false));
            int codigo;
            // On success the converter prints nothing and exits with 0.
            Assert.Equal("", Ayuda.Correr("{raiz}/stubs/bin/cmd", "mono {aqui}/conversorANSI.exe " + archivo, out codigo));
            Assert.Equal(0, codigo);
            Assert.Equal(new byte[] { 0x63, 0x61, 0x66, 0xE9, 0x20, 0x61, 0xF1, 0x6F, 0x0A }, File.ReadAllBytes(archivo));
        }

        [Fact]
        public void Uso_y_errores_se_muestran_solo_desde_cmd()
        {
            int codigo;
            Assert.StartsWith("Convierte el fichero a ANSI\nUso: conversorANSI.exe fichero", Ayuda.Correr("{raiz}/stubs/bin/cmd", "mono {aqui}/conversorANSI.exe", out codigo));
            Assert.StartsWith("Convierte el fichero a ANSI", Ayuda.Correr("{raiz}/stubs/bin/cmd", "/c mono {aqui}/conversorANSI.exe /?", out codigo));
            Assert.Equal("El fichero \"no_existe.txt\" no existe\n", Ayuda.Correr("{raiz}/stubs/bin/cmd", "mono {aqui}/conversorANSI.exe no_existe.txt", out codigo));
            // A file that fails during conversion reports the exception after "The process
            // failed:".
            Assert.StartsWith("The process failed: System.", Ayuda.Correr("{raiz}/stubs/bin/cmd", "mono {aqui}/conversorANSI.exe /proc/version", out codigo));
            // Run straight from mono rather than through cmd, the same missing file prints
            // nothing.
            Assert.Equal("", Ayuda.Correr("mono", "{aqui}/conversorANSI.exe no_existe.txt", out codigo));
        }
    }
}
