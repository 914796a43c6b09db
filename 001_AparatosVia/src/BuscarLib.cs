/*
 * Searches the selected drives for folders that hold .apv files and lets the user pick some of
 * them. The search button starts a worker thread that walks each chosen drive depth first. Through
 * Invoke, the worker shows the current folder and appends each matching folder to the result list
 * on the UI thread. The worker and the UI share the volatile stop flag: the stop, cancel and
 * accept buttons and form closing set it, and the worker checks it between folders. After the
 * dialog closes, the caller reads the chosen folders from anadir_carpetas.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using AparatosVia.Properties;

#endregion

namespace AparatosVia
{
    public class BuscarLib : System.Windows.Forms.Form
    {
        /// <summary>
        /// The UI thread writes this flag and the worker polls it; volatile makes the worker see a
        /// stop request instead of a cached old value.
        /// </summary>
        private volatile bool detener_hilo;
        private Thread hilo;

        /// <summary>
        /// Drive roots copied from the selection before the worker starts; from then on only the
        /// worker reads it.
        /// </summary>
        private string[] unidades;
        /// <summary>
        /// Result for the caller: the folders selected on accept, or null when none was selected.
        /// </summary>
        public string[] anadir_carpetas;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupUnidades;
        private System.Windows.Forms.ListView listaUnidades;
        private System.Windows.Forms.Button buttonBuscar;
        private System.Windows.Forms.GroupBox groupProgreso;
        private System.Windows.Forms.TextBox textCarpeta;
        private System.Windows.Forms.Button buttonCancelar;
        private System.Windows.Forms.Button buttonDetener;
        private System.Windows.Forms.GroupBox groupCarpetas;
        private System.Windows.Forms.ListBox listaLibApv;
        private System.Windows.Forms.Button buttonAceptar;
        private System.Windows.Forms.ImageList iconosUnidades;

        public BuscarLib()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each logical drive becomes a tile in a fresh image list, and every tile shows image 0 of
        /// iconosUnidades scaled to 32 by 32 pixels.
        /// </summary>
        private void BuscarLib_Load(object sender, EventArgs e)
        {
            detener_hilo = false;

            listaUnidades.Items.Clear();
            listaUnidades.LargeImageList = new ImageList();
            listaUnidades.LargeImageList.Images.Clear();
            listaUnidades.LargeImageList.ImageSize = new System.Drawing.Size(32, 32);
            listaUnidades.LargeImageList.Images.Add(iconosUnidades.Images[0]);
            foreach (string unidad in Directory.GetLogicalDrives())
            {
                listaUnidades.Items.Add(unidad, 0);
            }

            listaLibApv.Items.Clear();
        }

        private void buttonBuscar_Click(object sender, EventArgs e)
        {
            if (listaUnidades.SelectedItems.Count > 0)
            {
                unidades = new string[listaUnidades.SelectedItems.Count];
                int pos = 0;
                foreach (ListViewItem unidad in listaUnidades.SelectedItems)
                {
                    unidades[pos] = unidad.Text;
                    pos++;
                }

                // Reset before starting, otherwise an earlier stop would end the new search at
                // once. The search button stays disabled until this search ends.
                detener_hilo = false;
                buttonDetener.Enabled = true;
                buttonBuscar.Enabled = false;

                hilo = new Thread(BuscarLibEnUnidades);
                hilo.Start();
            }
            else
            {
                MessageBox.Show("No se ha seleccionado ninguna unidad.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private delegate void CambiarCarpetaActualDelegado(string carpeta);

        private void CambiarCarpetaActual(string carpeta)
        {
            // Called from the worker, where Invoke blocks it until the UI thread has set the text.
            // Refresh repaints at once, so fast updates stay visible while the search runs.
            if (InvokeRequired)
            {
                CambiarCarpetaActualDelegado dlg = CambiarCarpetaActual;
                Invoke(dlg, carpeta);
            }
            else
            {
                textCarpeta.Text = carpeta;
                textCarpeta.Refresh();
            }
        }

        /// <summary>
        /// Runs on the worker thread. Whether it finishes or is stopped, it clears the progress box,
        /// disables the stop button and enables the search button again.
        /// </summary>
        private void BuscarLibEnUnidades()
        {
            foreach (string unidad in unidades)
            {
                if (detener_hilo) break;

                BuscarLibEnCarpeta(unidad);
                
                if (detener_hilo) break;
            }

            CambiarCarpetaActual("");
            DeshabilitarBotonDetener();
        }

        /// <summary>
        /// Recursive: a folder is listed when its own level holds at least one .apv file, and then
        /// each subfolder is searched the same way. Exceptions such as denied access are swallowed,
        /// so an unreadable folder is skipped and the search goes on. A path that does not exist,
        /// such as an empty drive, adds nothing.
        /// </summary>
        private void BuscarLibEnCarpeta(string carpeta)
        {
            if (Directory.Exists(carpeta))
            {
                CambiarCarpetaActual(carpeta);

                try
                {
                    int nfich = Directory.EnumerateFiles(carpeta, "*.apv", SearchOption.TopDirectoryOnly).Count();
                    if (nfich > 0)
                    {
                        AnadirCarpetaActual(carpeta);
                    }
                }
                catch (Exception)
                {   
                }

                // Checking between the file test and the descent, and after each subfolder, lets a
                // stop request unwind the whole recursion quickly.
                if (detener_hilo) return;

                try
                {
                    IEnumerable<string> carpetas = Directory.EnumerateDirectories(carpeta);
                    foreach (string carpeta2 in carpetas)
                    {
                        BuscarLibEnCarpeta(carpeta2);

                        if (detener_hilo) break;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        
        private delegate void AnadirCarpetaActualDelegado(string carpeta);

        private void AnadirCarpetaActual(string carpeta)
        {
            if (InvokeRequired)
            {
                AnadirCarpetaActualDelegado dlg = AnadirCarpetaActual;
                Invoke(dlg, carpeta);
            }
            else
            {
                listaLibApv.Items.Add(carpeta);
            }
        }

        private delegate void DeshabilitarBotonDetenerDelegado();

        private void DeshabilitarBotonDetener()
        {
            if (InvokeRequired)
            {
                DeshabilitarBotonDetenerDelegado dlg = DeshabilitarBotonDetener;
                // The delegate takes no parameters, so no argument array is passed.
                Invoke(dlg, null);
            }
            else
            {
                buttonDetener.Enabled = false;
                buttonBuscar.Enabled = true;
            }
        }

        /// <summary>
        /// However the form closes, the title-bar button included, the worker is stopped. Its last
        /// updates are invoked on this form, so it is let finish while the form has its window.
        /// </summary>
        private void BuscarLib_FormClosing(object sender, FormClosingEventArgs e)
        {
            detener_hilo = true;

            // The worker's Invoke calls need this thread's message loop. Pumping with DoEvents
            // while waiting lets those calls run, whereas a blocking wait could leave both threads
            // waiting on each other. hilo is null when no search was ever started.
            while (hilo != null && hilo.IsAlive)
                Application.DoEvents();
        }

        /// <summary>
        /// The button's DialogResult of Cancel closes a modal dialog; this handler only makes the
        /// worker stop early.
        /// </summary>
        private void buttonCancelar_Click(object sender, EventArgs e)
        {
            detener_hilo = true;
            buttonDetener.Enabled = false;
        }

        private void buttonDetener_Click(object sender, EventArgs e)
        {
            detener_hilo = true;
            buttonDetener.Enabled = false;
        }

        /// <summary>
        /// The button's DialogResult of OK closes a modal dialog. The selected folders are copied
        /// in list order, and anadir_carpetas stays null when none is selected.
        /// </summary>
        private void buttonAceptar_Click(object sender, EventArgs e)
        {
            detener_hilo = true;
            buttonDetener.Enabled = false;

            anadir_carpetas = null;
            if (listaLibApv.SelectedItems.Count > 0)
            {
                anadir_carpetas = new string[listaLibApv.SelectedItems.Count];
                int pos = 0;
                foreach (string carpeta in listaLibApv.SelectedItems)
                {
                    anadir_carpetas[pos] = carpeta;
                    pos++;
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

        /// <summary>
        /// Builds and lays out the controls and wires the handlers. The result list allows extended
        /// multi-selection, and the stop button starts disabled until a search begins.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscarLib));
            this.groupUnidades = new System.Windows.Forms.GroupBox();
            this.buttonBuscar = new System.Windows.Forms.Button();
            this.listaUnidades = new System.Windows.Forms.ListView();
            this.groupProgreso = new System.Windows.Forms.GroupBox();
            this.buttonDetener = new System.Windows.Forms.Button();
            this.textCarpeta = new System.Windows.Forms.TextBox();
            this.buttonCancelar = new System.Windows.Forms.Button();
            this.groupCarpetas = new System.Windows.Forms.GroupBox();
            this.listaLibApv = new System.Windows.Forms.ListBox();
            this.buttonAceptar = new System.Windows.Forms.Button();
            this.iconosUnidades = new System.Windows.Forms.ImageList(this.components);
            this.groupUnidades.SuspendLayout();
            this.groupProgreso.SuspendLayout();
            this.groupCarpetas.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupUnidades
            // 
            this.groupUnidades.Controls.Add(this.buttonBuscar);
            this.groupUnidades.Controls.Add(this.listaUnidades);
            this.groupUnidades.Location = new System.Drawing.Point(12, 12);
            this.groupUnidades.Name = "groupUnidades";
            this.groupUnidades.Size = new System.Drawing.Size(644, 127);
            this.groupUnidades.TabIndex = 1;
            this.groupUnidades.TabStop = false;
            this.groupUnidades.Text = "Seleccionar unidades en que buscar";
            // 
            // buttonBuscar
            // 
            this.buttonBuscar.AutoSize = true;
            this.buttonBuscar.Location = new System.Drawing.Point(203, 97);
            this.buttonBuscar.Name = "buttonBuscar";
            this.buttonBuscar.Size = new System.Drawing.Size(242, 23);
            this.buttonBuscar.TabIndex = 1;
            this.buttonBuscar.Text = "Buscar carpetas en las unidades seleccionadas";
            this.buttonBuscar.UseVisualStyleBackColor = true;
            this.buttonBuscar.Click += new System.EventHandler(this.buttonBuscar_Click);
            // 
            // listaUnidades
            // 
            this.listaUnidades.Location = new System.Drawing.Point(6, 19);
            this.listaUnidades.Name = "listaUnidades";
            this.listaUnidades.Size = new System.Drawing.Size(632, 72);
            this.listaUnidades.TabIndex = 0;
            this.listaUnidades.TileSize = new System.Drawing.Size(64, 48);
            this.listaUnidades.UseCompatibleStateImageBehavior = false;
            this.listaUnidades.View = System.Windows.Forms.View.Tile;
            // 
            // groupProgreso
            // 
            this.groupProgreso.Controls.Add(this.buttonDetener);
            this.groupProgreso.Controls.Add(this.textCarpeta);
            this.groupProgreso.Location = new System.Drawing.Point(12, 145);
            this.groupProgreso.Name = "groupProgreso";
            this.groupProgreso.Size = new System.Drawing.Size(644, 73);
            this.groupProgreso.TabIndex = 2;
            this.groupProgreso.TabStop = false;
            this.groupProgreso.Text = "Buscando *.apv en ...";
            // 
            // buttonDetener
            // 
            this.buttonDetener.AutoSize = true;
            this.buttonDetener.Enabled = false;
            this.buttonDetener.Location = new System.Drawing.Point(271, 45);
            this.buttonDetener.Name = "buttonDetener";
            this.buttonDetener.Size = new System.Drawing.Size(105, 23);
            this.buttonDetener.TabIndex = 1;
            this.buttonDetener.Text = "Detener búsqueda";
            this.buttonDetener.UseVisualStyleBackColor = true;
            this.buttonDetener.Click += new System.EventHandler(this.buttonDetener_Click);
            // 
            // textCarpeta
            // 
            this.textCarpeta.Location = new System.Drawing.Point(6, 19);
            this.textCarpeta.Name = "textCarpeta";
            this.textCarpeta.ReadOnly = true;
            this.textCarpeta.Size = new System.Drawing.Size(632, 20);
            this.textCarpeta.TabIndex = 0;
            // 
            // buttonCancelar
            // 
            this.buttonCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelar.Location = new System.Drawing.Point(581, 446);
            this.buttonCancelar.Name = "buttonCancelar";
            this.buttonCancelar.Size = new System.Drawing.Size(75, 23);
            this.buttonCancelar.TabIndex = 3;
            this.buttonCancelar.Text = "Cancelar";
            this.buttonCancelar.UseVisualStyleBackColor = true;
            this.buttonCancelar.Click += new System.EventHandler(this.buttonCancelar_Click);
            // 
            // groupCarpetas
            // 
            this.groupCarpetas.Controls.Add(this.listaLibApv);
            this.groupCarpetas.Location = new System.Drawing.Point(12, 224);
            this.groupCarpetas.Name = "groupCarpetas";
            this.groupCarpetas.Size = new System.Drawing.Size(644, 216);
            this.groupCarpetas.TabIndex = 4;
            this.groupCarpetas.TabStop = false;
            this.groupCarpetas.Text = "Seleccionar carpetas con aparatos de vía";
            // 
            // listaLibApv
            // 
            this.listaLibApv.FormattingEnabled = true;
            this.listaLibApv.Location = new System.Drawing.Point(6, 19);
            this.listaLibApv.Name = "listaLibApv";
            this.listaLibApv.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listaLibApv.Size = new System.Drawing.Size(632, 186);
            this.listaLibApv.TabIndex = 0;
            // 
            // buttonAceptar
            // 
            this.buttonAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAceptar.Location = new System.Drawing.Point(455, 446);
            this.buttonAceptar.Name = "buttonAceptar";
            this.buttonAceptar.Size = new System.Drawing.Size(75, 23);
            this.buttonAceptar.TabIndex = 5;
            this.buttonAceptar.Text = "Aceptar";
            this.buttonAceptar.UseVisualStyleBackColor = true;
            this.buttonAceptar.Click += new System.EventHandler(this.buttonAceptar_Click);
            // 
            // iconosUnidades
            // 
            this.iconosUnidades.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconosUnidades.ImageStream")));
            this.iconosUnidades.TransparentColor = System.Drawing.Color.Transparent;
            this.iconosUnidades.Images.SetKeyName(0, "icono_unidad.png");
            // 
            // BuscarLib
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(668, 481);
            this.Controls.Add(this.buttonAceptar);
            this.Controls.Add(this.groupCarpetas);
            this.Controls.Add(this.buttonCancelar);
            this.Controls.Add(this.groupProgreso);
            this.Controls.Add(this.groupUnidades);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuscarLib";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Buscar carpetas con aparatos de vía (*.apv)";
            this.Load += new System.EventHandler(this.BuscarLib_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BuscarLib_FormClosing);
            this.groupUnidades.ResumeLayout(false);
            this.groupUnidades.PerformLayout();
            this.groupProgreso.ResumeLayout(false);
            this.groupProgreso.PerformLayout();
            this.groupCarpetas.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
