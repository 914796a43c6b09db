using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AparatosVia;
using Xunit;

namespace Pruebas
{
    public class AparatoViaTests
    {
        /// <summary>
        /// Every file written by these tests starts with this line, so each sample's own text
        /// begins on the second line.
        /// </summary>
        const string Cabecera = "# Archivo de aparatos de via\n";

        /// <summary>
        /// Pairs of file name and contents. The first two go to the first folder and the rest to
        /// the second, so reordering them changes which folder each test expects a file in.
        /// </summary>
        static readonly string[][] Muestras =
        {
            new[] { "desvio_d.apv", "# Desvio derecho #\nTG 0.1111111\nL 28.50\nC 14.20\nAD 14.30\nGD 44.50\nGA 19.93698999519533\nGR 190.00\nM DS-190\nFIN\n" },
            new[] { "desvio_i.apv", "# Desvio izquierdo #\nRD -0.1\nL 25.00\nC 10.80\nGD -3.2 m\nGA 1.5 g\nGR 300.00\nGCL2 40.0\nM DH-300\nFIN\n" },
            new[] { "travesia_d.apv", "# Travesia derecha #\nTG 0.0833\nL 40.00\nLD 41.00\nC 20.00\nM TS-1\nFIN\n" },
            new[] { "travesia_i.apv", "# Travesia izquierda #\nTG -0.0833\nL 40.00\nC 20.00\nM TU-1\nFIN\n" },
            new[] { "cambiador.apv", "# Cambiador de mano #\nL 12.00\nE 1.668\nM CM-1668\nFIN\n" },
        };

        /// <summary>
        /// Returns the two folders and the arc file, in that order, and other test classes index
        /// into this array. The arc file names desvio_i.apv, which lies in the first folder.
        /// </summary>
        public static string[] CrearCarpetas()
        {
            string f1 = Ayuda.Carpeta(), f2 = Ayuda.Carpeta();
            for (int i = 0; i < Muestras.Length; i++)
                File.WriteAllText(Path.Combine(i < 2 ? f1 : f2, Muestras[i][0]), Cabecera + Muestras[i][1]);
            string arc = Path.Combine(f1, "arc.txt");
            File.WriteAllText(arc, "desvio_i.apv\n");
            return new[] { f1, f2, arc };
        }

        /// <summary>
        /// Returns null when no row has that text, and Seleccionar then fails with a
        /// NullReferenceException.
        /// </summary>
        static ListViewItem Fila(Form form, string archivo)
        {
            ListView lista = (ListView)Ayuda.Campo(form, "listaApaVia");
            foreach (ListViewItem fila in lista.Items)
                if (fila.Text == archivo)
                    return fila;
            return null;
        }

        static void Seleccionar(Form form, string archivo)
        {
            ListView lista = (ListView)Ayuda.Campo(form, "listaApaVia");
            // Clearing first leaves the named row as the only selection.
            lista.SelectedItems.Clear();
            Fila(form, archivo).Selected = true;
        }

