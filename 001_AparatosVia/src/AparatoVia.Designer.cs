namespace AparatosVia
{
    partial class AparatoVia
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //=======================================================================

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AparatoVia));
            this.toolbarApaVia = new System.Windows.Forms.ToolStrip();
            this.statusApaVia = new System.Windows.Forms.StatusStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.listaLib = new System.Windows.Forms.ListBox();
            this.toolbarLib = new System.Windows.Forms.ToolStrip();
            this.imagenApaVia = new System.Windows.Forms.PictureBox();
            this.esquemaCambiadorM = new System.Windows.Forms.PictureBox();
            this.esquemaTravesiaI = new System.Windows.Forms.PictureBox();
            this.esquemaTravesiaD = new System.Windows.Forms.PictureBox();
            this.esquemaDesvioI = new System.Windows.Forms.PictureBox();
            this.labelMatricula = new System.Windows.Forms.Label();
            this.esquemaDesvioD = new System.Windows.Forms.PictureBox();
            this.VolcarIstram = new System.Windows.Forms.Button();
            this.listaApaVia = new System.Windows.Forms.ListView();
            this.toolTipApaVia = new System.Windows.Forms.ToolTip(this.components);
            this.iconosLib = new System.Windows.Forms.ImageList(this.components);
            this.iconosApaVia = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagenApaVia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.esquemaCambiadorM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.esquemaTravesiaI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.esquemaTravesiaD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.esquemaDesvioI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.esquemaDesvioD)).BeginInit();
            this.SuspendLayout();
            // 
            // toolbarApaVia
            // 
            resources.ApplyResources(this.toolbarApaVia, "toolbarApaVia");
            this.toolbarApaVia.Name = "toolbarApaVia";
            // 
            // statusApaVia
            // 
            resources.ApplyResources(this.statusApaVia, "statusApaVia");
            this.statusApaVia.Name = "statusApaVia";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.VolcarIstram);
            this.splitContainer1.Panel2.Controls.Add(this.listaApaVia);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.listaLib);
            this.splitContainer2.Panel1.Controls.Add(this.toolbarLib);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.imagenApaVia);
            this.splitContainer2.Panel2.Controls.Add(this.esquemaCambiadorM);
            this.splitContainer2.Panel2.Controls.Add(this.esquemaTravesiaI);
            this.splitContainer2.Panel2.Controls.Add(this.esquemaTravesiaD);
            this.splitContainer2.Panel2.Controls.Add(this.esquemaDesvioI);
            this.splitContainer2.Panel2.Controls.Add(this.labelMatricula);
            this.splitContainer2.Panel2.Controls.Add(this.esquemaDesvioD);
            this.splitContainer2.Panel2.Resize += new System.EventHandler(this.splitContainer2_Panel2_Resize);
            // 
            // listaLib
            // 
            this.listaLib.AllowDrop = true;
            resources.ApplyResources(this.listaLib, "listaLib");
            this.listaLib.FormattingEnabled = true;
            this.listaLib.Name = "listaLib";
            this.listaLib.DragDrop += new System.Windows.Forms.DragEventHandler(this.listaLib_DragDrop);
            this.listaLib.DragEnter += new System.Windows.Forms.DragEventHandler(this.listaLib_DragEnter);
            // 
            // toolbarLib
            // 
            resources.ApplyResources(this.toolbarLib, "toolbarLib");
            this.toolbarLib.Name = "toolbarLib";
            // 
            // imagenApaVia
            // 
            resources.ApplyResources(this.imagenApaVia, "imagenApaVia");
            this.imagenApaVia.Name = "imagenApaVia";
            this.imagenApaVia.TabStop = false;
            // 
            // esquemaCambiadorM
            // 
            resources.ApplyResources(this.esquemaCambiadorM, "esquemaCambiadorM");
            this.esquemaCambiadorM.Name = "esquemaCambiadorM";
            this.esquemaCambiadorM.TabStop = false;
            // 
            // esquemaTravesiaI
            // 
            resources.ApplyResources(this.esquemaTravesiaI, "esquemaTravesiaI");
            this.esquemaTravesiaI.Name = "esquemaTravesiaI";
            this.esquemaTravesiaI.TabStop = false;
            // 
            // esquemaTravesiaD
            // 
            resources.ApplyResources(this.esquemaTravesiaD, "esquemaTravesiaD");
            this.esquemaTravesiaD.Name = "esquemaTravesiaD";
            this.esquemaTravesiaD.TabStop = false;
            // 
            // esquemaDesvioI
            // 
            resources.ApplyResources(this.esquemaDesvioI, "esquemaDesvioI");
            this.esquemaDesvioI.Name = "esquemaDesvioI";
            this.esquemaDesvioI.TabStop = false;
            // 
            // labelMatricula
            // 
            resources.ApplyResources(this.labelMatricula, "labelMatricula");
            this.labelMatricula.Name = "labelMatricula";
            // 
            // esquemaDesvioD
            // 
            resources.ApplyResources(this.esquemaDesvioD, "esquemaDesvioD");
            this.esquemaDesvioD.Name = "esquemaDesvioD";
            this.esquemaDesvioD.TabStop = false;
            // 
            // VolcarIstram
            // 
            resources.ApplyResources(this.VolcarIstram, "VolcarIstram");
            this.VolcarIstram.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.VolcarIstram.Name = "VolcarIstram";
            this.VolcarIstram.UseVisualStyleBackColor = true;
            this.VolcarIstram.Click += new System.EventHandler(this.VolcarIstram_Click);
            // 
            // listaApaVia
            // 
            resources.ApplyResources(this.listaApaVia, "listaApaVia");
            this.listaApaVia.FullRowSelect = true;
            this.listaApaVia.Name = "listaApaVia";
            this.listaApaVia.UseCompatibleStateImageBehavior = false;
            this.listaApaVia.View = System.Windows.Forms.View.Details;
            this.listaApaVia.SelectedIndexChanged += new System.EventHandler(this.listaApaVia_SelectedIndexChanged);
            this.listaApaVia.DoubleClick += new System.EventHandler(this.listaApaVia_DoubleClick);
            this.listaApaVia.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listaApaVia_KeyDown);
            // 
            // iconosLib
            // 
            this.iconosLib.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconosLib.ImageStream")));
            this.iconosLib.TransparentColor = System.Drawing.Color.Transparent;
            this.iconosLib.Images.SetKeyName(0, "icono_buscar.png");
            this.iconosLib.Images.SetKeyName(1, "icono_menos.png");
            this.iconosLib.Images.SetKeyName(2, "icono_mas.png");
            // 
            // iconosApaVia
            // 
            this.iconosApaVia.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconosApaVia.ImageStream")));
            this.iconosApaVia.TransparentColor = System.Drawing.Color.Transparent;
            this.iconosApaVia.Images.SetKeyName(0, "icono_nuevo.png");
            this.iconosApaVia.Images.SetKeyName(1, "icono_editar.png");
            this.iconosApaVia.Images.SetKeyName(2, "icono_borrar.png");
            this.iconosApaVia.Images.SetKeyName(3, "icono_listar.png");
            this.iconosApaVia.Images.SetKeyName(4, "icono_listar_todos.png");
            this.iconosApaVia.Images.SetKeyName(5, "acercaDe.png");
            // 
            // AparatoVia
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusApaVia);
            this.Controls.Add(this.toolbarApaVia);
            this.Name = "AparatoVia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AparatoVia_FormClosing);
            this.Load += new System.EventHandler(this.AparatoVia_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imagenApaVia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.esquemaCambiadorM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.esquemaTravesiaI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.esquemaTravesiaD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.esquemaDesvioI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.esquemaDesvioD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolbarApaVia;
        private System.Windows.Forms.StatusStrip statusApaVia;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ListBox listaLib;
        private System.Windows.Forms.ToolStrip toolbarLib;
        private System.Windows.Forms.PictureBox imagenApaVia;
        private System.Windows.Forms.ListView listaApaVia;
        private System.Windows.Forms.Label labelMatricula;
        private System.Windows.Forms.ToolTip toolTipApaVia;
        private System.Windows.Forms.Button VolcarIstram;
        private System.Windows.Forms.ImageList iconosLib;
        private System.Windows.Forms.ImageList iconosApaVia;
        private System.Windows.Forms.PictureBox esquemaCambiadorM;
        private System.Windows.Forms.PictureBox esquemaTravesiaI;
        private System.Windows.Forms.PictureBox esquemaTravesiaD;
        private System.Windows.Forms.PictureBox esquemaDesvioI;
        private System.Windows.Forms.PictureBox esquemaDesvioD;
    }
}
