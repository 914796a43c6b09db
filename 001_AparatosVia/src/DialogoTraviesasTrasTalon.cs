#region Using directives

using System;
using System.Windows.Forms;
using AparatosVia.Properties;

#endregion

namespace AparatosVia
{
    /// <summary>
    /// Edits the sleepers behind the main and the diverging heel of aparato: row N holds the
    /// sleeper of index N, and an empty row is no sleeper.
    /// </summary>
    public class DialogoTraviesasTrasTalon : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be set before the form loads. Only the Aceptar click writes to it, so Cancel leaves
        /// it unchanged.
        /// </summary>
        public DefAparatoVia aparato;

        private TextBox[] principalPK, desvioPK, desvioAngulo;

        private System.Windows.Forms.GroupBox groupPrincipal;
        private System.Windows.Forms.GroupBox groupDesvio;
        private System.Windows.Forms.Label labelPrincipalPK;
        private System.Windows.Forms.Label labelDesvioPK;
        private System.Windows.Forms.Label labelDesvioAngulo;
        private System.Windows.Forms.Label labelTraviesa1;
        private System.Windows.Forms.TextBox textPrincipalPK1;
        private System.Windows.Forms.TextBox textDesvioPK1;
        private System.Windows.Forms.TextBox textDesvioAngulo1;
        private System.Windows.Forms.Label labelTraviesa2;
        private System.Windows.Forms.TextBox textPrincipalPK2;
        private System.Windows.Forms.TextBox textDesvioPK2;
        private System.Windows.Forms.TextBox textDesvioAngulo2;
        private System.Windows.Forms.Label labelTraviesa3;
        private System.Windows.Forms.TextBox textPrincipalPK3;
        private System.Windows.Forms.TextBox textDesvioPK3;
        private System.Windows.Forms.TextBox textDesvioAngulo3;
        private System.Windows.Forms.Label labelTraviesa4;
        private System.Windows.Forms.TextBox textPrincipalPK4;
        private System.Windows.Forms.TextBox textDesvioPK4;
        private System.Windows.Forms.TextBox textDesvioAngulo4;
        private System.Windows.Forms.Label labelTraviesa5;
        private System.Windows.Forms.TextBox textPrincipalPK5;
        private System.Windows.Forms.TextBox textDesvioPK5;
        private System.Windows.Forms.TextBox textDesvioAngulo5;
        private System.Windows.Forms.Label labelTraviesa6;
        private System.Windows.Forms.TextBox textPrincipalPK6;
        private System.Windows.Forms.TextBox textDesvioPK6;
        private System.Windows.Forms.TextBox textDesvioAngulo6;
        private System.Windows.Forms.Label labelTraviesa7;
        private System.Windows.Forms.TextBox textPrincipalPK7;
        private System.Windows.Forms.TextBox textDesvioPK7;
        private System.Windows.Forms.TextBox textDesvioAngulo7;
        private System.Windows.Forms.Label labelTraviesa8;
        private System.Windows.Forms.TextBox textPrincipalPK8;
        private System.Windows.Forms.TextBox textDesvioPK8;
        private System.Windows.Forms.TextBox textDesvioAngulo8;
        private System.Windows.Forms.Label labelTraviesa9;
        private System.Windows.Forms.TextBox textPrincipalPK9;
        private System.Windows.Forms.TextBox textDesvioPK9;
        private System.Windows.Forms.TextBox textDesvioAngulo9;
        private System.Windows.Forms.Label labelTraviesa10;
        private System.Windows.Forms.TextBox textPrincipalPK10;
        private System.Windows.Forms.TextBox textDesvioPK10;
        private System.Windows.Forms.TextBox textDesvioAngulo10;
        private System.Windows.Forms.Button buttonAceptar;
        private System.Windows.Forms.Button buttonCancelar;

