/*
 * An about dialog. On load it attaches a link target to each of its two link labels and replaces
 * the title, product name, notice and button texts with resource strings. Clicking either label
 * passes its attached target to Process.Start, and the accept button closes the dialog with
 * DialogResult OK.
 */
#region Using directives

using System;
using System.Windows.Forms;
using AparatosVia.Properties;
using System.Diagnostics;

#endregion

namespace AparatosVia
{
    public class DialogoAcercaDe : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox pictureApaVia;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel istramnet;
        private System.Windows.Forms.LinkLabel soporte;

        public DialogoAcercaDe()
        {
            InitializeComponent();
        }

        private void DialogoAcercaDe_Load(object sender, EventArgs e)
        {
            // Each link spans the whole label text, so a click anywhere on the label delivers this
            // data in e.Link.LinkData.
            istramnet.Links.Add(0, istramnet.Text.Length,
                                "www.lormetro.example");
            soporte.Links.Add(0, soporte.Text.Length,
                                "mailto:soporte@lormetro.example");

            // Load runs after the constructor, so these resource strings replace the texts set in
            // InitializeComponent.
            this.Text = Resources.Dialogo_Acerca_De_Titulo;
            this.label1.Text = Resources.Dialogo_Acerca_De_Nombre;
            this.label2.Text = Resources.Dialogo_Acerca_De_Copyright;
            this.button1.Text = Resources.Dialogo_Acerca_De_Boton_Aceptar;
        }

        /// <summary>
        /// What gets opened is the link data attached on load, not the label's visible text.
        /// </summary>
        private void istramnet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        private void soporte_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogoAcercaDe));
            this.button1 = new System.Windows.Forms.Button();
            this.pictureApaVia = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.istramnet = new System.Windows.Forms.LinkLabel();
            this.soporte = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureApaVia)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.AutoSize = true;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(306, 185);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Aceptar";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // pictureApaVia
            // 
            this.pictureApaVia.Image = ((System.Drawing.Image)(resources.GetObject("pictureApaVia.Image")));
            this.pictureApaVia.InitialImage = null;
            this.pictureApaVia.Location = new System.Drawing.Point(12, 12);
            this.pictureApaVia.Name = "pictureApaVia";
            this.pictureApaVia.Size = new System.Drawing.Size(61, 56);
            this.pictureApaVia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureApaVia.TabIndex = 2;
            this.pictureApaVia.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(79, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(270, 31);
            this.label1.TabIndex = 3;
            this.label1.Text = "Aparatos de Vía 1.3";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(82, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(299, 52);
            this.label2.TabIndex = 4;
            this.label2.Text = "Copyright © 2023 Lorrofen Ingeniería S. A.\r\n\r\nEditor de archivos de aparatos de vía (.apv) de las bibliotecas\r\n del programa LORMETRO®.";
            // 
            // istramnet
            // 
            this.istramnet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.istramnet.AutoSize = true;
            this.istramnet.Location = new System.Drawing.Point(303, 121);
            this.istramnet.Name = "istramnet";
            this.istramnet.Size = new System.Drawing.Size(79, 13);
            this.istramnet.TabIndex = 5;
            this.istramnet.TabStop = true;
            this.istramnet.Text = "www.lormetro.example";
            this.istramnet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.istramnet_LinkClicked);
            // 
            // soporte
            // 
            this.soporte.AutoSize = true;
            this.soporte.Location = new System.Drawing.Point(283, 152);
            this.soporte.Name = "soporte";
            this.soporte.Size = new System.Drawing.Size(98, 13);
            this.soporte.TabIndex = 6;
            this.soporte.TabStop = true;
            this.soporte.Text = "soporte@lormetro.example";
            this.soporte.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.soporte_LinkClicked);
            // 
            // DialogoAcercaDe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 222);
            this.Controls.Add(this.soporte);
            this.Controls.Add(this.istramnet);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureApaVia);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogoAcercaDe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Acerca de... Aparatos de Vía";
            this.Load += new System.EventHandler(this.DialogoAcercaDe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureApaVia)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
