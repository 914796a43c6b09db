#region Using directives

using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using AparatosVia.Properties;

#endregion

namespace AparatosVia
{
    /// <summary>
    /// Shows and edits one device (aparato) and saves it as an .apv file that
    /// LeerArchivoDeAparatoDeVia reads back into the same values.
    /// </summary>
    public class DialogoAparatoVia : System.Windows.Forms.Form
    {
        /// <summary>
        /// The caller sets aparato and nombre before showing the form, because Load reads both.
        /// guardado starts false and becomes true only on a successful save.
        /// </summary>
        public DefAparatoVia aparato;
        public string nombre;
        public bool guardado;

        private System.Windows.Forms.GroupBox groupGeneral;
        private System.Windows.Forms.GroupBox groupGeometria;
        private System.Windows.Forms.Label labelDescripcion;
        private System.Windows.Forms.TextBox textDescripcion;
        private System.Windows.Forms.Label labelMatricula;
        private System.Windows.Forms.TextBox textMatricula;
        private System.Windows.Forms.Label labelTipoLinea;
        private System.Windows.Forms.TextBox textTipoLinea;
        private System.Windows.Forms.Label labelTangente;
        private System.Windows.Forms.TextBox textTangente;
        private System.Windows.Forms.Label labelAngulo;
        private System.Windows.Forms.TextBox textAngulo;
        private System.Windows.Forms.Label labelLongitudTotal;
        private System.Windows.Forms.TextBox textLongitudTotal;
        private System.Windows.Forms.CheckBox checkLongitudTotalDesviada;
        private System.Windows.Forms.TextBox textLongitudTotalDesviada;
        private System.Windows.Forms.Label labelLongitudCentroTalon;
        private System.Windows.Forms.TextBox textLongitudCentroTalon;
        private System.Windows.Forms.CheckBox checkLongitudCentroTalonDesviada;
        private System.Windows.Forms.TextBox textLongitudCentroTalonDesviada;
        private System.Windows.Forms.Label labelAncho;
        private System.Windows.Forms.TextBox textAncho;
        private System.Windows.Forms.Label labelDistanciaJCAOrigen;
        private System.Windows.Forms.TextBox textDistanciaJCAOrigen;
        private System.Windows.Forms.Label labelAnguloOrigen;
        private System.Windows.Forms.TextBox textAnguloOrigen;
        private System.Windows.Forms.Label labelRadioInterior;
        private System.Windows.Forms.TextBox textRadioInterior;
        private System.Windows.Forms.Label labelRadioInicioClotoide;
        private System.Windows.Forms.TextBox textRadioInicioClotoide;
        private System.Windows.Forms.Label labelParametroClotoideInicio;
        private System.Windows.Forms.TextBox textParametroClotoideInicio;
        private System.Windows.Forms.Label labelLongitudClotoideFinal;
        private System.Windows.Forms.TextBox textLongitudClotoideFinal;
        private System.Windows.Forms.Label labelParametroClotoideFinal;
        private System.Windows.Forms.TextBox textParametroClotoideFinal;
        private System.Windows.Forms.Label labelRadioFinClotoideSegunda;
        private System.Windows.Forms.TextBox textRadioFinClotoideSegunda;
        private System.Windows.Forms.Label labelRadioCirculoAnterior;
        private System.Windows.Forms.TextBox textRadioCirculoAnterior;
        private System.Windows.Forms.Label labelDistanciaJCAInicioRadioAnterior;
        private System.Windows.Forms.TextBox textDistanciaJCAInicioRadioAnterior;
        private System.Windows.Forms.Button buttonTraviesas;
        private System.Windows.Forms.Button buttonGuardarYAceptar;
        private System.Windows.Forms.Button buttonCancelar;