        public DialogoTraviesasTrasTalon()
        {
            InitializeComponent();
            // Position k of each array is the box for row k+1. Load and Aceptar both map a
            // sleeper's indice to position indice - 1, so the order here must match the row
            // labels.
            principalPK = new TextBox[] { this.textPrincipalPK1, this.textPrincipalPK2, this.textPrincipalPK3, this.textPrincipalPK4, this.textPrincipalPK5, this.textPrincipalPK6, this.textPrincipalPK7, this.textPrincipalPK8, this.textPrincipalPK9, this.textPrincipalPK10 };
            desvioPK = new TextBox[] { this.textDesvioPK1, this.textDesvioPK2, this.textDesvioPK3, this.textDesvioPK4, this.textDesvioPK5, this.textDesvioPK6, this.textDesvioPK7, this.textDesvioPK8, this.textDesvioPK9, this.textDesvioPK10 };
            desvioAngulo = new TextBox[] { this.textDesvioAngulo1, this.textDesvioAngulo2, this.textDesvioAngulo3, this.textDesvioAngulo4, this.textDesvioAngulo5, this.textDesvioAngulo6, this.textDesvioAngulo7, this.textDesvioAngulo8, this.textDesvioAngulo9, this.textDesvioAngulo10 };
        }

        private void DialogoTraviesasTrasTalon_Load(object sender, EventArgs e)
        {
            this.Text = Resources.Dialogo_TraviesasTrasTalon;
            this.groupPrincipal.Text = Resources.Dialogo_TraviesasTrasTalon_Grupo_Principal;
            this.groupDesvio.Text = Resources.Dialogo_TraviesasTrasTalon_Grupo_Desvio;
            this.labelPrincipalPK.Text = Resources.Dialogo_TraviesasTrasTalon_Desplazamiento_PK;
            this.labelDesvioPK.Text = Resources.Dialogo_TraviesasTrasTalon_Desplazamiento_PK;
            this.labelDesvioAngulo.Text = Resources.Dialogo_TraviesasTrasTalon_Angulo;
            this.labelTraviesa1.Text = Resources.Dialogo_TraviesasTrasTalon_Traviesa_1;
            this.labelTraviesa2.Text = Resources.Dialogo_TraviesasTrasTalon_Traviesa_2;
            this.labelTraviesa3.Text = Resources.Dialogo_TraviesasTrasTalon_Traviesa_3;
            this.labelTraviesa4.Text = Resources.Dialogo_TraviesasTrasTalon_Traviesa_4;
            this.labelTraviesa5.Text = Resources.Dialogo_TraviesasTrasTalon_Traviesa_5;
            this.labelTraviesa6.Text = Resources.Dialogo_TraviesasTrasTalon_Traviesa_6;
            this.labelTraviesa7.Text = Resources.Dialogo_TraviesasTrasTalon_Traviesa_7;
            this.labelTraviesa8.Text = Resources.Dialogo_TraviesasTrasTalon_Traviesa_8;
            this.labelTraviesa9.Text = Resources.Dialogo_TraviesasTrasTalon_Traviesa_9;
            this.labelTraviesa10.Text = Resources.Dialogo_TraviesasTrasTalon_Traviesa_10;
            this.buttonAceptar.Text = Resources.Dialogo_Acerca_De_Boton_Aceptar;
            this.buttonCancelar.Text = Resources.Dialogo_AparatoVia_Boton_Cancelar;

            // indice is the 1-based row number. An indice outside 1..10 throws
            // IndexOutOfRangeException here. Rows with no stored sleeper keep their empty boxes.
            for (int i = 0; i < aparato.numero_traviesas_talon_principal; i++)
                principalPK[aparato.traviesas_talon_principal[i].indice - 1].Text = DialogoAparatoVia.Mostrar(aparato.traviesas_talon_principal[i].pk);

            for (int i = 0; i < aparato.numero_traviesas_talon_desvio; i++)
            {
                desvioPK[aparato.traviesas_talon_desvio[i].indice - 1].Text = DialogoAparatoVia.Mostrar(aparato.traviesas_talon_desvio[i].pk);
                desvioAngulo[aparato.traviesas_talon_desvio[i].indice - 1].Text = DialogoAparatoVia.Mostrar(aparato.traviesas_talon_desvio[i].angulo);
            }
        }

        /// <summary>
        /// A blank box reads as 0 rather than failing. Any other text that double.Parse cannot read
        /// throws FormatException.
        /// </summary>
        private static double Leer(TextBox caja)
        {
            if (caja.Text.Trim() == "")
                return 0;
            return double.Parse(Program.ReemplazarSiSeparadorDecimalComa(caja.Text.Trim(), true));
        }