        /// <summary>
        /// Counts pixels that differ from white. The image must be a Bitmap or the cast throws.
        /// Colors are compared through ToArgb because the named Color.White never equals an unnamed
        /// color of the same value.
        /// </summary>
        static int PuntosNoBlancos(Image imagen)
        {
            Bitmap mapa = (Bitmap)imagen;
            int n = 0;
            for (int x = 0; x < mapa.Width; x++)
                for (int y = 0; y < mapa.Height; y++)
                    if (mapa.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                        n++;
            return n;
        }

        [Fact]
        public void Carga_carpetas_de_lib_y_selecciona_el_aparato_de_arc()
        {
            string[] c = CrearCarpetas();
            Ayuda.Ejecutar(new[] { "-lib", c[0], c[1], "-arc", c[2] }, form =>
            {
                ListBox carpetas = (ListBox)Ayuda.Campo(form, "listaLib");
                ListView lista = (ListView)Ayuda.Campo(form, "listaApaVia");
                Assert.Equal(new object[] { c[0], c[1] }, new object[] { carpetas.Items[0], carpetas.Items[1] });
                // The last folder given after -lib ends up selected.
                Assert.Equal(1, carpetas.SelectedIndex);
                Assert.Equal(24, lista.Columns.Count);
                Assert.Equal(5, lista.Items.Count);
                Assert.Equal("desvio_i.apv", lista.SelectedItems[0].Text);
                Assert.Equal(c[0], lista.SelectedItems[0].SubItems[1].Text);
                // GD is read as "-3.2 m" and GA as "1.5 g", and the cells hold the numbers without
                // the units.
                Assert.Equal("-3.2", lista.SelectedItems[0].SubItems[10].Text);
                Assert.Equal("1.5", lista.SelectedItems[0].SubItems[11].Text);
                // GCL2 is read as "40.0" and shown as "40".
                Assert.Equal("40", lista.SelectedItems[0].SubItems[15].Text);
                Assert.Equal("DH-300", lista.SelectedItems[0].SubItems[23].Text);
                Assert.Equal("Aparatos de vía: 5 disponibles", ((StatusStrip)Ayuda.Campo(form, "statusApaVia")).Items[2].Text);
            });
        }

        [Fact]
        public void Dibuja_el_diagrama_de_cada_tipo_con_sus_valores()
        {
            string[] c = CrearCarpetas();
            Ayuda.Ejecutar(new[] { "-lib", c[0], c[1] }, form =>
            {
                PictureBox imagen = (PictureBox)Ayuda.Campo(form, "imagenApaVia");
                Label matricula = (Label)Ayuda.Campo(form, "labelMatricula");
                foreach (string[] muestra in Muestras)
                {
                    Seleccionar(form, muestra[0]);
                    Assert.NotNull(imagen.Image);
                    Assert.True(PuntosNoBlancos(imagen.Image) > 0, muestra[0]);
                    // The label shows the same text as column 23, which holds the M value.
                    Assert.Equal(Fila(form, muestra[0]).SubItems[23].Text, matricula.Text);
                }
                // The templates stay blank: each diagram is drawn on a copy.
                Assert.Equal(0, PuntosNoBlancos(((PictureBox)Ayuda.Campo(form, "esquemaDesvioD")).Image));
            });
        }

        [Fact]
        public void Una_matricula_no_reconocida_muestra_el_error_con_la_matricula()
        {
            string[] c = CrearCarpetas();
            File.WriteAllText(Path.Combine(c[1], "mala.apv"), Cabecera + "# Mala #\nTG 0.1\nL 25.00\nM XX-1\nFIN\n");
            Ayuda.Ejecutar(new[] { "-lib", c[0], c[1] }, form =>
            {
                string texto = null;
                // The responder is set up before the selection because the error box blocks until
                // it is closed.
                Ayuda.Responder(caja => { texto = Ayuda.TextoDeMensaje(caja); caja.Close(); });
                Seleccionar(form, "mala.apv");
                Assert.Contains("La matrícula XX-1 es incorrecta.", texto);
                // After the error no diagram is left in the picture box.
                Assert.Null(((PictureBox)Ayuda.Campo(form, "imagenApaVia")).Image);
            });
        }

        // Reads one file through the form's reader; any error box fails the test instead of
        // blocking it.
        static DefAparatoVia Leer(string contenido)
        {
            string carpeta = Ayuda.Carpeta();
            File.WriteAllText(Path.Combine(carpeta, "a.apv"), Cabecera + contenido);
            string error = null;
            Timer respuesta = Ayuda.Responder(caja => { error = Ayuda.TextoDeMensaje(caja); caja.Close(); });
            // The third argument is read back from this array after the call.
            object[] argumentos = { carpeta, "a.apv", new DefAparatoVia() };
            using (AparatoVia form = new AparatoVia())
                Ayuda.Llamar(form, "LeerArchivoDeAparatoDeVia", argumentos);
            // Disposed so the timer cannot answer a box opened by a later test.
            respuesta.Dispose();
            Assert.Null(error);
            return (DefAparatoVia)argumentos[2];
        }

        [Fact]
        public void Tangente_y_angulo_se_deducen_uno_del_otro()
        {
            DefAparatoVia solo_tg = Leer("# D #\nTG 0.1\nM DS-1\nFIN\n");
            // With TG only, the angle is atan(TG), so 0.1 gives about 0.09967.
            Assert.Equal(Math.Atan(0.1), solo_tg.angulo, 12);
            DefAparatoVia solo_rd = Leer("# D #\nRD 0.2\nM DS-1\nFIN\n");
            // With RD only, the tangent is tan(RD).
            Assert.Equal(Math.Tan(0.2), solo_rd.tangente, 12);
            DefAparatoVia ambos = Leer("# D #\nTG 0.3\nRD 0.25\nM DS-1\nFIN\n");
            // When both are read they are kept as written, even though tan(0.25) is about 0.2553
            // and not 0.3.
            Assert.Equal(0.3, ambos.tangente);
            Assert.Equal(0.25, ambos.angulo);
            // A gauge changer derives neither.
            DefAparatoVia cambiador = Leer("# C #\nL 12.00\nM CM-1\nFIN\n");
            Assert.Equal(DefAparatoVia.Sin_Valor, cambiador.tangente);
            Assert.Equal(DefAparatoVia.Sin_Valor, cambiador.angulo);
        }

        [Fact]
        public void Longitudes_desviadas_por_defecto()
        {
            DefAparatoVia travesia = Leer("# T #\nTG 0.1\nL 40.00\nC 20.00\nM TS-1\nFIN\n");
            // A crossing without LD or AD takes L and C for its diverging lengths. Its leido flag
            // stays false to mark the length as defaulted.
            Assert.Equal(40.0, travesia.longitud_total_desviada);
            Assert.Equal(20.0, travesia.longitud_centro_talon_desviada);
            Assert.False(travesia.leido_longitud_total_desviada);
            DefAparatoVia desvio = Leer("# D #\nTG 0.1\nL 40.00\nLD 42.00\nC 20.00\nAD 21.00\nM DS-1\nFIN\n");
            // Values read from LD and AD take precedence and set their leido flags.
            Assert.Equal(42.0, desvio.longitud_total_desviada);
            Assert.Equal(21.0, desvio.longitud_centro_talon_desviada);
            Assert.True(desvio.leido_longitud_total_desviada && desvio.leido_longitud_centro_talon_desviada);
            // Only a crossing takes the total length for the diverging branch.
            Assert.Equal(DefAparatoVia.Sin_Valor, Leer("# D #\nTG 0.1\nL 40.00\nM DS-1\nFIN\n").longitud_total_desviada);
        }

        [Fact]
        public void Lee_traviesas_comentarios_valores_G_y_se_detiene_en_FIN()
        {
            // This covers a comment line that is skipped, a trailing space after GR, a unit after
            // GCR1, two TTP lines, one TTD line with an angle, and an L after FIN that must be
            // ignored.
            DefAparatoVia a = Leer("# Descripción #\n# comentario\nTG 0.1\nGD 44.50\nGA 19.93698999519533\nGR 0.00 \nGCR1 500.5 m\n"
                + "TTP 3 12.5\nTTP 4 13.1\nTTD 2 8.40 0.05\nD 2\nM DS-1\nFIN\nL 99\n");
            Assert.Equal("Descripción", a.descripcion);
            Assert.Equal(44.5, a.distancia_jca_origen);
            Assert.Equal(19.93698999519533, a.angulo_origen);
            Assert.Equal(0.0, a.radio_interior);
            Assert.Equal(500.5, a.radio_inicio_clotoide);
            Assert.Equal(2, a.numero_traviesas_talon_principal);
            // This is the second TTP line, with index 4 at 13.1.
            Assert.Equal(4, a.traviesas_talon_principal[1].indice);
            Assert.Equal(13.1, a.traviesas_talon_principal[1].pk);
            Assert.Equal(1, a.numero_traviesas_talon_desvio);
            Assert.Equal(2, a.traviesas_talon_desvio[0].indice);
            Assert.Equal(8.4, a.traviesas_talon_desvio[0].pk);
            Assert.Equal(0.05, a.traviesas_talon_desvio[0].angulo);
            Assert.Equal(2, a.tipo_linea_dibujo);
            // The L 99 after FIN was never read.
            Assert.Equal(DefAparatoVia.Sin_Valor, a.longitud_total);
        }
    }
}
