using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AparatosVia;
using Xunit;

namespace Pruebas
{
    /// <summary>
    /// Each helper queues its answer with Ayuda.Responder before the click that opens the dialog it
    /// answers.
    /// </summary>
    public class DialogoAparatoViaTests
    {
        static ListView Lista(Form form) { return (ListView)Ayuda.Campo(form, "listaApaVia"); }

        static void Escribir(Form dialogo, string caja, string texto) { ((TextBox)Ayuda.Campo(dialogo, caja)).Text = texto; }

        // Fills the sleeper rows given as (box, text) in the sleepers dialog and accepts it.
        static void Traviesas(Form dialogo, params string[] cajas)
        {
            Ayuda.Responder(traviesas =>
            {
                // Arguments come in (box, text) pairs, so an odd count throws at cajas[i + 1].
                // With no pairs, the dialog is only accepted.
                for (int i = 0; i < cajas.Length; i += 2)
                    Escribir(traviesas, cajas[i], cajas[i + 1]);
                Ayuda.Pulsar(traviesas, "OK");
            });
            ((Button)Ayuda.Campo(dialogo, "buttonTraviesas")).PerformClick();
        }

        static void Guardar(Form dialogo, string ruta)
        {
            Ayuda.Responder(guardar => Ayuda.Guardar(guardar, ruta));
            ((Button)Ayuda.Campo(dialogo, "buttonGuardarYAceptar")).PerformClick();
        }

        [Fact]
        public void Nuevo_guarda_el_archivo_y_anade_la_fila()
        {
            string[] c = AparatoViaTests.CrearCarpetas();
            string ruta = Path.Combine(c[0], "X.apv");
            Ayuda.Ejecutar(new[] { "-lib", c[0] }, form =>
            {
                Ayuda.Responder(dialogo =>
                {
                    Assert.Equal("Nuevo aparato de vía.", dialogo.Text);
                    Escribir(dialogo, "textDescripcion", "Nuevo desvío");
                    Escribir(dialogo, "textMatricula", "DS-9");
                    Escribir(dialogo, "textTangente", "0.125");
                    Escribir(dialogo, "textLongitudTotal", "30.5");
                    Escribir(dialogo, "textLongitudCentroTalon", "15");
                    // An empty width leaves column 9 blank and writes no "E " line to the file.
                    Escribir(dialogo, "textAncho", "");
                    // Principal sleepers 1 and 3 show as "1  1.5 | 3  2.5". Deviated sleeper 4,
                    // given no angle, shows as "4  4  0".
                    Traviesas(dialogo, "textPrincipalPK1", "1.5", "textPrincipalPK3", "2.5", "textDesvioPK2", "3", "textDesvioAngulo2", "0.1", "textDesvioPK4", "4");
                    Guardar(dialogo, ruta);
                });
                ((ToolStrip)Ayuda.Campo(form, "toolbarApaVia")).Items[0].PerformClick();
                // One row added to make three, so the new file is row 2, and it comes out
                // selected.
                Assert.Equal(3, Lista(form).Items.Count);
                ListViewItem fila = Lista(form).Items[2];
                Assert.True(fila.Selected);
                // Columns checked: 21 holds the principal sleepers, 22 the deviated ones with
                // angle, and 23 the registration.
                Assert.Equal(new[] { "X.apv", c[0], "Nuevo desvío", "0.125", "30.5", "15", "", "1  1.5 | 3  2.5", "2  3  0.1 | 4  4  0", "DS-9" },
                    new[] { 0, 1, 2, 3, 5, 7, 9, 21, 22, 23 }.Select(i => fila.SubItems[i].Text));
                Assert.Equal("Aparatos de vía: 3 disponibles", ((StatusStrip)Ayuda.Campo(form, "statusApaVia")).Items[2].Text);
                Assert.NotNull(((PictureBox)Ayuda.Campo(form, "imagenApaVia")).Image);

                // With no folder selected the dialog opens all the same.
                ((ListBox)Ayuda.Campo(form, "listaLib")).ClearSelected();
                string titulo = null;
                Ayuda.Responder(dialogo => { titulo = dialogo.Text; Ayuda.Pulsar(dialogo, "Cancel"); });
                ((ToolStrip)Ayuda.Campo(form, "toolbarApaVia")).Items[0].PerformClick();
                Assert.Equal("Nuevo aparato de vía.", titulo);
            });
            // The file is read only after Ejecutar has returned.
            string[] lineas = File.ReadAllLines(ruta);
            Assert.Equal("# Nuevo desvío #", lineas[1]);
            Assert.Contains("TG 0.125", lineas);
            // Deviated sleeper 2 is written as index, PK and angle.
            Assert.Contains("TTD 2 3 0.1", lineas);
            Assert.DoesNotContain(lineas, l => l.StartsWith("E ") || l.Trim() == "");
            Assert.Equal("FIN", lineas.Last());
        }