        /// <summary>
        /// The filled rows become the sleepers, in row order, at most Tamanos.MaxTraviesas of each.
        /// </summary>
        private void buttonAceptar_Click(object sender, EventArgs e)
        {
            // Fresh arrays replace the old ones, so a sleeper whose row is now blank is dropped.
            // Because they are replaced before parsing, a FormatException later in the loop leaves
            // aparato with only the rows read so far.
            aparato.traviesas_talon_principal = new DefTraviesas[Tamanos.MaxTraviesas];
            aparato.numero_traviesas_talon_principal = 0;
            aparato.traviesas_talon_desvio = new DefTraviesas[Tamanos.MaxTraviesas];
            aparato.numero_traviesas_talon_desvio = 0;

            // The box arrays hold ten rows, so this assumes Tamanos.MaxTraviesas is at most ten.
            for (int i = 0; i < Tamanos.MaxTraviesas; i++)
            {
                if (principalPK[i].Text.Trim() != "")
                {
                    DefTraviesas traviesa = new DefTraviesas();
                    traviesa.indice = i + 1;
                    traviesa.pk = Leer(principalPK[i]);
                    // Sleepers are packed from slot 0 in row order, and indice keeps the row. For
                    // example, rows 2 and 5 filled give slots 0 and 1 with indice 2 and 5.
                    aparato.traviesas_talon_principal[aparato.numero_traviesas_talon_principal++] = traviesa;
                }

                // A diverging sleeper exists when either box is filled, and the blank one reads as
                // 0. For example, row 3 with only an angle of 1.5 gives indice 3, pk 0, angulo
                // 1.5.
                if (desvioPK[i].Text.Trim() != "" || desvioAngulo[i].Text.Trim() != "")
                {
                    DefTraviesas traviesa = new DefTraviesas();
                    traviesa.indice = i + 1;
                    traviesa.pk = Leer(desvioPK[i]);
                    traviesa.angulo = Leer(desvioAngulo[i]);
                    aparato.traviesas_talon_desvio[aparato.numero_traviesas_talon_desvio++] = traviesa;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.groupPrincipal = new System.Windows.Forms.GroupBox();
            this.groupDesvio = new System.Windows.Forms.GroupBox();
            this.labelPrincipalPK = new System.Windows.Forms.Label();
            this.labelDesvioPK = new System.Windows.Forms.Label();
            this.labelDesvioAngulo = new System.Windows.Forms.Label();
            this.labelTraviesa1 = new System.Windows.Forms.Label();
            this.textPrincipalPK1 = new System.Windows.Forms.TextBox();
            this.textDesvioPK1 = new System.Windows.Forms.TextBox();
            this.textDesvioAngulo1 = new System.Windows.Forms.TextBox();
            this.labelTraviesa2 = new System.Windows.Forms.Label();
            this.textPrincipalPK2 = new System.Windows.Forms.TextBox();
            this.textDesvioPK2 = new System.Windows.Forms.TextBox();
            this.textDesvioAngulo2 = new System.Windows.Forms.TextBox();
            this.labelTraviesa3 = new System.Windows.Forms.Label();
            this.textPrincipalPK3 = new System.Windows.Forms.TextBox();
            this.textDesvioPK3 = new System.Windows.Forms.TextBox();
            this.textDesvioAngulo3 = new System.Windows.Forms.TextBox();
            this.labelTraviesa4 = new System.Windows.Forms.Label();
            this.textPrincipalPK4 = new System.Windows.Forms.TextBox();
            this.textDesvioPK4 = new System.Windows.Forms.TextBox();
            this.textDesvioAngulo4 = new System.Windows.Forms.TextBox();
            this.labelTraviesa5 = new System.Windows.Forms.Label();
            this.textPrincipalPK5 = new System.Windows.Forms.TextBox();
            this.textDesvioPK5 = new System.Windows.Forms.TextBox();
            this.textDesvioAngulo5 = new System.Windows.Forms.TextBox();
            this.labelTraviesa6 = new System.Windows.Forms.Label();
            this.textPrincipalPK6 = new System.Windows.Forms.TextBox();
            this.textDesvioPK6 = new System.Windows.Forms.TextBox();
            this.textDesvioAngulo6 = new System.Windows.Forms.TextBox();
            this.labelTraviesa7 = new System.Windows.Forms.Label();
            this.textPrincipalPK7 = new System.Windows.Forms.TextBox();
            this.textDesvioPK7 = new System.Windows.Forms.TextBox();
            this.textDesvioAngulo7 = new System.Windows.Forms.TextBox();
            this.labelTraviesa8 = new System.Windows.Forms.Label();
            this.textPrincipalPK8 = new System.Windows.Forms.TextBox();
            this.textDesvioPK8 = new System.Windows.Forms.TextBox();
            this.textDesvioAngulo8 = new System.Windows.Forms.TextBox();
            this.labelTraviesa9 = new System.Windows.Forms.Label();
            this.textPrincipalPK9 = new System.Windows.Forms.TextBox();
            this.textDesvioPK9 = new System.Windows.Forms.TextBox();
            this.textDesvioAngulo9 = new System.Windows.Forms.TextBox();
            this.labelTraviesa10 = new System.Windows.Forms.Label();
            this.textPrincipalPK10 = new System.Windows.Forms.TextBox();
            this.textDesvioPK10 = new System.Windows.Forms.TextBox();
            this.textDesvioAngulo10 = new System.Windows.Forms.TextBox();
            this.buttonAceptar = new System.Windows.Forms.Button();
            this.buttonCancelar = new System.Windows.Forms.Button();
            this.groupPrincipal.SuspendLayout();
            this.groupDesvio.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPrincipal
            // 
            this.groupPrincipal.Controls.Add(this.textPrincipalPK10);
            this.groupPrincipal.Controls.Add(this.textPrincipalPK9);
            this.groupPrincipal.Controls.Add(this.textPrincipalPK8);
            this.groupPrincipal.Controls.Add(this.textPrincipalPK7);
            this.groupPrincipal.Controls.Add(this.textPrincipalPK6);
            this.groupPrincipal.Controls.Add(this.textPrincipalPK5);
            this.groupPrincipal.Controls.Add(this.textPrincipalPK4);
            this.groupPrincipal.Controls.Add(this.textPrincipalPK3);
            this.groupPrincipal.Controls.Add(this.textPrincipalPK2);
            this.groupPrincipal.Controls.Add(this.textPrincipalPK1);
            this.groupPrincipal.Controls.Add(this.labelPrincipalPK);
            this.groupPrincipal.Location = new System.Drawing.Point(110, 12);
            this.groupPrincipal.Name = "groupPrincipal";
            this.groupPrincipal.Size = new System.Drawing.Size(130, 304);
            this.groupPrincipal.TabIndex = 0;
            this.groupPrincipal.TabStop = false;
            // 
            // groupDesvio
            // 
            this.groupDesvio.Controls.Add(this.textDesvioAngulo10);
            this.groupDesvio.Controls.Add(this.textDesvioPK10);
            this.groupDesvio.Controls.Add(this.textDesvioAngulo9);
            this.groupDesvio.Controls.Add(this.textDesvioPK9);
            this.groupDesvio.Controls.Add(this.textDesvioAngulo8);
            this.groupDesvio.Controls.Add(this.textDesvioPK8);
            this.groupDesvio.Controls.Add(this.textDesvioAngulo7);
            this.groupDesvio.Controls.Add(this.textDesvioPK7);
            this.groupDesvio.Controls.Add(this.textDesvioAngulo6);
            this.groupDesvio.Controls.Add(this.textDesvioPK6);
            this.groupDesvio.Controls.Add(this.textDesvioAngulo5);
            this.groupDesvio.Controls.Add(this.textDesvioPK5);
            this.groupDesvio.Controls.Add(this.textDesvioAngulo4);
            this.groupDesvio.Controls.Add(this.textDesvioPK4);
            this.groupDesvio.Controls.Add(this.textDesvioAngulo3);
            this.groupDesvio.Controls.Add(this.textDesvioPK3);
            this.groupDesvio.Controls.Add(this.textDesvioAngulo2);
            this.groupDesvio.Controls.Add(this.textDesvioPK2);
            this.groupDesvio.Controls.Add(this.textDesvioAngulo1);
            this.groupDesvio.Controls.Add(this.textDesvioPK1);
            this.groupDesvio.Controls.Add(this.labelDesvioAngulo);
            this.groupDesvio.Controls.Add(this.labelDesvioPK);
            this.groupDesvio.Location = new System.Drawing.Point(250, 12);
            this.groupDesvio.Name = "groupDesvio";
            this.groupDesvio.Size = new System.Drawing.Size(258, 304);
            this.groupDesvio.TabIndex = 1;
            this.groupDesvio.TabStop = false;
            // 
            // labelPrincipalPK
            // 
            this.labelPrincipalPK.AutoSize = true;
            this.labelPrincipalPK.Location = new System.Drawing.Point(10, 20);
            this.labelPrincipalPK.Name = "labelPrincipalPK";
            this.labelPrincipalPK.Size = new System.Drawing.Size(110, 13);
            this.labelPrincipalPK.TabIndex = 0;
            // 
            // labelDesvioPK
            // 
            this.labelDesvioPK.AutoSize = true;
            this.labelDesvioPK.Location = new System.Drawing.Point(10, 20);
            this.labelDesvioPK.Name = "labelDesvioPK";
            this.labelDesvioPK.Size = new System.Drawing.Size(110, 13);
            this.labelDesvioPK.TabIndex = 0;
            // 
            // labelDesvioAngulo
            // 
            this.labelDesvioAngulo.AutoSize = true;
            this.labelDesvioAngulo.Location = new System.Drawing.Point(130, 20);
            this.labelDesvioAngulo.Name = "labelDesvioAngulo";
            this.labelDesvioAngulo.Size = new System.Drawing.Size(110, 13);
            this.labelDesvioAngulo.TabIndex = 1;
            // 
            // labelTraviesa1
            // 
            this.labelTraviesa1.AutoSize = true;
            this.labelTraviesa1.Location = new System.Drawing.Point(12, 55);
            this.labelTraviesa1.Name = "labelTraviesa1";
            this.labelTraviesa1.Size = new System.Drawing.Size(90, 13);
            this.labelTraviesa1.TabIndex = 101;
            // 
            // textPrincipalPK1
            // 
            this.textPrincipalPK1.Location = new System.Drawing.Point(10, 40);
            this.textPrincipalPK1.Name = "textPrincipalPK1";
            this.textPrincipalPK1.Size = new System.Drawing.Size(110, 20);
            this.textPrincipalPK1.TabIndex = 2;
            // 
            // textDesvioPK1
            // 
            this.textDesvioPK1.Location = new System.Drawing.Point(10, 40);
            this.textDesvioPK1.Name = "textDesvioPK1";
            this.textDesvioPK1.Size = new System.Drawing.Size(110, 20);
            this.textDesvioPK1.TabIndex = 2;
            // 
            // textDesvioAngulo1
            // 
            this.textDesvioAngulo1.Location = new System.Drawing.Point(130, 40);
            this.textDesvioAngulo1.Name = "textDesvioAngulo1";
            this.textDesvioAngulo1.Size = new System.Drawing.Size(110, 20);
            this.textDesvioAngulo1.TabIndex = 3;
            // 
            // labelTraviesa2
            // 
            this.labelTraviesa2.AutoSize = true;
            this.labelTraviesa2.Location = new System.Drawing.Point(12, 81);
            this.labelTraviesa2.Name = "labelTraviesa2";
            this.labelTraviesa2.Size = new System.Drawing.Size(90, 13);
            this.labelTraviesa2.TabIndex = 102;
            // 
            // textPrincipalPK2
            // 
            this.textPrincipalPK2.Location = new System.Drawing.Point(10, 66);
            this.textPrincipalPK2.Name = "textPrincipalPK2";
            this.textPrincipalPK2.Size = new System.Drawing.Size(110, 20);
            this.textPrincipalPK2.TabIndex = 4;
            // 
            // textDesvioPK2
            // 
            this.textDesvioPK2.Location = new System.Drawing.Point(10, 66);
            this.textDesvioPK2.Name = "textDesvioPK2";
            this.textDesvioPK2.Size = new System.Drawing.Size(110, 20);
            this.textDesvioPK2.TabIndex = 4;
            // 
            // textDesvioAngulo2
            // 
            this.textDesvioAngulo2.Location = new System.Drawing.Point(130, 66);
            this.textDesvioAngulo2.Name = "textDesvioAngulo2";
            this.textDesvioAngulo2.Size = new System.Drawing.Size(110, 20);
            this.textDesvioAngulo2.TabIndex = 5;
            // 
            // labelTraviesa3
            // 
            this.labelTraviesa3.AutoSize = true;
            this.labelTraviesa3.Location = new System.Drawing.Point(12, 107);
            this.labelTraviesa3.Name = "labelTraviesa3";
            this.labelTraviesa3.Size = new System.Drawing.Size(90, 13);
            this.labelTraviesa3.TabIndex = 103;
            // 
            // textPrincipalPK3
            // 
            this.textPrincipalPK3.Location = new System.Drawing.Point(10, 92);
            this.textPrincipalPK3.Name = "textPrincipalPK3";
            this.textPrincipalPK3.Size = new System.Drawing.Size(110, 20);
            this.textPrincipalPK3.TabIndex = 6;
            // 
            // textDesvioPK3
            // 
            this.textDesvioPK3.Location = new System.Drawing.Point(10, 92);
            this.textDesvioPK3.Name = "textDesvioPK3";
            this.textDesvioPK3.Size = new System.Drawing.Size(110, 20);
            this.textDesvioPK3.TabIndex = 6;
            // 
            // textDesvioAngulo3
            // 
            this.textDesvioAngulo3.Location = new System.Drawing.Point(130, 92);
            this.textDesvioAngulo3.Name = "textDesvioAngulo3";
            this.textDesvioAngulo3.Size = new System.Drawing.Size(110, 20);
            this.textDesvioAngulo3.TabIndex = 7;
            // 
            // labelTraviesa4
            // 
            this.labelTraviesa4.AutoSize = true;
            this.labelTraviesa4.Location = new System.Drawing.Point(12, 133);
            this.labelTraviesa4.Name = "labelTraviesa4";
            this.labelTraviesa4.Size = new System.Drawing.Size(90, 13);
            this.labelTraviesa4.TabIndex = 104;
            // 
            // textPrincipalPK4
            // 
            this.textPrincipalPK4.Location = new System.Drawing.Point(10, 118);
            this.textPrincipalPK4.Name = "textPrincipalPK4";
            this.textPrincipalPK4.Size = new System.Drawing.Size(110, 20);
            this.textPrincipalPK4.TabIndex = 8;
            // 
            // textDesvioPK4
            // 
            this.textDesvioPK4.Location = new System.Drawing.Point(10, 118);
            this.textDesvioPK4.Name = "textDesvioPK4";
            this.textDesvioPK4.Size = new System.Drawing.Size(110, 20);
            this.textDesvioPK4.TabIndex = 8;
            // 
            // textDesvioAngulo4
            // 
            this.textDesvioAngulo4.Location = new System.Drawing.Point(130, 118);
            this.textDesvioAngulo4.Name = "textDesvioAngulo4";
            this.textDesvioAngulo4.Size = new System.Drawing.Size(110, 20);
            this.textDesvioAngulo4.TabIndex = 9;
            // 
            // labelTraviesa5
            // 
            this.labelTraviesa5.AutoSize = true;
            this.labelTraviesa5.Location = new System.Drawing.Point(12, 159);
            this.labelTraviesa5.Name = "labelTraviesa5";
            this.labelTraviesa5.Size = new System.Drawing.Size(90, 13);
            this.labelTraviesa5.TabIndex = 105;
            // 
            // textPrincipalPK5
            // 
            this.textPrincipalPK5.Location = new System.Drawing.Point(10, 144);
            this.textPrincipalPK5.Name = "textPrincipalPK5";
            this.textPrincipalPK5.Size = new System.Drawing.Size(110, 20);
            this.textPrincipalPK5.TabIndex = 10;
            // 
            // textDesvioPK5
            // 
            this.textDesvioPK5.Location = new System.Drawing.Point(10, 144);
            this.textDesvioPK5.Name = "textDesvioPK5";
            this.textDesvioPK5.Size = new System.Drawing.Size(110, 20);
            this.textDesvioPK5.TabIndex = 10;
            // 
            // textDesvioAngulo5
            // 
            this.textDesvioAngulo5.Location = new System.Drawing.Point(130, 144);
            this.textDesvioAngulo5.Name = "textDesvioAngulo5";
            this.textDesvioAngulo5.Size = new System.Drawing.Size(110, 20);
            this.textDesvioAngulo5.TabIndex = 11;
            // 
            // labelTraviesa6
            // 
            this.labelTraviesa6.AutoSize = true;
            this.labelTraviesa6.Location = new System.Drawing.Point(12, 185);
            this.labelTraviesa6.Name = "labelTraviesa6";
            this.labelTraviesa6.Size = new System.Drawing.Size(90, 13);
            this.labelTraviesa6.TabIndex = 106;
            // 
            // textPrincipalPK6
            // 
            this.textPrincipalPK6.Location = new System.Drawing.Point(10, 170);
            this.textPrincipalPK6.Name = "textPrincipalPK6";
            this.textPrincipalPK6.Size = new System.Drawing.Size(110, 20);
            this.textPrincipalPK6.TabIndex = 12;
            // 
            // textDesvioPK6
            // 
            this.textDesvioPK6.Location = new System.Drawing.Point(10, 170);
            this.textDesvioPK6.Name = "textDesvioPK6";
            this.textDesvioPK6.Size = new System.Drawing.Size(110, 20);
            this.textDesvioPK6.TabIndex = 12;
            // 
            // textDesvioAngulo6
            // 
            this.textDesvioAngulo6.Location = new System.Drawing.Point(130, 170);
            this.textDesvioAngulo6.Name = "textDesvioAngulo6";
            this.textDesvioAngulo6.Size = new System.Drawing.Size(110, 20);
            this.textDesvioAngulo6.TabIndex = 13;
            // 
            // labelTraviesa7
            // 
            this.labelTraviesa7.AutoSize = true;
            this.labelTraviesa7.Location = new System.Drawing.Point(12, 211);
            this.labelTraviesa7.Name = "labelTraviesa7";
            this.labelTraviesa7.Size = new System.Drawing.Size(90, 13);
            this.labelTraviesa7.TabIndex = 107;
            // 
            // textPrincipalPK7
            // 
            this.textPrincipalPK7.Location = new System.Drawing.Point(10, 196);
            this.textPrincipalPK7.Name = "textPrincipalPK7";
            this.textPrincipalPK7.Size = new System.Drawing.Size(110, 20);
            this.textPrincipalPK7.TabIndex = 14;
            // 
            // textDesvioPK7
            // 
            this.textDesvioPK7.Location = new System.Drawing.Point(10, 196);
            this.textDesvioPK7.Name = "textDesvioPK7";
            this.textDesvioPK7.Size = new System.Drawing.Size(110, 20);
            this.textDesvioPK7.TabIndex = 14;
            // 
            // textDesvioAngulo7
            // 
            this.textDesvioAngulo7.Location = new System.Drawing.Point(130, 196);
            this.textDesvioAngulo7.Name = "textDesvioAngulo7";
            this.textDesvioAngulo7.Size = new System.Drawing.Size(110, 20);
            this.textDesvioAngulo7.TabIndex = 15;
            // 
            // labelTraviesa8
            // 
            this.labelTraviesa8.AutoSize = true;
            this.labelTraviesa8.Location = new System.Drawing.Point(12, 237);
            this.labelTraviesa8.Name = "labelTraviesa8";
            this.labelTraviesa8.Size = new System.Drawing.Size(90, 13);
            this.labelTraviesa8.TabIndex = 108;
            // 
            // textPrincipalPK8
            // 
            this.textPrincipalPK8.Location = new System.Drawing.Point(10, 222);
            this.textPrincipalPK8.Name = "textPrincipalPK8";
            this.textPrincipalPK8.Size = new System.Drawing.Size(110, 20);
            this.textPrincipalPK8.TabIndex = 16;
            // 
            // textDesvioPK8
            // 
            this.textDesvioPK8.Location = new System.Drawing.Point(10, 222);
            this.textDesvioPK8.Name = "textDesvioPK8";
            this.textDesvioPK8.Size = new System.Drawing.Size(110, 20);
            this.textDesvioPK8.TabIndex = 16;
            // 
            // textDesvioAngulo8
            // 
            this.textDesvioAngulo8.Location = new System.Drawing.Point(130, 222);
            this.textDesvioAngulo8.Name = "textDesvioAngulo8";
            this.textDesvioAngulo8.Size = new System.Drawing.Size(110, 20);
            this.textDesvioAngulo8.TabIndex = 17;
            // 
            // labelTraviesa9
            // 
            this.labelTraviesa9.AutoSize = true;
            this.labelTraviesa9.Location = new System.Drawing.Point(12, 263);
            this.labelTraviesa9.Name = "labelTraviesa9";
            this.labelTraviesa9.Size = new System.Drawing.Size(90, 13);
            this.labelTraviesa9.TabIndex = 109;
            // 
            // textPrincipalPK9
            // 
            this.textPrincipalPK9.Location = new System.Drawing.Point(10, 248);
            this.textPrincipalPK9.Name = "textPrincipalPK9";
            this.textPrincipalPK9.Size = new System.Drawing.Size(110, 20);
            this.textPrincipalPK9.TabIndex = 18;
            // 
            // textDesvioPK9
            // 
            this.textDesvioPK9.Location = new System.Drawing.Point(10, 248);
            this.textDesvioPK9.Name = "textDesvioPK9";
            this.textDesvioPK9.Size = new System.Drawing.Size(110, 20);
            this.textDesvioPK9.TabIndex = 18;
            // 
            // textDesvioAngulo9
            // 
            this.textDesvioAngulo9.Location = new System.Drawing.Point(130, 248);
            this.textDesvioAngulo9.Name = "textDesvioAngulo9";
            this.textDesvioAngulo9.Size = new System.Drawing.Size(110, 20);
            this.textDesvioAngulo9.TabIndex = 19;
            // 
            // labelTraviesa10
            // 
            this.labelTraviesa10.AutoSize = true;
            this.labelTraviesa10.Location = new System.Drawing.Point(12, 289);
            this.labelTraviesa10.Name = "labelTraviesa10";
            this.labelTraviesa10.Size = new System.Drawing.Size(90, 13);
            this.labelTraviesa10.TabIndex = 110;
            // 
            // textPrincipalPK10
            // 
            this.textPrincipalPK10.Location = new System.Drawing.Point(10, 274);
            this.textPrincipalPK10.Name = "textPrincipalPK10";
            this.textPrincipalPK10.Size = new System.Drawing.Size(110, 20);
            this.textPrincipalPK10.TabIndex = 20;
            // 
            // textDesvioPK10
            // 
            this.textDesvioPK10.Location = new System.Drawing.Point(10, 274);
            this.textDesvioPK10.Name = "textDesvioPK10";
            this.textDesvioPK10.Size = new System.Drawing.Size(110, 20);
            this.textDesvioPK10.TabIndex = 20;
            // 
            // textDesvioAngulo10
            // 
            this.textDesvioAngulo10.Location = new System.Drawing.Point(130, 274);
            this.textDesvioAngulo10.Name = "textDesvioAngulo10";
            this.textDesvioAngulo10.Size = new System.Drawing.Size(110, 20);
            this.textDesvioAngulo10.TabIndex = 21;
            // 
            // buttonAceptar
            // 
            this.buttonAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAceptar.UseVisualStyleBackColor = true;
            this.buttonAceptar.Click += new System.EventHandler(this.buttonAceptar_Click);
            this.buttonAceptar.Location = new System.Drawing.Point(300, 326);
            this.buttonAceptar.Name = "buttonAceptar";
            this.buttonAceptar.Size = new System.Drawing.Size(100, 23);
            this.buttonAceptar.TabIndex = 2;
            // 
            // buttonCancelar
            // 
            this.buttonCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelar.UseVisualStyleBackColor = true;
            this.buttonCancelar.Location = new System.Drawing.Point(408, 326);
            this.buttonCancelar.Name = "buttonCancelar";
            this.buttonCancelar.Size = new System.Drawing.Size(100, 23);
            this.buttonCancelar.TabIndex = 3;
            // 
            // DialogoTraviesasTrasTalon
            // 
            this.AcceptButton = this.buttonAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelar;
            this.ClientSize = new System.Drawing.Size(520, 361);
            this.Controls.Add(this.buttonCancelar);
            this.Controls.Add(this.buttonAceptar);
            this.Controls.Add(this.labelTraviesa10);
            this.Controls.Add(this.labelTraviesa9);
            this.Controls.Add(this.labelTraviesa8);
            this.Controls.Add(this.labelTraviesa7);
            this.Controls.Add(this.labelTraviesa6);
            this.Controls.Add(this.labelTraviesa5);
            this.Controls.Add(this.labelTraviesa4);
            this.Controls.Add(this.labelTraviesa3);
            this.Controls.Add(this.labelTraviesa2);
            this.Controls.Add(this.labelTraviesa1);
            this.Controls.Add(this.groupDesvio);
            this.Controls.Add(this.groupPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogoTraviesasTrasTalon";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DialogoTraviesasTrasTalon_Load);
            this.groupPrincipal.ResumeLayout(false);
            this.groupPrincipal.PerformLayout();
            this.groupDesvio.ResumeLayout(false);
            this.groupDesvio.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