        public DialogoAparatoVia()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Texts come from the resources; each box shows its value of aparato, empty where there
        /// is none.
        /// </summary>
        private void DialogoAparatoVia_Load(object sender, EventArgs e)
        {
            // The window title is the caller's nombre, not a resource text.
            this.Text = nombre;
            this.groupGeneral.Text = Resources.Dialogo_AparatoVia_Grupo_General;
            this.groupGeometria.Text = Resources.Dialogo_AparatoVia_Grupo_Geometria;
            this.labelDescripcion.Text = Resources.Texto_Descripcion;
            this.labelMatricula.Text = Resources.Texto_Matricula;
            this.labelTipoLinea.Text = Resources.Texto_Tipo_Linea_Dibujar;
            this.labelTangente.Text = Resources.Texto_Tangente;
            this.labelAngulo.Text = Resources.Texto_Angulo_Aparato;
            this.labelLongitudTotal.Text = Resources.Texto_Longitud_Total;
            this.checkLongitudTotalDesviada.Text = Resources.Dialogo_AparatoVia_Check_Longitud_Total_Desviada;
            this.labelLongitudCentroTalon.Text = Resources.Texto_Longitud_Centro_Talon;
            this.checkLongitudCentroTalonDesviada.Text = Resources.Dialogo_AparatoVia_Check_Longitud_Centro_Talon_Desviada;
            this.labelAncho.Text = Resources.Texto_Ancho;
            this.labelDistanciaJCAOrigen.Text = Resources.Texto_Distancia_JCA_Origen;
            this.labelAnguloOrigen.Text = Resources.Texto_Angulo_Origen;
            this.labelRadioInterior.Text = Resources.Texto_Radio_Interior;
            this.labelRadioInicioClotoide.Text = Resources.Texto_Radio_Inicio_Clotoide;
            this.labelParametroClotoideInicio.Text = Resources.Texto_Parametro_Clotoide_Inicial;
            this.labelLongitudClotoideFinal.Text = Resources.Texto_Longitud_Clotoide_Final;
            this.labelParametroClotoideFinal.Text = Resources.Texto_Parametro_Clotoide_Final;
            this.labelRadioFinClotoideSegunda.Text = Resources.Texto_Radio_Fin_Clotoide_Segunda;
            this.labelRadioCirculoAnterior.Text = Resources.Texto_Radio_Circulo_Anterior;
            this.labelDistanciaJCAInicioRadioAnterior.Text = Resources.Texto_Distancia_JCA_Inicio_Radio_Anterior;
            this.buttonGuardarYAceptar.Text = Resources.Dialogo_AparatoVia_Boton_GuardarYAceptar;
            this.buttonCancelar.Text = Resources.Dialogo_AparatoVia_Boton_Cancelar;
            this.buttonTraviesas.Text = Resources.Dialogo_AparatoVia_Boton_Traviesas_Tras_Talon;

            this.textDescripcion.Text = aparato.descripcion;
            this.textMatricula.Text = aparato.matricula;
            // A tipo_linea_dibujo of 0 means none. It is shown empty, read back as 0, and Escribir
            // then omits the D line.
            this.textTipoLinea.Text = (aparato.tipo_linea_dibujo == 0) ? "" : aparato.tipo_linea_dibujo.ToString();
            this.textTangente.Text = Mostrar(aparato.tangente);
            this.textAngulo.Text = Mostrar(aparato.angulo);
            this.textLongitudTotal.Text = Mostrar(aparato.longitud_total);
            this.textLongitudTotalDesviada.Text = Mostrar(aparato.longitud_total_desviada);
            this.textLongitudCentroTalon.Text = Mostrar(aparato.longitud_centro_talon);
            this.textLongitudCentroTalonDesviada.Text = Mostrar(aparato.longitud_centro_talon_desviada);
            this.textAncho.Text = Mostrar(aparato.ancho);
            this.textDistanciaJCAOrigen.Text = Mostrar(aparato.distancia_jca_origen);
            this.textAnguloOrigen.Text = Mostrar(aparato.angulo_origen);
            this.textRadioInterior.Text = Mostrar(aparato.radio_interior);
            this.textRadioInicioClotoide.Text = Mostrar(aparato.radio_inicio_clotoide);
            this.textParametroClotoideInicio.Text = Mostrar(aparato.parametro_clotoide_inicio);
            this.textLongitudClotoideFinal.Text = Mostrar(aparato.longitud_clotoide_final);
            this.textParametroClotoideFinal.Text = Mostrar(aparato.parametro_clotoide_final);
            this.textRadioFinClotoideSegunda.Text = Mostrar(aparato.radio_fin_clotoide_segunda);
            this.textRadioCirculoAnterior.Text = Mostrar(aparato.radio_circulo_anterior);
            this.textDistanciaJCAInicioRadioAnterior.Text = Mostrar(aparato.distancia_jca_inicio_radio_anterior);
            // The check is derived from whether a value is present, and it also sets whether the
            // text box is enabled. This matches the rule used when saving.
            this.checkLongitudTotalDesviada.Checked = (aparato.longitud_total_desviada != DefAparatoVia.Sin_Valor);
            this.textLongitudTotalDesviada.Enabled = this.checkLongitudTotalDesviada.Checked;
            this.checkLongitudCentroTalonDesviada.Checked = (aparato.longitud_centro_talon_desviada != DefAparatoVia.Sin_Valor);
            this.textLongitudCentroTalonDesviada.Enabled = this.checkLongitudCentroTalonDesviada.Checked;
        }

        /// <summary>
        /// Sin_Valor marks a field with no value and is shown as an empty box, so Leer turns an
        /// untouched empty box back into Sin_Valor. The "R" format keeps every digit, so a value
        /// that is shown and saved again without edits is unchanged.
        /// </summary>
        internal static string Mostrar(double valor)
        {
            if (valor == DefAparatoVia.Sin_Valor)
                return "";
            return Program.ReemplazarSiSeparadorDecimalComa(valor.ToString("R", CultureInfo.InvariantCulture), true);
        }

        private static double Leer(TextBox caja)
        {
            // Trim makes a box holding only spaces count as empty, not as a parse error.
            if (caja.Text.Trim() == "")
                return DefAparatoVia.Sin_Valor;
            // Unlike Mostrar, this parses with the current culture and no explicit culture. Text
            // that is not a number throws here, and the throw leaves the click handler before
            // Escribir, so no file is written and guardado stays false.
            return double.Parse(Program.ReemplazarSiSeparadorDecimalComa(caja.Text.Trim(), true));
        }

        private void checkLongitudTotalDesviada_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the box does not clear it, and the save reads the check box rather than
            // the box's state.
            this.textLongitudTotalDesviada.Enabled = this.checkLongitudTotalDesviada.Checked;
        }

        private void checkLongitudCentroTalonDesviada_CheckedChanged(object sender, EventArgs e)
        {
            this.textLongitudCentroTalonDesviada.Enabled = this.checkLongitudCentroTalonDesviada.Checked;
        }

        private void buttonTraviesas_Click(object sender, EventArgs e)
        {
            DialogoTraviesasTrasTalon dialogo = new DialogoTraviesasTrasTalon();
            dialogo.aparato = aparato;
            // A form shown with ShowDialog is not disposed when it closes, hence the explicit
            // Dispose.
            dialogo.ShowDialog();
            dialogo.Dispose();
        }