        [Fact]
        public void Editar_actualiza_la_fila_o_anade_otra_y_cancelar_no_cambia_nada()
        {
            string[] c = AparatoViaTests.CrearCarpetas();
            string ruta = Path.Combine(c[0], "desvio_d.apv");
            Ayuda.Ejecutar(new[] { "-lib", c[0] }, form =>
            {
                ListView lista = Lista(form);
                ToolStripItem editar = ((ToolStrip)Ayuda.Campo(form, "toolbarApaVia")).Items[1];
                // The row is found by file name, not position, and made the only selection, since
                // Edit acts on it.
                ListViewItem fila = lista.Items.Cast<ListViewItem>().First(f => f.Text == "desvio_d.apv");
                lista.SelectedItems.Clear();
                fila.Selected = true;
                Ayuda.Responder(dialogo =>
                {
                    Assert.Equal("44.5", ((TextBox)Ayuda.Campo(dialogo, "textDistanciaJCAOrigen")).Text);
                    Escribir(dialogo, "textLongitudTotal", "29");
                    // Emptying the origin angle blanks column 11 and drops the "GA" line.
                    Escribir(dialogo, "textAnguloOrigen", "");
                    Traviesas(dialogo, "textPrincipalPK5", "7");
                    Guardar(dialogo, ruta);
                });
                editar.PerformClick();
                // Saving to the same path updates the row in place, so the count stays 2.
                Assert.Equal(2, lista.Items.Count);
                // The edited row shows four decimals, while the row added for copia.apv shows "29"
                // as is.
                Assert.Equal("29.0000", fila.SubItems[5].Text);
                Assert.Equal("", fila.SubItems[11].Text);
                Assert.Equal("5  7", fila.SubItems[21].Text);
                string[] lineas = File.ReadAllLines(ruta);
                Assert.Contains("L 29", lineas);
                Assert.DoesNotContain(lineas, l => l.StartsWith("GA"));

                // Cancel adds no row: the count goes from 2 to 3 only through the save as
                // copia.apv below.
                Ayuda.Responder(dialogo => Ayuda.Pulsar(dialogo, "Cancel"));
                editar.PerformClick();
                // Saving under another name adds a row and leaves the edited one as it was.
                Ayuda.Responder(dialogo => Guardar(dialogo, Path.Combine(c[0], "copia.apv")));
                editar.PerformClick();
                Assert.Equal(3, lista.Items.Count);
                Assert.Equal("copia.apv", lista.Items[2].Text);
                Assert.Equal("29", lista.Items[2].SubItems[5].Text);
                Assert.Equal("29.0000", fila.SubItems[5].Text);
            });
        }

        [Fact]
        public void Cada_valor_escrito_por_el_dialogo_se_lee_igual()
        {
            DefAparatoVia a = new DefAparatoVia();
            string carpeta = Ayuda.Carpeta();
            a.descripcion = "Todo"; a.matricula = "TS-1"; a.tipo_linea_dibujo = 3;
            a.tangente = 0.1234567891; a.angulo = 0.2; a.longitud_total = 40.25; a.longitud_total_desviada = 41.5;
            a.longitud_centro_talon = 20.1; a.longitud_centro_talon_desviada = 21.3; a.ancho = 1.668;
            a.leido_longitud_total_desviada = a.leido_longitud_centro_talon_desviada = true;
            // Values with many digits check that writing and reading keep a double exactly, as
            // Equals compares them exactly.
            a.distancia_jca_origen = -3.2; a.angulo_origen = 19.93698999519533; a.radio_interior = 190;
            a.radio_inicio_clotoide = 500.5; a.parametro_clotoide_inicio = 120.25; a.longitud_clotoide_final = 40;
            a.parametro_clotoide_final = 130.5; a.radio_fin_clotoide_segunda = 900; a.radio_circulo_anterior = 800;
            a.distancia_jca_inicio_radio_anterior = 12.75;
            a.traviesas_talon_principal = new[] { new DefTraviesas { indice = 2, pk = 1.25 } };
            // Counts must match the arrays, since only the first numero_* sleepers are compared.
            a.numero_traviesas_talon_principal = 1;
            a.traviesas_talon_desvio = new[] { new DefTraviesas { indice = 1, pk = 3.5, angulo = 0.05 }, new DefTraviesas { indice = 10, pk = 9, angulo = -0.5 } };
            a.numero_traviesas_talon_desvio = 2;

            // The dialog gets a field-by-field copy so `a` stays the expected value. Arrays are
            // shared by reference. Const fields cannot be set and are skipped.
            DefAparatoVia copia = new DefAparatoVia();
            foreach (var campo in typeof(DefAparatoVia).GetFields())
                if (!campo.IsLiteral)
                    campo.SetValue(copia, campo.GetValue(a));
            using (DialogoAparatoVia dialogo = new DialogoAparatoVia { aparato = copia, nombre = "x" })
            {
                Ayuda.Responder(d => { Traviesas(d); Guardar(d, Path.Combine(carpeta, "todo.apv")); });
                Assert.Equal(DialogResult.OK, dialogo.ShowDialog());
            }
            // The read definition is taken back from argumentos[2] after the call.
            object[] argumentos = { carpeta, "todo.apv", new DefAparatoVia() };
            using (AparatoVia form = new AparatoVia())
                Ayuda.Llamar(form, "LeerArchivoDeAparatoDeVia", argumentos);
            DefAparatoVia leido = (DefAparatoVia)argumentos[2];
            foreach (var campo in typeof(DefAparatoVia).GetFields())
                if (campo.FieldType != typeof(DefTraviesas[]) && !campo.Name.StartsWith("linea_") && campo.Name != "archivo" && campo.Name != "carpeta")
                    Assert.True(Equals(campo.GetValue(a), campo.GetValue(leido)), campo.Name + ": " + campo.GetValue(leido));
            Assert.Equal(new[] { "2 1.25" }, leido.traviesas_talon_principal.Take(leido.numero_traviesas_talon_principal).Select(t => t.indice + " " + t.pk));
            Assert.Equal(new[] { "1 3.5 0.05", "10 9 -0.5" }, leido.traviesas_talon_desvio.Take(leido.numero_traviesas_talon_desvio).Select(t => t.indice + " " + t.pk + " " + t.angulo));
        }
    }
}
