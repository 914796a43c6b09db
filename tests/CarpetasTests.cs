using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Pruebas
{
    public class CarpetasTests
    {
        static ListBox Carpetas(Form form) { return (ListBox)Ayuda.Campo(form, "listaLib"); }
        static ListView Lista(Form form) { return (ListView)Ayuda.Campo(form, "listaApaVia"); }
        /// <summary>
        /// The third item of the status strip holds the count of available devices.
        /// </summary>
        static string Estado(Form form) { return ((StatusStrip)Ayuda.Campo(form, "statusApaVia")).Items[2].Text; }

        [Fact]
        public void Buscar_lista_las_carpetas_con_apv_y_anade_las_elegidas()
        {
            // Under raiz only B/C holds an .apv file, while B itself and D hold none. So the
            // search must report B/C and neither its parent nor D.
            string[] c = AparatoViaTests.CrearCarpetas();
            string raiz = Ayuda.Carpeta();
            string b = Path.Combine(raiz, "B", "C");
            Directory.CreateDirectory(b);
            Directory.CreateDirectory(Path.Combine(raiz, "D"));
            File.WriteAllText(Path.Combine(raiz, "D", "nada.txt"), "");
            File.Copy(Path.Combine(c[0], "desvio_d.apv"), Path.Combine(b, "nuevo.apv"));
            string[] encontradas = null;
            Ayuda.Ejecutar(new[] { "-lib", c[0], c[1] }, form =>
            {
                // Set up before the toolbar click because the search dialog is modal.
                Ayuda.Responder(buscar =>
                {
                    ListView unidades = (ListView)Ayuda.Campo(buscar, "listaUnidades");
                    // The drive list offers the file system root.
                    Assert.Contains("/", unidades.Items.Cast<ListViewItem>().Select(u => u.Text));
                    // The test folders are added as drive entries so the search covers them
                    // instead of the whole disk.
                    unidades.Items.Add(raiz).Selected = true;
                    unidades.Items.Add(c[0]).Selected = true;
                    Button detener = (Button)Ayuda.Campo(buscar, "buttonDetener");
                    // A second click while the search runs starts no second search.
                    ((Button)Ayuda.Campo(buscar, "buttonBuscar")).PerformClick();
                    ((Button)Ayuda.Campo(buscar, "buttonBuscar")).PerformClick();
                    // Detener turns off when the search ends. The loop pumps messages so the
                    // search can report, and gives up after 30 seconds.
                    DateTime limite = DateTime.Now.AddSeconds(30);
                    while (detener.Enabled && DateTime.Now < limite)
                        Application.DoEvents();
                    ListBox lista = (ListBox)Ayuda.Campo(buscar, "listaLibApv");
                    encontradas = lista.Items.Cast<string>().ToArray();
                    // Every folder found is selected, so OK adds all of them.
                    for (int i = 0; i < lista.Items.Count; i++)
                        lista.SetSelected(i, true);
                    Ayuda.Pulsar(buscar, "OK");
                });
                ((ToolStrip)Ayuda.Campo(form, "toolbarLib")).Items[0].PerformClick();
                // c[0] holds two .apv files yet is reported only once.
                Assert.Equal(new[] { b, c[0] }, encontradas);
                // c[0] was already listed and is not added again. Only B/C is new, and its
                // nuevo.apv brings the count to 6.
                Assert.Equal(new object[] { c[0], c[1], b }, Carpetas(form).Items.Cast<object>().ToArray());
                Assert.Equal("Aparatos de vía: 6 disponibles", Estado(form));

                // Detener stops a search of "/" at once; Cancelar then adds nothing.
                Ayuda.Responder(buscar =>
                {
                    ((ListView)Ayuda.Campo(buscar, "listaUnidades")).Items[0].Selected = true;
                    ((Button)Ayuda.Campo(buscar, "buttonBuscar")).PerformClick();
                    ((Button)Ayuda.Campo(buscar, "buttonDetener")).PerformClick();
                    // Messages are pumped for two seconds so any late result would still appear.
                    // An empty folder field and an empty result list show the search stopped.
                    DateTime espera = DateTime.Now.AddSeconds(2);
                    while (DateTime.Now < espera)
                        Application.DoEvents();
                    Assert.Equal("", ((TextBox)Ayuda.Campo(buscar, "textCarpeta")).Text);
                    Assert.Equal(0, ((ListBox)Ayuda.Campo(buscar, "listaLibApv")).Items.Count);
                    Ayuda.Pulsar(buscar, "Cancel");
                });
                ((ToolStrip)Ayuda.Campo(form, "toolbarLib")).Items[0].PerformClick();
                // Cancel leaves the three folders as they were.
                Assert.Equal(3, Carpetas(form).Items.Count);

                // Closing the dialog from its title bar stops the search too.
                Button detenido = null;
                Ayuda.Responder(buscar =>
                {
                    ((ListView)Ayuda.Campo(buscar, "listaUnidades")).Items[0].Selected = true;
                    ((Button)Ayuda.Campo(buscar, "buttonBuscar")).PerformClick();
                    // Kept so it can be checked after the dialog has closed.
                    detenido = (Button)Ayuda.Campo(buscar, "buttonDetener");
                    buscar.Close();
                });
                ((ToolStrip)Ayuda.Campo(form, "toolbarLib")).Items[0].PerformClick();
                Assert.False(detenido.Enabled);
            });
        }

        [Fact]
        public void Anadir_y_soltar_carpetas_las_anade_una_vez()
        {
            string[] c = AparatoViaTests.CrearCarpetas();
            string otra = Ayuda.Carpeta();
            File.Copy(Path.Combine(c[0], "desvio_d.apv"), Path.Combine(otra, "otro.apv"));
            File.WriteAllText(Path.Combine(otra, "nota.txt"), "");
            Ayuda.Ejecutar(new[] { "-lib", c[0] }, form =>
            {
                Ayuda.Responder(dialogo =>
                {
                    ((FolderBrowserDialog)Ayuda.Campo(dialogo, "owner")).SelectedPath = c[1];
                    Ayuda.Pulsar(dialogo, "OK");
                });
                ((ToolStrip)Ayuda.Campo(form, "toolbarLib")).Items[2].PerformClick();
                Assert.Equal(new object[] { c[0], c[1] }, Carpetas(form).Items.Cast<object>().ToArray());
                Assert.Equal(5, Lista(form).Items.Count);

                // The handler is called directly with a FileDrop payload, as if the paths were
                // dropped on the folder list.
                Action<string[]> soltar = elementos => Ayuda.Llamar(form, "listaLib_DragDrop", Carpetas(form),
                    new DragEventArgs(new DataObject(DataFormats.FileDrop, elementos), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                // A file in a listed folder, an already listed folder and a non-.apv file add
                // nothing.
                soltar(new[] { Path.Combine(c[1], "cambiador.apv"), c[0], Path.Combine(otra, "nota.txt") });
                Assert.Equal(2, Carpetas(form).Items.Count);
                // A dropped .apv file adds its folder, and otro.apv makes six devices with the
                // five samples.
                soltar(new[] { Path.Combine(otra, "otro.apv") });
                Assert.Equal(new object[] { c[0], c[1], otra }, Carpetas(form).Items.Cast<object>().ToArray());
                Assert.Equal("Aparatos de vía: 6 disponibles", Estado(form));
            });
        }

        [Fact]
        public void Quitar_carpeta_quita_todos_sus_aparatos()
        {
            string[] c = AparatoViaTests.CrearCarpetas();
            // With this copy the second folder holds four devices, and all of them must go with
            // it.
            File.Copy(Path.Combine(c[0], "desvio_d.apv"), Path.Combine(c[1], "desvio_3.apv"));
            Ayuda.Ejecutar(new[] { "-lib", c[0], c[1], "-arc", c[2] }, form =>
            {
                Carpetas(form).SelectedIndex = 1;
                ((ToolStrip)Ayuda.Campo(form, "toolbarLib")).Items[1].PerformClick();
                Assert.Equal(new object[] { c[0] }, Carpetas(form).Items.Cast<object>().ToArray());
                Assert.Equal(2, Lista(form).Items.Count);
                // The form's internal list shrinks too, not just the visible rows.
                Assert.Equal(2, ((System.Collections.IList)Ayuda.Campo(form, "listaAparatos")).Count);
                Assert.All(Lista(form).Items.Cast<ListViewItem>(), fila => Assert.Equal(c[0], fila.SubItems[1].Text));
                Assert.Equal("Aparatos de vía: 2 disponibles", Estado(form));
            });
        }

        [Fact]
        public void Borrar_aparatos_quita_filas_y_archivos_tras_confirmar()
        {
            string[] c = AparatoViaTests.CrearCarpetas();
            Ayuda.Ejecutar(new[] { "-lib", c[0], c[1] }, form =>
            {
                ListView lista = Lista(form);
                ToolStripItem borrar = ((ToolStrip)Ayuda.Campo(form, "toolbarApaVia")).Items[2];
                // Full paths are captured before any deletion, indexed by the original row order.
                string[] nombres = lista.Items.Cast<ListViewItem>().Select(f => f.SubItems[1].Text + "/" + f.Text).ToArray();
                lista.SelectedItems.Clear();
                lista.Items[1].Selected = true;
                // Answering No deletes nothing.
                Ayuda.Responder(caja => Ayuda.Pulsar(caja, "No"));
                borrar.PerformClick();
                Assert.Equal(5, lista.Items.Count);

                Ayuda.Responder(caja => Ayuda.Pulsar(caja, "Yes"));
                borrar.PerformClick();
                Assert.Equal(4, lista.Items.Count);
                Assert.False(File.Exists(nombres[1]));
                // The row that followed the deleted one becomes selected, and its diagram is
                // drawn.
                Assert.Equal(nombres[2], lista.SelectedItems[0].SubItems[1].Text + "/" + lista.SelectedItems[0].Text);
                Assert.NotNull(((PictureBox)Ayuda.Campo(form, "imagenApaVia")).Image);

                lista.SelectedItems.Clear();
                lista.Items[0].Selected = true;
                // After the first deletion, current rows 0 and 3 are original rows 0 and 4, so
                // originals 2 and 3 remain.
                lista.Items[3].Selected = true;
                Ayuda.Responder(caja => Ayuda.Pulsar(caja, "Yes"));
                borrar.PerformClick();
                Assert.Equal(2, lista.Items.Count);
                Assert.Equal(2, ((System.Collections.IList)Ayuda.Campo(form, "listaAparatos")).Count);
                Assert.False(File.Exists(nombres[0]) || File.Exists(nombres[4]));
                Assert.True(File.Exists(nombres[2]) && File.Exists(nombres[3]));
                Assert.Equal("Aparatos de vía: 2 disponibles", Estado(form));
            });
        }

        [Fact]
        public void Acerca_de_muestra_sus_textos_y_se_cierra_con_aceptar()
        {
            string[] c = AparatoViaTests.CrearCarpetas();
            Ayuda.Ejecutar(new[] { "-lib", c[0] }, form =>
            {
                string titulo = null;
                Ayuda.Responder(dialogo => { titulo = dialogo.Text; Ayuda.Pulsar(dialogo, "OK"); });
                ((ToolStrip)Ayuda.Campo(form, "toolbarApaVia")).Items[7].PerformClick();
                Assert.Equal("Acerca de Aparatos de Vía ....", titulo);
            });
        }

        [Fact]
        public void Volcar_a_Istram_escribe_la_ruta_y_otro_cierre_la_borra()
        {
            string[] c = AparatoViaTests.CrearCarpetas();
            string trabajo = Ayuda.Carpeta();
            string anterior = Environment.CurrentDirectory;
            // tmp/tmp.apv is written relative to the working directory. So the test runs in its
            // own folder and restores the previous one in finally.
            Environment.CurrentDirectory = trabajo;
            try
            {
                string tmp = Path.Combine(trabajo, "tmp", "tmp.apv");
                Ayuda.Ejecutar(new[] { "-lib", c[0], "-arc", c[2] }, form =>
                    ((Button)Ayuda.Campo(form, "VolcarIstram")).PerformClick());
                // Volcar writes the full path of the selected device, here desvio_i.apv from the
                // arc file, followed by a newline.
                Assert.Equal(Path.Combine(c[0], "desvio_i.apv") + Environment.NewLine, File.ReadAllText(tmp));
                // A later run that does not dump removes the file when it closes.
                Ayuda.Ejecutar(new[] { "-lib", c[0] }, form => { });
                Assert.False(File.Exists(tmp));
            }
            finally
            {
                Environment.CurrentDirectory = anterior;
            }
        }
    }
}