        /// <summary>
        /// Asks for the file, copies the boxes into aparato, writes the file and closes with OK.
        /// </summary>
        private void buttonGuardarYAceptar_Click(object sender, EventArgs e)
        {
            SaveFileDialog guardar = new SaveFileDialog();
            // The "|" join gives a valid filter only if each resource is itself a
            // description|pattern pair.
            guardar.Filter = Resources.Dialogo_AparatoVia_Tipo_Archivo_Aparatos_De_Via + "|" + Resources.Dialogo_AparatoVia_Tipo_Archivo_Todos_Los_Archivos;
            guardar.InitialDirectory = aparato.carpeta;
            guardar.FileName = aparato.archivo;

            if (guardar.ShowDialog() == DialogResult.OK)
            {
                aparato.descripcion = this.textDescripcion.Text.Trim();
                aparato.matricula = this.textMatricula.Text.Trim();
                // An empty box stores 0, and any other text must be an integer or int.Parse
                // throws.
                aparato.tipo_linea_dibujo = (this.textTipoLinea.Text.Trim() == "") ? 0 : int.Parse(this.textTipoLinea.Text.Trim());
                aparato.tangente = Leer(this.textTangente);
                aparato.angulo = Leer(this.textAngulo);
                aparato.longitud_total = Leer(this.textLongitudTotal);
                // An unchecked box forces Sin_Valor whatever text it holds, and the leido flag on
                // the next line follows from the stored value. This keeps the pair consistent with
                // the checked state that Load derives in the opposite direction.
                aparato.longitud_total_desviada = this.checkLongitudTotalDesviada.Checked ? Leer(this.textLongitudTotalDesviada) : DefAparatoVia.Sin_Valor;
                aparato.leido_longitud_total_desviada = (aparato.longitud_total_desviada != DefAparatoVia.Sin_Valor);
                aparato.longitud_centro_talon = Leer(this.textLongitudCentroTalon);
                aparato.longitud_centro_talon_desviada = this.checkLongitudCentroTalonDesviada.Checked ? Leer(this.textLongitudCentroTalonDesviada) : DefAparatoVia.Sin_Valor;
                aparato.leido_longitud_centro_talon_desviada = (aparato.longitud_centro_talon_desviada != DefAparatoVia.Sin_Valor);
                aparato.ancho = Leer(this.textAncho);
                aparato.distancia_jca_origen = Leer(this.textDistanciaJCAOrigen);
                aparato.angulo_origen = Leer(this.textAnguloOrigen);
                aparato.radio_interior = Leer(this.textRadioInterior);
                aparato.radio_inicio_clotoide = Leer(this.textRadioInicioClotoide);
                aparato.parametro_clotoide_inicio = Leer(this.textParametroClotoideInicio);
                aparato.longitud_clotoide_final = Leer(this.textLongitudClotoideFinal);
                aparato.parametro_clotoide_final = Leer(this.textParametroClotoideFinal);
                aparato.radio_fin_clotoide_segunda = Leer(this.textRadioFinClotoideSegunda);
                aparato.radio_circulo_anterior = Leer(this.textRadioCirculoAnterior);
                aparato.distancia_jca_inicio_radio_anterior = Leer(this.textDistanciaJCAInicioRadioAnterior);

                // carpeta and archivo are updated before writing, so the next save offers the file
                // chosen this time.
                aparato.carpeta = Path.GetDirectoryName(guardar.FileName);
                aparato.archivo = Path.GetFileName(guardar.FileName);
                Escribir(guardar.FileName);

                // This is reached only after Escribir returns, so guardado true means the file was
                // written.
                guardado = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

            // This is reached in both paths, after Close on OK and directly after a cancelled file
            // dialog.
            guardar.Dispose();
        }

        /// <summary>
        /// One tag per given value, '.' as the decimal point, comment lines starting with '#',
        /// and FIN last.
        /// </summary>
        private void Escribir(string archivo)
        {
            // This constructor creates the file or overwrites an existing one.
            using (StreamWriter sw = new StreamWriter(archivo))
            {
                sw.WriteLine("# " + Resources.Texto_Archivo);
                // The description is placed between '#' marks so that the whole line is a comment.
                sw.WriteLine("# " + aparato.descripcion + " #");
                sw.WriteLine("# " + Resources.Texto_Archivo_Aparato_Trazado_Geometrico);
                EscribirValor(sw, "TG", aparato.tangente);
                EscribirValor(sw, "RD", aparato.angulo);
                EscribirValor(sw, "L", aparato.longitud_total);
                EscribirValor(sw, "LD", aparato.longitud_total_desviada);
                EscribirValor(sw, "C", aparato.longitud_centro_talon);
                EscribirValor(sw, "AD", aparato.longitud_centro_talon_desviada);
                EscribirValor(sw, "E", aparato.ancho);
                EscribirValor(sw, "GD", aparato.distancia_jca_origen);
                EscribirValor(sw, "GA", aparato.angulo_origen);
                EscribirValor(sw, "GR", aparato.radio_interior);
                EscribirValor(sw, "GCL2", aparato.longitud_clotoide_final);
                EscribirValor(sw, "GCR1", aparato.radio_inicio_clotoide);
                EscribirValor(sw, "GCA1", aparato.parametro_clotoide_inicio);
                EscribirValor(sw, "GCA2", aparato.parametro_clotoide_final);
                EscribirValor(sw, "GR1", aparato.radio_circulo_anterior);
                EscribirValor(sw, "GCR2", aparato.radio_fin_clotoide_segunda);
                EscribirValor(sw, "GDR1", aparato.distancia_jca_inicio_radio_anterior);

                // The loops run to the stored counts, not to the array lengths, so each count must
                // not exceed its array's length.
                for (int i = 0; i < aparato.numero_traviesas_talon_principal; i++)
                    sw.WriteLine("TTP " + aparato.traviesas_talon_principal[i].indice + " " + aparato.traviesas_talon_principal[i].pk.ToString("R", CultureInfo.InvariantCulture));

                for (int i = 0; i < aparato.numero_traviesas_talon_desvio; i++)
                    sw.WriteLine("TTD " + aparato.traviesas_talon_desvio[i].indice + " " + aparato.traviesas_talon_desvio[i].pk.ToString("R", CultureInfo.InvariantCulture) + " " + aparato.traviesas_talon_desvio[i].angulo.ToString("R", CultureInfo.InvariantCulture));

                sw.WriteLine("# " + Resources.Texto_Archivo_Tipo_Linea_Dibujar);
                if (aparato.tipo_linea_dibujo != 0)
                    sw.WriteLine("D " + aparato.tipo_linea_dibujo);
                // The M line is written even when matricula is empty, and FIN is always the last
                // line.
                sw.WriteLine("M " + aparato.matricula);
                sw.WriteLine("# " + Resources.Texto_Archivo_Aparato_Fin);
                sw.WriteLine("FIN");
            }
        }

        private static void EscribirValor(StreamWriter sw, string etiqueta, double valor)
        {
            // Absent values get no line at all, so the file holds only the tags that were given.
            // For example, tangente 0.0625 is written as "TG 0.0625", always with '.' as the
            // decimal point.
            if (valor != DefAparatoVia.Sin_Valor)
                sw.WriteLine(etiqueta + " " + valor.ToString("R", CultureInfo.InvariantCulture));
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components that need disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.groupGeneral = new System.Windows.Forms.GroupBox();
            this.groupGeometria = new System.Windows.Forms.GroupBox();
            this.labelDescripcion = new System.Windows.Forms.Label();
            this.textDescripcion = new System.Windows.Forms.TextBox();
            this.labelMatricula = new System.Windows.Forms.Label();
            this.textMatricula = new System.Windows.Forms.TextBox();
            this.labelTipoLinea = new System.Windows.Forms.Label();
            this.textTipoLinea = new System.Windows.Forms.TextBox();
            this.labelTangente = new System.Windows.Forms.Label();
            this.textTangente = new System.Windows.Forms.TextBox();
            this.labelAngulo = new System.Windows.Forms.Label();
            this.textAngulo = new System.Windows.Forms.TextBox();
            this.labelLongitudTotal = new System.Windows.Forms.Label();
            this.textLongitudTotal = new System.Windows.Forms.TextBox();
            this.checkLongitudTotalDesviada = new System.Windows.Forms.CheckBox();
            this.textLongitudTotalDesviada = new System.Windows.Forms.TextBox();
            this.labelLongitudCentroTalon = new System.Windows.Forms.Label();
            this.textLongitudCentroTalon = new System.Windows.Forms.TextBox();
            this.checkLongitudCentroTalonDesviada = new System.Windows.Forms.CheckBox();
            this.textLongitudCentroTalonDesviada = new System.Windows.Forms.TextBox();
            this.labelAncho = new System.Windows.Forms.Label();
            this.textAncho = new System.Windows.Forms.TextBox();
            this.labelDistanciaJCAOrigen = new System.Windows.Forms.Label();
            this.textDistanciaJCAOrigen = new System.Windows.Forms.TextBox();
            this.labelAnguloOrigen = new System.Windows.Forms.Label();
            this.textAnguloOrigen = new System.Windows.Forms.TextBox();
            this.labelRadioInterior = new System.Windows.Forms.Label();
            this.textRadioInterior = new System.Windows.Forms.TextBox();
            this.labelRadioInicioClotoide = new System.Windows.Forms.Label();
            this.textRadioInicioClotoide = new System.Windows.Forms.TextBox();
            this.labelParametroClotoideInicio = new System.Windows.Forms.Label();
            this.textParametroClotoideInicio = new System.Windows.Forms.TextBox();
            this.labelLongitudClotoideFinal = new System.Windows.Forms.Label();
            this.textLongitudClotoideFinal = new System.Windows.Forms.TextBox();
            this.labelParametroClotoideFinal = new System.Windows.Forms.Label();
            this.textParametroClotoideFinal = new System.Windows.Forms.TextBox();
            this.labelRadioFinClotoideSegunda = new System.Windows.Forms.Label();
            this.textRadioFinClotoideSegunda = new System.Windows.Forms.TextBox();
            this.labelRadioCirculoAnterior = new System.Windows.Forms.Label();
            this.textRadioCirculoAnterior = new System.Windows.Forms.TextBox();
            this.labelDistanciaJCAInicioRadioAnterior = new System.Windows.Forms.Label();
            this.textDistanciaJCAInicioRadioAnterior = new System.Windows.Forms.TextBox();
            this.buttonTraviesas = new System.Windows.Forms.Button();
            this.buttonGuardarYAceptar = new System.Windows.Forms.Button();
            this.buttonCancelar = new System.Windows.Forms.Button();
            this.groupGeneral.SuspendLayout();
            this.groupGeometria.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupGeneral
            // 
            this.groupGeneral.Controls.Add(this.textTipoLinea);
            this.groupGeneral.Controls.Add(this.labelTipoLinea);
            this.groupGeneral.Controls.Add(this.textMatricula);
            this.groupGeneral.Controls.Add(this.labelMatricula);
            this.groupGeneral.Controls.Add(this.textDescripcion);
            this.groupGeneral.Controls.Add(this.labelDescripcion);
            this.groupGeneral.Location = new System.Drawing.Point(12, 12);
            this.groupGeneral.Name = "groupGeneral";
            this.groupGeneral.Size = new System.Drawing.Size(646, 102);
            this.groupGeneral.TabIndex = 0;
            this.groupGeneral.TabStop = false;
            // 
            // groupGeometria
            // 
            this.groupGeometria.Controls.Add(this.textDistanciaJCAInicioRadioAnterior);
            this.groupGeometria.Controls.Add(this.labelDistanciaJCAInicioRadioAnterior);
            this.groupGeometria.Controls.Add(this.textRadioCirculoAnterior);
            this.groupGeometria.Controls.Add(this.labelRadioCirculoAnterior);
            this.groupGeometria.Controls.Add(this.textRadioFinClotoideSegunda);
            this.groupGeometria.Controls.Add(this.labelRadioFinClotoideSegunda);
            this.groupGeometria.Controls.Add(this.textParametroClotoideFinal);
            this.groupGeometria.Controls.Add(this.labelParametroClotoideFinal);
            this.groupGeometria.Controls.Add(this.textLongitudClotoideFinal);
            this.groupGeometria.Controls.Add(this.labelLongitudClotoideFinal);
            this.groupGeometria.Controls.Add(this.textParametroClotoideInicio);
            this.groupGeometria.Controls.Add(this.labelParametroClotoideInicio);
            this.groupGeometria.Controls.Add(this.textRadioInicioClotoide);
            this.groupGeometria.Controls.Add(this.labelRadioInicioClotoide);
            this.groupGeometria.Controls.Add(this.textRadioInterior);
            this.groupGeometria.Controls.Add(this.labelRadioInterior);
            this.groupGeometria.Controls.Add(this.textAnguloOrigen);
            this.groupGeometria.Controls.Add(this.labelAnguloOrigen);
            this.groupGeometria.Controls.Add(this.textDistanciaJCAOrigen);
            this.groupGeometria.Controls.Add(this.labelDistanciaJCAOrigen);
            this.groupGeometria.Controls.Add(this.textAncho);
            this.groupGeometria.Controls.Add(this.labelAncho);
            this.groupGeometria.Controls.Add(this.textLongitudCentroTalonDesviada);
            this.groupGeometria.Controls.Add(this.checkLongitudCentroTalonDesviada);
            this.groupGeometria.Controls.Add(this.textLongitudCentroTalon);
            this.groupGeometria.Controls.Add(this.labelLongitudCentroTalon);
            this.groupGeometria.Controls.Add(this.textLongitudTotalDesviada);
            this.groupGeometria.Controls.Add(this.checkLongitudTotalDesviada);
            this.groupGeometria.Controls.Add(this.textLongitudTotal);
            this.groupGeometria.Controls.Add(this.labelLongitudTotal);
            this.groupGeometria.Controls.Add(this.textAngulo);
            this.groupGeometria.Controls.Add(this.labelAngulo);
            this.groupGeometria.Controls.Add(this.textTangente);
            this.groupGeometria.Controls.Add(this.labelTangente);
            this.groupGeometria.Location = new System.Drawing.Point(12, 120);
            this.groupGeometria.Name = "groupGeometria";
            this.groupGeometria.Size = new System.Drawing.Size(646, 466);
            this.groupGeometria.TabIndex = 1;
            this.groupGeometria.TabStop = false;
            // 
            // labelDescripcion
            // 
            this.labelDescripcion.AutoSize = true;
            this.labelDescripcion.Location = new System.Drawing.Point(10, 23);
            this.labelDescripcion.Name = "labelDescripcion";
            this.labelDescripcion.Size = new System.Drawing.Size(330, 13);
            this.labelDescripcion.TabIndex = 0;
            // 
            // textDescripcion
            // 
            this.textDescripcion.Location = new System.Drawing.Point(345, 20);
            this.textDescripcion.Name = "textDescripcion";
            this.textDescripcion.Size = new System.Drawing.Size(300, 20);
            this.textDescripcion.TabIndex = 1;
            // 
            // labelMatricula
            // 
            this.labelMatricula.AutoSize = true;
            this.labelMatricula.Location = new System.Drawing.Point(10, 49);
            this.labelMatricula.Name = "labelMatricula";
            this.labelMatricula.Size = new System.Drawing.Size(330, 13);
            this.labelMatricula.TabIndex = 2;
            // 
            // textMatricula
            // 
            this.textMatricula.Location = new System.Drawing.Point(345, 46);
            this.textMatricula.Name = "textMatricula";
            this.textMatricula.Size = new System.Drawing.Size(150, 20);
            this.textMatricula.TabIndex = 3;
            // 
            // labelTipoLinea
            // 
            this.labelTipoLinea.AutoSize = true;
            this.labelTipoLinea.Location = new System.Drawing.Point(10, 75);
            this.labelTipoLinea.Name = "labelTipoLinea";
            this.labelTipoLinea.Size = new System.Drawing.Size(330, 13);
            this.labelTipoLinea.TabIndex = 4;
            // 
            // textTipoLinea
            // 
            this.textTipoLinea.Location = new System.Drawing.Point(345, 72);
            this.textTipoLinea.Name = "textTipoLinea";
            this.textTipoLinea.Size = new System.Drawing.Size(150, 20);
            this.textTipoLinea.TabIndex = 5;
            // 
            // labelTangente
            // 
            this.labelTangente.AutoSize = true;
            this.labelTangente.Location = new System.Drawing.Point(10, 23);
            this.labelTangente.Name = "labelTangente";
            this.labelTangente.Size = new System.Drawing.Size(330, 13);
            this.labelTangente.TabIndex = 6;
            // 
            // textTangente
            // 
            this.textTangente.Location = new System.Drawing.Point(345, 20);
            this.textTangente.Name = "textTangente";
            this.textTangente.Size = new System.Drawing.Size(150, 20);
            this.textTangente.TabIndex = 7;
            // 
            // labelAngulo
            // 
            this.labelAngulo.AutoSize = true;
            this.labelAngulo.Location = new System.Drawing.Point(10, 49);
            this.labelAngulo.Name = "labelAngulo";
            this.labelAngulo.Size = new System.Drawing.Size(330, 13);
            this.labelAngulo.TabIndex = 8;
            // 
            // textAngulo
            // 
            this.textAngulo.Location = new System.Drawing.Point(345, 46);
            this.textAngulo.Name = "textAngulo";
            this.textAngulo.Size = new System.Drawing.Size(150, 20);
            this.textAngulo.TabIndex = 9;
            // 
            // labelLongitudTotal
            // 
            this.labelLongitudTotal.AutoSize = true;
            this.labelLongitudTotal.Location = new System.Drawing.Point(10, 75);
            this.labelLongitudTotal.Name = "labelLongitudTotal";
            this.labelLongitudTotal.Size = new System.Drawing.Size(330, 13);
            this.labelLongitudTotal.TabIndex = 10;
            // 
            // textLongitudTotal
            // 
            this.textLongitudTotal.Location = new System.Drawing.Point(345, 72);
            this.textLongitudTotal.Name = "textLongitudTotal";
            this.textLongitudTotal.Size = new System.Drawing.Size(150, 20);
            this.textLongitudTotal.TabIndex = 11;
            // 
            // checkLongitudTotalDesviada
            // 
            this.checkLongitudTotalDesviada.AutoSize = true;
            this.checkLongitudTotalDesviada.UseVisualStyleBackColor = true;
            this.checkLongitudTotalDesviada.CheckedChanged += new System.EventHandler(this.checkLongitudTotalDesviada_CheckedChanged);
            this.checkLongitudTotalDesviada.Location = new System.Drawing.Point(10, 100);
            this.checkLongitudTotalDesviada.Name = "checkLongitudTotalDesviada";
            this.checkLongitudTotalDesviada.Size = new System.Drawing.Size(330, 17);
            this.checkLongitudTotalDesviada.TabIndex = 12;
            // 
            // textLongitudTotalDesviada
            // 
            this.textLongitudTotalDesviada.Location = new System.Drawing.Point(345, 98);
            this.textLongitudTotalDesviada.Name = "textLongitudTotalDesviada";
            this.textLongitudTotalDesviada.Size = new System.Drawing.Size(150, 20);
            this.textLongitudTotalDesviada.TabIndex = 13;
            // 
            // labelLongitudCentroTalon
            // 
            this.labelLongitudCentroTalon.AutoSize = true;
            this.labelLongitudCentroTalon.Location = new System.Drawing.Point(10, 127);
            this.labelLongitudCentroTalon.Name = "labelLongitudCentroTalon";
            this.labelLongitudCentroTalon.Size = new System.Drawing.Size(330, 13);
            this.labelLongitudCentroTalon.TabIndex = 14;
            // 
            // textLongitudCentroTalon
            // 
            this.textLongitudCentroTalon.Location = new System.Drawing.Point(345, 124);
            this.textLongitudCentroTalon.Name = "textLongitudCentroTalon";
            this.textLongitudCentroTalon.Size = new System.Drawing.Size(150, 20);
            this.textLongitudCentroTalon.TabIndex = 15;
            // 
            // checkLongitudCentroTalonDesviada
            // 
            this.checkLongitudCentroTalonDesviada.AutoSize = true;
            this.checkLongitudCentroTalonDesviada.UseVisualStyleBackColor = true;
            this.checkLongitudCentroTalonDesviada.CheckedChanged += new System.EventHandler(this.checkLongitudCentroTalonDesviada_CheckedChanged);
            this.checkLongitudCentroTalonDesviada.Location = new System.Drawing.Point(10, 152);
            this.checkLongitudCentroTalonDesviada.Name = "checkLongitudCentroTalonDesviada";
            this.checkLongitudCentroTalonDesviada.Size = new System.Drawing.Size(330, 17);
            this.checkLongitudCentroTalonDesviada.TabIndex = 16;
            // 
            // textLongitudCentroTalonDesviada
            // 
            this.textLongitudCentroTalonDesviada.Location = new System.Drawing.Point(345, 150);
            this.textLongitudCentroTalonDesviada.Name = "textLongitudCentroTalonDesviada";
            this.textLongitudCentroTalonDesviada.Size = new System.Drawing.Size(150, 20);
            this.textLongitudCentroTalonDesviada.TabIndex = 17;
            // 
            // labelAncho
            // 
            this.labelAncho.AutoSize = true;
            this.labelAncho.Location = new System.Drawing.Point(10, 179);
            this.labelAncho.Name = "labelAncho";
            this.labelAncho.Size = new System.Drawing.Size(330, 13);
            this.labelAncho.TabIndex = 18;
            // 
            // textAncho
            // 
            this.textAncho.Location = new System.Drawing.Point(345, 176);
            this.textAncho.Name = "textAncho";
            this.textAncho.Size = new System.Drawing.Size(150, 20);
            this.textAncho.TabIndex = 19;
            // 
            // labelDistanciaJCAOrigen
            // 
            this.labelDistanciaJCAOrigen.AutoSize = true;
            this.labelDistanciaJCAOrigen.Location = new System.Drawing.Point(10, 205);
            this.labelDistanciaJCAOrigen.Name = "labelDistanciaJCAOrigen";
            this.labelDistanciaJCAOrigen.Size = new System.Drawing.Size(330, 13);
            this.labelDistanciaJCAOrigen.TabIndex = 20;
            // 
            // textDistanciaJCAOrigen
            // 
            this.textDistanciaJCAOrigen.Location = new System.Drawing.Point(345, 202);
            this.textDistanciaJCAOrigen.Name = "textDistanciaJCAOrigen";
            this.textDistanciaJCAOrigen.Size = new System.Drawing.Size(150, 20);
            this.textDistanciaJCAOrigen.TabIndex = 21;
            // 
            // labelAnguloOrigen
            // 
            this.labelAnguloOrigen.AutoSize = true;
            this.labelAnguloOrigen.Location = new System.Drawing.Point(10, 231);
            this.labelAnguloOrigen.Name = "labelAnguloOrigen";
            this.labelAnguloOrigen.Size = new System.Drawing.Size(330, 13);
            this.labelAnguloOrigen.TabIndex = 22;
            // 
            // textAnguloOrigen
            // 
            this.textAnguloOrigen.Location = new System.Drawing.Point(345, 228);
            this.textAnguloOrigen.Name = "textAnguloOrigen";
            this.textAnguloOrigen.Size = new System.Drawing.Size(150, 20);
            this.textAnguloOrigen.TabIndex = 23;
            // 
            // labelRadioInterior
            // 
            this.labelRadioInterior.AutoSize = true;
            this.labelRadioInterior.Location = new System.Drawing.Point(10, 257);
            this.labelRadioInterior.Name = "labelRadioInterior";
            this.labelRadioInterior.Size = new System.Drawing.Size(330, 13);
            this.labelRadioInterior.TabIndex = 24;
            // 
            // textRadioInterior
            // 
            this.textRadioInterior.Location = new System.Drawing.Point(345, 254);
            this.textRadioInterior.Name = "textRadioInterior";
            this.textRadioInterior.Size = new System.Drawing.Size(150, 20);
            this.textRadioInterior.TabIndex = 25;
            // 
            // labelRadioInicioClotoide
            // 
            this.labelRadioInicioClotoide.AutoSize = true;
            this.labelRadioInicioClotoide.Location = new System.Drawing.Point(10, 283);
            this.labelRadioInicioClotoide.Name = "labelRadioInicioClotoide";
            this.labelRadioInicioClotoide.Size = new System.Drawing.Size(330, 13);
            this.labelRadioInicioClotoide.TabIndex = 26;
            // 
            // textRadioInicioClotoide
            // 
            this.textRadioInicioClotoide.Location = new System.Drawing.Point(345, 280);
            this.textRadioInicioClotoide.Name = "textRadioInicioClotoide";
            this.textRadioInicioClotoide.Size = new System.Drawing.Size(150, 20);
            this.textRadioInicioClotoide.TabIndex = 27;
            // 
            // labelParametroClotoideInicio
            // 
            this.labelParametroClotoideInicio.AutoSize = true;
            this.labelParametroClotoideInicio.Location = new System.Drawing.Point(10, 309);
            this.labelParametroClotoideInicio.Name = "labelParametroClotoideInicio";
            this.labelParametroClotoideInicio.Size = new System.Drawing.Size(330, 13);
            this.labelParametroClotoideInicio.TabIndex = 28;
            // 
            // textParametroClotoideInicio
            // 
            this.textParametroClotoideInicio.Location = new System.Drawing.Point(345, 306);
            this.textParametroClotoideInicio.Name = "textParametroClotoideInicio";
            this.textParametroClotoideInicio.Size = new System.Drawing.Size(150, 20);
            this.textParametroClotoideInicio.TabIndex = 29;
            // 
            // labelLongitudClotoideFinal
            // 
            this.labelLongitudClotoideFinal.AutoSize = true;
            this.labelLongitudClotoideFinal.Location = new System.Drawing.Point(10, 335);
            this.labelLongitudClotoideFinal.Name = "labelLongitudClotoideFinal";
            this.labelLongitudClotoideFinal.Size = new System.Drawing.Size(330, 13);
            this.labelLongitudClotoideFinal.TabIndex = 30;
            // 
            // textLongitudClotoideFinal
            // 
            this.textLongitudClotoideFinal.Location = new System.Drawing.Point(345, 332);
            this.textLongitudClotoideFinal.Name = "textLongitudClotoideFinal";
            this.textLongitudClotoideFinal.Size = new System.Drawing.Size(150, 20);
            this.textLongitudClotoideFinal.TabIndex = 31;
            // 
            // labelParametroClotoideFinal
            // 
            this.labelParametroClotoideFinal.AutoSize = true;
            this.labelParametroClotoideFinal.Location = new System.Drawing.Point(10, 361);
            this.labelParametroClotoideFinal.Name = "labelParametroClotoideFinal";
            this.labelParametroClotoideFinal.Size = new System.Drawing.Size(330, 13);
            this.labelParametroClotoideFinal.TabIndex = 32;
            // 
            // textParametroClotoideFinal
            // 
            this.textParametroClotoideFinal.Location = new System.Drawing.Point(345, 358);
            this.textParametroClotoideFinal.Name = "textParametroClotoideFinal";
            this.textParametroClotoideFinal.Size = new System.Drawing.Size(150, 20);
            this.textParametroClotoideFinal.TabIndex = 33;
            // 
            // labelRadioFinClotoideSegunda
            // 
            this.labelRadioFinClotoideSegunda.AutoSize = true;
            this.labelRadioFinClotoideSegunda.Location = new System.Drawing.Point(10, 387);
            this.labelRadioFinClotoideSegunda.Name = "labelRadioFinClotoideSegunda";
            this.labelRadioFinClotoideSegunda.Size = new System.Drawing.Size(330, 13);
            this.labelRadioFinClotoideSegunda.TabIndex = 34;
            // 
            // textRadioFinClotoideSegunda
            // 
            this.textRadioFinClotoideSegunda.Location = new System.Drawing.Point(345, 384);
            this.textRadioFinClotoideSegunda.Name = "textRadioFinClotoideSegunda";
            this.textRadioFinClotoideSegunda.Size = new System.Drawing.Size(150, 20);
            this.textRadioFinClotoideSegunda.TabIndex = 35;
            // 
            // labelRadioCirculoAnterior
            // 
            this.labelRadioCirculoAnterior.AutoSize = true;
            this.labelRadioCirculoAnterior.Location = new System.Drawing.Point(10, 413);
            this.labelRadioCirculoAnterior.Name = "labelRadioCirculoAnterior";
            this.labelRadioCirculoAnterior.Size = new System.Drawing.Size(330, 13);
            this.labelRadioCirculoAnterior.TabIndex = 36;
            // 
            // textRadioCirculoAnterior
            // 
            this.textRadioCirculoAnterior.Location = new System.Drawing.Point(345, 410);
            this.textRadioCirculoAnterior.Name = "textRadioCirculoAnterior";
            this.textRadioCirculoAnterior.Size = new System.Drawing.Size(150, 20);
            this.textRadioCirculoAnterior.TabIndex = 37;
            // 
            // labelDistanciaJCAInicioRadioAnterior
            // 
            this.labelDistanciaJCAInicioRadioAnterior.AutoSize = true;
            this.labelDistanciaJCAInicioRadioAnterior.Location = new System.Drawing.Point(10, 439);
            this.labelDistanciaJCAInicioRadioAnterior.Name = "labelDistanciaJCAInicioRadioAnterior";
            this.labelDistanciaJCAInicioRadioAnterior.Size = new System.Drawing.Size(330, 13);
            this.labelDistanciaJCAInicioRadioAnterior.TabIndex = 38;
            // 
            // textDistanciaJCAInicioRadioAnterior
            // 
            this.textDistanciaJCAInicioRadioAnterior.Location = new System.Drawing.Point(345, 436);
            this.textDistanciaJCAInicioRadioAnterior.Name = "textDistanciaJCAInicioRadioAnterior";
            this.textDistanciaJCAInicioRadioAnterior.Size = new System.Drawing.Size(150, 20);
            this.textDistanciaJCAInicioRadioAnterior.TabIndex = 39;
            // 
            // buttonTraviesas
            // 
            this.buttonTraviesas.UseVisualStyleBackColor = true;
            this.buttonTraviesas.Click += new System.EventHandler(this.buttonTraviesas_Click);
            this.buttonTraviesas.Location = new System.Drawing.Point(12, 596);
            this.buttonTraviesas.Name = "buttonTraviesas";
            this.buttonTraviesas.Size = new System.Drawing.Size(170, 23);
            this.buttonTraviesas.TabIndex = 2;
            // 
            // buttonGuardarYAceptar
            // 
            this.buttonGuardarYAceptar.UseVisualStyleBackColor = true;
            this.buttonGuardarYAceptar.Click += new System.EventHandler(this.buttonGuardarYAceptar_Click);
            this.buttonGuardarYAceptar.Location = new System.Drawing.Point(380, 596);
            this.buttonGuardarYAceptar.Name = "buttonGuardarYAceptar";
            this.buttonGuardarYAceptar.Size = new System.Drawing.Size(170, 23);
            this.buttonGuardarYAceptar.TabIndex = 3;
            // 
            // buttonCancelar
            // 
            this.buttonCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelar.UseVisualStyleBackColor = true;
            this.buttonCancelar.Location = new System.Drawing.Point(558, 596);
            this.buttonCancelar.Name = "buttonCancelar";
            this.buttonCancelar.Size = new System.Drawing.Size(100, 23);
            this.buttonCancelar.TabIndex = 4;
            // 
            // DialogoAparatoVia
            // 
            this.AcceptButton = this.buttonGuardarYAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelar;
            this.ClientSize = new System.Drawing.Size(670, 631);
            this.Controls.Add(this.buttonCancelar);
            this.Controls.Add(this.buttonGuardarYAceptar);
            this.Controls.Add(this.buttonTraviesas);
            this.Controls.Add(this.groupGeometria);
            this.Controls.Add(this.groupGeneral);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogoAparatoVia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DialogoAparatoVia_Load);
            this.groupGeneral.ResumeLayout(false);
            this.groupGeneral.PerformLayout();
            this.groupGeometria.ResumeLayout(false);
            this.groupGeometria.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
