/*
 * Loads track-device definitions from .apv text files into a list of DefAparatoVia records and a
 * ListView with one row per record. It draws an annotated diagram for the selected device and lets
 * the user add, drop or remove folders, and create, edit, delete and list devices. The Load
 * handler builds the columns, toolbars and status bar, then reads folders named on the command
 * line or a default folder. listaAparatos and the rows of listaApaVia are appended and removed
 * together, because the diagram, edit and listing code read listaAparatos by row index. The dump
 * button writes the selected device's path to tmp\tmp.apv and sets escrito, so the closing handler
 * keeps that file instead of deleting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Drawing;
using System.IO;

namespace AparatosVia
{
	public partial class AparatoVia : Form
	{
		//===============================================================
		
		//Inicializar variables y controles

		public AparatoVia()
		{
			//Obtener codificaciones por defecto locales

			this.coma = Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator[0];
			// This second assignment replaces the value taken from the UI culture on the line
			// above. The field ends up holding the first character of the current culture's
			// decimal separator, for example ',' under a Spanish culture or '.' under an English
			// one.
			this.coma = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
			
			//Inicializar componentes

			InitializeComponent();
		}
		
		/// <summary>
		/// The order of the steps matters. The columns must exist before any rows are added,
		/// because each row carries 24 cells in column order. The status bar items are added last,
		/// and ActualizarNumeroAparatosViaStatusBar writes Items[2], so no refresh may run before
		/// this method finishes.
		/// </summary>
		void AparatoVia_Load(object sender, EventArgs e)
		{
			//Crear lista de aparatos de via

			this.listaAparatos = new List<DefAparatoVia>();
			
			// The list was created on the line above, so it is empty here and this call leaves it
			// unchanged.
			this.listaAparatos.Clear();
			
			//Inicializar colores de fondos

			this.splitContainer2.Panel2.BackColor = Color.FromArgb(255,255,255);
			
			//Vaciar listas de archivos leidos

			this.listaLib.Items.Clear();
			// Both lists are emptied so that the folder list and the device rows start in step
			// with the empty listaAparatos.
			this.listaApaVia.Items.Clear();
			
			//Crear columnas en lista de aparatos de via
			
			this.listaApaVia.Columns.Clear();
			
			// The column order here must match the cell order built in AnadirAparatoAListaApaVia.
			// MuestraImagenAparatoVia and EditarAparatoDeVia read and write cells by fixed index
			// (3 is tangent, 23 is matricula), so inserting or moving a column shifts every one of
			// those reads.
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Archivo);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Libreria);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Descripcion);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Tangente);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Angulo_Aparato);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Longitud_Total);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Longitud_Total_Desviada);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Longitud_Centro_Talon);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Longitud_Centro_Talon_Desviada);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Ancho);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Distancia_JCA_Origen);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Angulo_Origen);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Radio_Interior);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Radio_Inicio_Clotoide);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Parametro_Clotoide_Inicial);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Longitud_Clotoide_Final);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Parametro_Clotoide_Final);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Radio_Fin_Clotoide_Segunda);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Radio_Circulo_Anterior);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Distancia_JCA_Inicio_Radio_Anterior);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Tipo_Linea_Dibujar);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Traviesas_Tras_Talon_Principal);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Traviesas_Tras_Talon_Desvio);
			this.listaApaVia.Columns.Add(Properties.Resources.Texto_Matricula);
			
			//Crear opciones de menu contextual de lista de aparatos
			
			this.listaApaVia.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
			// The menu handlers are attached by position, so the edit entry must stay at index 0
			// and the delete entry at index 1.
			this.listaApaVia.ContextMenuStrip.Items.Add(Properties.Resources.Menu_Contextual_ListaApaVia_Editar);
			this.listaApaVia.ContextMenuStrip.Items[0].Click += new System.EventHandler(this.EditarAparatoDeVia);
			this.listaApaVia.ContextMenuStrip.Items.Add(Properties.Resources.Menu_Contextual_ListaApaVia_Borrar);
			this.listaApaVia.ContextMenuStrip.Items[1].Click += new System.EventHandler(this.BorrarAparatoDeVia);
			
			//Leer archivos de posible carpeta pasada en línea de comandos

			if(Argumentos.arg_lib == true)
			{
				// Up to three folders come from the parsed arguments. The second is skipped when
				// it equals the first, and the third when it equals either. A repeated folder
				// would otherwise appear twice in listaLib, although its files would not be added
				// again, because rows are keyed by full path.
				AnadirArchivosApvDeCarpetaAListaApaVia(Argumentos.arg_lib_1);
				if(Argumentos.arg_lib_2 != Argumentos.arg_lib_1)
					AnadirArchivosApvDeCarpetaAListaApaVia(Argumentos.arg_lib_2);
				if(Argumentos.arg_lib_3 != Argumentos.arg_lib_1 && Argumentos.arg_lib_3 != Argumentos.arg_lib_2)
					AnadirArchivosApvDeCarpetaAListaApaVia(Argumentos.arg_lib_3);
			}
			else
			{
				// With no folder arguments, a fixed default folder is read.
				// AnadirArchivosApvDeCarpetaAListaApaVia returns at once if that folder does not
				// exist, so the lists then stay empty.
				AnadirArchivosApvDeCarpetaAListaApaVia("C:\\Ispol\\lib");
			}
			
			//Seleccionar última carpeta leída
						
			if(this.listaLib.Items.Count > 0)
				this.listaLib.SelectedIndex = this.listaLib.Items.Count -1;
			
			//Seleccionar último aparato de vía

			if(this.listaApaVia.Items.Count > 0)
			{
				// The first row is the default. When a file argument was given, FindItemWithText
				// looks for a row whose file-name text begins with that string. If none matches,
				// the first row is used again.
				ListViewItem E = this.listaApaVia.Items[0];
				
				if(Argumentos.arg_arc == true)
				{
					E = this.listaApaVia.FindItemWithText(Argumentos.arg_arc_f);

					if(E == null)
						E = this.listaApaVia.Items[0];
				}
				
				// Setting Selected raises SelectedIndexChanged, whose handler already draws the
				// diagram. The explicit call below draws it again for the same row. Focus and
				// EnsureVisible make the row the keyboard anchor and scroll it into view.
				E.Selected = true;
				E.Focused = true;
				E.EnsureVisible();
				MuestraImagenAparatoVia();
				this.listaApaVia.Select();
			}
			
			//Ajustar controles a tamaño de contenidos

			for(int i=0; i < this.listaApaVia.Columns.Count; i++)
			{
				// HeaderSize fits each column to its heading text, so cell values longer than the
				// heading are clipped. All columns are centred.
				listaApaVia.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
				listaApaVia.Columns[i].TextAlign = HorizontalAlignment.Center;
			}
			
			//Crear botones iconos de barra de herramientas de biblioteca de aparatos de vía

			this.toolbarLib.Items.Add(this.iconosLib.Images[0]);
			// Items.Add(Image) creates an image button. The three buttons take indices 0, 1 and 2
			// in the order they are added, and those indices are used right after to wire the
			// click handlers and tooltips.
			this.toolbarLib.Items[0].Alignment = ToolStripItemAlignment.Left;
			this.toolbarLib.Items[0].Click += new System.EventHandler(BuscarCarpetasConAparatosDeVia);
			this.toolbarLib.Items[0].ToolTipText = Properties.Resources.Barra_Herramientas_Hint_Buscar;

			this.toolbarLib.Items.Add(this.iconosLib.Images[1]);
			// Right-aligned items are laid out from the right edge, so the add button added later
			// ends up to the left of this remove button.
			this.toolbarLib.Items[1].Alignment = ToolStripItemAlignment.Right;
			this.toolbarLib.Items[1].Click += new System.EventHandler(BorrarCarpetaConAparatosDeVia);
			this.toolbarLib.Items[1].ToolTipText = Properties.Resources.Barra_Herramientas_Hint_Menos1 + "\n" + Properties.Resources.Barra_Herramientas_Hint_Menos2;

			this.toolbarLib.Items.Add(this.iconosLib.Images[2]);
			this.toolbarLib.Items[2].Alignment = ToolStripItemAlignment.Right;
			this.toolbarLib.Items[2].Click += new System.EventHandler(AnadirCarpetaConAparatosDeVia);
			this.toolbarLib.Items[2].ToolTipText = Properties.Resources.Barra_Herramientas_Hint_Mas1 + "\n" + Properties.Resources.Barra_Herramientas_Hint_Mas2;

			//Crear botones iconos de barra de herramientas de lista de aparatos de vía
			
			this.toolbarApaVia.AutoSize = false;
			// AutoSize is turned off so that the fixed height of 36 holds. That leaves room for
			// the 32x32 images set next, plus a small margin.
			this.toolbarApaVia.Height = 36;
			this.toolbarApaVia.ImageScalingSize = new System.Drawing.Size(32, 32);
			
			this.toolbarApaVia.Items.Add(this.iconosApaVia.Images[0]);
			this.toolbarApaVia.Items[0].Alignment = ToolStripItemAlignment.Left;
			this.toolbarApaVia.Items[0].Click += new System.EventHandler(NuevoAparatoDeVia);
			this.toolbarApaVia.Items[0].ToolTipText = Properties.Resources.Barra_Herramientas_Hint_Nuevo;

			this.toolbarApaVia.Items.Add(this.iconosApaVia.Images[1]);
			this.toolbarApaVia.Items[1].Alignment = ToolStripItemAlignment.Left;
			this.toolbarApaVia.Items[1].Click += new System.EventHandler(EditarAparatoDeVia);
			this.toolbarApaVia.Items[1].ToolTipText = Properties.Resources.Barra_Herramientas_Hint_Editar;
			
			this.toolbarApaVia.Items.Add(this.iconosApaVia.Images[2]);
			this.toolbarApaVia.Items[2].Alignment = ToolStripItemAlignment.Left;
			this.toolbarApaVia.Items[2].Click += new System.EventHandler(BorrarAparatoDeVia);
			this.toolbarApaVia.Items[2].ToolTipText = Properties.Resources.Barra_Herramientas_Hint_Borrar;
			
			// The "-" entry takes index 3. This is why the list buttons that follow are addressed
			// as Items[4] and Items[5].
			this.toolbarApaVia.Items.Add("-");
			
			this.toolbarApaVia.Items.Add(this.iconosApaVia.Images[3]);
			this.toolbarApaVia.Items[4].Alignment = ToolStripItemAlignment.Left;
			this.toolbarApaVia.Items[4].Click += new System.EventHandler(ListarAparatosSeleccionados);
			this.toolbarApaVia.Items[4].ToolTipText = Properties.Resources.Barra_Herramientas_Hint_Listar_Seleccionados;
			
			this.toolbarApaVia.Items.Add(this.iconosApaVia.Images[4]);
			this.toolbarApaVia.Items[5].Alignment = ToolStripItemAlignment.Left;
			this.toolbarApaVia.Items[5].Click += new System.EventHandler(ListarTodosAparatos);
			this.toolbarApaVia.Items[5].ToolTipText = Properties.Resources.Barra_Herramientas_Hint_Listar_Todos;
			
			// This second "-" entry takes index 6, so the about button added next is Items[7].
			this.toolbarApaVia.Items.Add("-");			
			
			this.toolbarApaVia.Items.Add(this.iconosApaVia.Images[5]);
			this.toolbarApaVia.Items[7].Alignment = ToolStripItemAlignment.Left;
			this.toolbarApaVia.Items[7].Click += new System.EventHandler(AcercaDe);
			this.toolbarApaVia.Items[7].ToolTipText = Properties.Resources.Barra_Herramientas_Hint_Acerca_De;
			
        	//Crear barra de estado

        	statusApaVia.Items.Add(".NET 4.5");
			
		  	// A Spring label takes up the spare width of the strip, which pushes the count label
		  	// to the right edge. Its text is the current UI culture name, for example "es-ES".
		  	ToolStripStatusLabel spring = new ToolStripStatusLabel(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
		  	spring.Spring = true;
		  	statusApaVia.Items.Add(spring);
		  	
		  	// The resource string is a format with one placeholder for the row count. "D0" prints
		  	// the integer with no padding, so 12 rows give "12".
		  	statusApaVia.Items.Add(string.Format(Properties.Resources.Barra_Estado_Numero_Aparatos_Via, this.listaApaVia.Items.Count.ToString("D0")));
		  	
		  	//Localizar textos de controles

		  	this.VolcarIstram.Text = Properties.Resources.Boton_Volcar_A_Istram;
		  	// The window title and the button caption are set from resources after the controls
		  	// are built, so they follow the current UI culture.
		  	this.Text = Properties.Resources.Titulo_Ventana;
		}
		
		//===============================================================
		
		//Abrir archivos de aparatos de vía
		
		private void AnadirArchivosApvDeCarpetaAListaApaVia(string carpeta)
		{
			//Comprobar que carpeta pasada como argumento es válida

			if(Directory.Exists(carpeta) == false)
				return;
			
			//Añadir carpeta a lista de carpetas

			listaLib.Items.Add(carpeta);

			//Leer archivos de aparatos de vía en carpeta

			foreach (string archivo_apv in Directory.GetFiles(carpeta,"*.apv")) 
			{
				// A fresh record is made for each file found. On Windows, a three-letter extension
				// pattern such as "*.apv" also matches longer extensions that begin with those
				// letters, such as ".apvx".
				DefAparatoVia aparato = new DefAparatoVia();
				// The file name is the text after the last separator and the folder the text
				// before it. "C:\Ispol\lib\d1.apv" gives "d1.apv" and "C:\Ispol\lib". The folder
				// string is stored in SubItems[1], and BorrarCarpetaConAparatosDeVia compares it
				// with the listed folder.
				aparato.archivo = archivo_apv.Remove(0,archivo_apv.LastIndexOf(Path.DirectorySeparatorChar)+1);
				// The folder is rebuilt from the same path that GetFiles returned, so folder,
				// separator and file name joined again equal archivo_apv. That joined string is
				// the row Name that ContainsKey checks below, which stops the same file from being
				// added twice.
				aparato.carpeta = archivo_apv.Remove(archivo_apv.LastIndexOf(Path.DirectorySeparatorChar));

				//Añadir a lista aparatos que no se han leido antes
				
				if(listaApaVia.Items.ContainsKey(archivo_apv) == false)
				{
					// listaAparatos and the rows of listaApaVia are kept in the same order, so
					// index i in one is the same device in the other. Every add appends to both,
					// and every delete removes the same index from both. Code elsewhere reads
					// listaAparatos[row index], so adding to only one list shifts every later
					// lookup. A file that fails to read is added to neither.
					if(LeerArchivoDeAparatoDeVia(aparato.carpeta,aparato.archivo,ref aparato))
					{
						// The record is added only when the read succeeds. The row is appended
						// right after, so the record's index in listaAparatos equals the row's
						// index in listaApaVia.
						this.listaAparatos.Add(aparato);
						// AnadirAparatoAListaApaVia does not refresh the column widths or the
						// status count. Callers that run after Load do that themselves.
						AnadirAparatoAListaApaVia(aparato);
					}
				}
			}
		}
		
		//---------------------------------------------------------------

		//Leer parámetros de archivo de aparato de vía

		private bool LeerArchivoDeAparatoDeVia(string subcarpeta, string nombre, ref DefAparatoVia aparato)
		{
			// The path is the folder, one separator and the file name, the same form used as the
			// row Name.
			string archivo = subcarpeta + Path.DirectorySeparatorChar + nombre;
				
			// Any exception in the read lands in the catch below: a missing file, an empty data
			// line, a missing space in a sleeper line or an unparsable number. The record keeps
			// whatever fields were set before the failure. AnadirArchivosApvDeCarpetaAListaApaVia
			// drops it, but the new and edit handlers add it whatever this method returns.
			try
			{
			    using (StreamReader sr = new StreamReader(archivo))
			    {				    
				    int i=0;
				    
			        // Peek returns -1 only at the end of the stream. The loop therefore runs until
			        // the file ends or a FIN line breaks out of it.
			        while (sr.Peek() >= 0) 
			        {
			        	//Omitir primera línea

			        	if(i < 1)
			        		sr.ReadLine();
			        	
			        	//Leer descripción

			        	if(i == 1)
			        	{
			        		// Peek has just confirmed that data remains, so ReadLine does not
			        		// return null here.
			        		aparato.descripcion = sr.ReadLine();
			        		
			        		//Eliminar posibles caracteres '#' al principio y final de la línea

							aparato.descripcion = aparato.descripcion.TrimStart(new char[]{' ','#'});
							// Spaces and '#' characters are stripped from both ends, so "## Switch
							// 1 ##" becomes "Switch 1".
							aparato.descripcion = aparato.descripcion.TrimEnd(new char[]{' ','#'});
			        	}
			        	
			        	//Leer valores de aparato de vía
				        
				        if(i > 1)
				        {
				        	//Leer línea
				        	
				        	string linea = sr.ReadLine();
				        	
				        	//Omitir líneas que empiezan por '#' (Comentarios)

				        	if(linea[0] == '#')
				        	{
				        		// continue skips the i++ at the bottom of the loop, so the counter
				        		// is advanced here. An empty line has no first character, so the
				        		// '#' test above throws and the whole file is rejected.
				        		i++;
				        		continue;
				        	}
				        	
				        	// TG 0.2018724469984328
							// RD 0.1996108991590504
							// L 25.00
							// LD 30.00
							// C 10.80
							// AD 65.80
							// D 0
							// E 2.50
							// GD 44.50
							// GA 19.93698999519533
							// GR 0.00 	
							// FIN
				        	//Eliminar espacios iniciales y finales
				        	
				        	linea = linea.TrimStart(new char[]{' '});
				        	// Only spaces are trimmed. A line with tabs around the tag is
				        	// therefore not matched by the tag tests below, because StartsWith is
				        	// exact.
				        	linea = linea.TrimEnd(new char[]{' '});
				        	
				        	//Final de archivo

				        	if(linea == "FIN")
				        		break;
							
				        	//Tangente

				        	if(linea.StartsWith("TG"))
							{
								// Several of the tag tests below end in a space ("L ", "C ", "GR
								// "), which keeps "L " from matching "LD" and "GR " from matching
								// "GR1". TrimStart removes any leading run of the listed
								// characters, so "TG 0.25" leaves "0.25". The text goes through
								// Program.ReemplazarSiSeparadorDecimalComa with true before
								// double.Parse, which uses the current culture.
								aparato.tangente = double.Parse(Program.ReemplazarSiSeparadorDecimalComa(linea.TrimStart(new char[]{'T','G',' '}),true));
								// This stores the file line number counting from 1, so it is never
								// 0 once TG has been read. A value of 0 therefore means "not
								// read", which the tangent and angle fallback after the loop and
								// the listing both test.
								aparato.linea_tangente_leida = i+1;
							}
				        	
				        	//Ángulo

				        	if(linea.StartsWith("RD"))
							{
								aparato.angulo = double.Parse(Program.ReemplazarSiSeparadorDecimalComa(linea.TrimStart(new char[]{'R','D',' '}),true));
								// The angle is stored as read from the file. Math.Tan and
								// Math.Atan after the loop treat it as radians.
								aparato.linea_angulo_leido = i+1;
							}
				        	
				        	//Longitud total

				        	if(linea.StartsWith("L "))
							{
								// "L 25.00" yields 25.00. The trailing space in the tag keeps "LD"
								// lines out of this branch.
								aparato.longitud_total = double.Parse(Program.ReemplazarSiSeparadorDecimalComa(linea.TrimStart(new char[]{'L',' '}),true));
							}
				        	
				        	//Longitud total desviada

				        	if(linea.StartsWith("LD"))
							{
								// Besides the value, a flag records that an LD line was present in
								// the file.
								aparato.longitud_total_desviada = double.Parse(Program.ReemplazarSiSeparadorDecimalComa(linea.TrimStart(new char[]{'L','D',' '}),true));
								aparato.leido_longitud_total_desviada = true;
							}
				        	
				        	//Longitud centro talón

				        	if(linea.StartsWith("C "))
							{
								// Both the "C " and "A " tags write longitud_centro_talon. If a
								// file has both, the one that comes later wins.
								aparato.longitud_centro_talon = double.Parse(Program.ReemplazarSiSeparadorDecimalComa(linea.TrimStart(new char[]{'C',' '}),true));
							}

				        	if(linea.StartsWith("A "))
							{
								aparato.longitud_centro_talon = double.Parse(Program.ReemplazarSiSeparadorDecimalComa(linea.TrimStart(new char[]{'A',' '}),true));
							}
				        	
				        	//Longitud centro talón desviada

				        	if(linea.StartsWith("AD"))
							{
								// The flag records that the branch-side heel length came from the
								// file. When it is absent, the value is filled from
								// longitud_centro_talon after the loop.
								aparato.longitud_centro_talon_desviada = double.Parse(Program.ReemplazarSiSeparadorDecimalComa(linea.TrimStart(new char[]{'A','D',' '}),true));
								aparato.leido_longitud_centro_talon_desviada = true;
							}
				        	
				        	//Tipo de línea a dibujar

				        	if(linea.StartsWith("D "))
							{
								// This value is parsed as an integer with no separator
								// replacement. "D 0" gives 0, and a decimal such as "D 1.5"
								// throws, which rejects the file.
								aparato.tipo_linea_dibujo = int.Parse(linea.TrimStart(new char[]{'D',' '}));
							}
				        	
				        	//Ancho

				        	if(linea.StartsWith("E "))
							{
								// "E 2.50" gives a width of 2.50.
								aparato.ancho = double.Parse(Program.ReemplazarSiSeparadorDecimalComa(linea.TrimStart(new char[]{'E',' '}),true));
							}
				        	
				        	//Distancia JCA a ejes origen
				        	
				        	if(linea.StartsWith("GD "))
							{
								// After the tag, the value runs to the next space, so any trailing
								// text on the line is dropped: "GD 44.50 m" gives "44.50".
								string valor = linea.TrimStart(new char[]{'G','D',' '});
								if(valor.IndexOf(' ') != -1) valor = valor.Remove(valor.IndexOf(' '));
								valor = Program.ReemplazarSiSeparadorDecimalComa(valor,true);
								
								aparato.distancia_jca_origen = double.Parse(valor);
							}

				        	//Ángulo de JCA a ejes origen

				        	if(linea.StartsWith("GA"))
							{
								// The value is cut at the first space in the same way: "GA 19.9 x"
								// gives "19.9".
								string valor = linea.TrimStart(new char[]{'G','A',' '});
								if(valor.IndexOf(' ') != -1) valor = valor.Remove(valor.IndexOf(' '));
								valor = Program.ReemplazarSiSeparadorDecimalComa(valor,true);
								
								aparato.angulo_origen = double.Parse(valor);
							}

				        	//Radio interior

				        	if(linea.StartsWith("GR "))
							{
								// The value runs to the next space, as for GD. The tag's trailing
								// space keeps "GR1" lines out of this branch.
								string valor = linea.TrimStart(new char[]{'G','R',' '});
								if(valor.IndexOf(' ') != -1) valor = valor.Remove(valor.IndexOf(' '));
								valor = Program.ReemplazarSiSeparadorDecimalComa(valor,true);
								
								aparato.radio_interior = double.Parse(valor);
							}
				        	
				        	//Longitud clotoide final

				        	if(linea.StartsWith("GCL2"))
							{
								// The four-character tag is cut by position, then the value runs
								// to the next space, if there is one, as for GD.
								string valor = linea.Remove(0,4).TrimStart(new char[]{' '});
								if(valor.IndexOf(' ') != -1) valor = valor.Remove(valor.IndexOf(' '));
								valor = Program.ReemplazarSiSeparadorDecimalComa(valor,true);
								
								aparato.longitud_clotoide_final = double.Parse(valor);
							}
				        	
				        	//Radio inicio clotoide

				        	if(linea.StartsWith("GCR1"))
							{
								// The four-character tag is removed by position, then leading
								// spaces are trimmed and the value ends at the next space.
								string valor = linea.Remove(0,4).TrimStart(new char[]{' '});
								if(valor.IndexOf(' ') != -1) valor = valor.Remove(valor.IndexOf(' '));
								valor = Program.ReemplazarSiSeparadorDecimalComa(valor,true);
								
								aparato.radio_inicio_clotoide = double.Parse(valor);
							}
				        	
				        	//Parámetro clotoide inicial

				        	if(linea.StartsWith("GCA1"))
							{
								// The value is parsed like GCR1: the first four characters are
								// cut, then the text runs to the next space.
								string valor = linea.Remove(0,4).TrimStart(new char[]{' '});
								if(valor.IndexOf(' ') != -1) valor = valor.Remove(valor.IndexOf(' '));
								valor = Program.ReemplazarSiSeparadorDecimalComa(valor,true);
								
								aparato.parametro_clotoide_inicio = double.Parse(valor);
							}
				        	
				        	//Parámetro clotoide final

				        	if(linea.StartsWith("GCA2"))
							{
								// The value is parsed like GCA1, but it sets the final parameter
								// rather than the starting one.
								string valor = linea.Remove(0,4).TrimStart(new char[]{' '});
								if(valor.IndexOf(' ') != -1) valor = valor.Remove(valor.IndexOf(' '));
								valor = Program.ReemplazarSiSeparadorDecimalComa(valor,true);
								
								aparato.parametro_clotoide_final = double.Parse(valor);
							}

				        	//Radio circulo anterior

				        	if(linea.StartsWith("GR1"))
							{
								// This tag has three characters, so three are cut. "GR1 150.0"
								// gives 150.0.
								string valor = linea.Remove(0,3).TrimStart(new char[]{' '});
								if(valor.IndexOf(' ') != -1) valor = valor.Remove(valor.IndexOf(' '));
								valor = Program.ReemplazarSiSeparadorDecimalComa(valor,true);
								
								aparato.radio_circulo_anterior = double.Parse(valor);
							}
				        	
				        	//Radio final segunda clotoide

				        	if(linea.StartsWith("GCR2"))
							{
								// The value is parsed the same way as the other four-character G
								// tags.
								string valor = linea.Remove(0,4).TrimStart(new char[]{' '});
								if(valor.IndexOf(' ') != -1) valor = valor.Remove(valor.IndexOf(' '));
								valor = Program.ReemplazarSiSeparadorDecimalComa(valor,true);
								
								aparato.radio_fin_clotoide_segunda = double.Parse(valor);
							}
				        	
				        	//Distancia de JCA al inico del círculo anterior

				        	if(linea.StartsWith("GDR1"))
							{
								// "GDR1" does not start with "GD ", so only this branch handles
								// such lines.
								string valor = linea.Remove(0,4).TrimStart(new char[]{' '});
								if(valor.IndexOf(' ') != -1) valor = valor.Remove(valor.IndexOf(' '));
								valor = Program.ReemplazarSiSeparadorDecimalComa(valor,true);
								
								aparato.distancia_jca_inicio_radio_anterior = double.Parse(valor);
							}
				        	
				        	//Traviesas en talón principal
				        	
				        	if(linea.StartsWith("TTP"))
							{
				        		// At most Tamanos.MaxTraviesas entries are kept, and any further
				        		// TTP lines are ignored. The fixed-size array is allocated when
				        		// the first entry arrives, so the array stays as it was when a
				        		// file has no TTP line.
				        		if(aparato.numero_traviesas_talon_principal < Tamanos.MaxTraviesas)
				        		{
				        			if(aparato.numero_traviesas_talon_principal == 0)
				        				aparato.traviesas_talon_principal = new DefTraviesas[Tamanos.MaxTraviesas];
				        			
				        			aparato.traviesas_talon_principal[aparato.numero_traviesas_talon_principal] = new DefTraviesas();
				        			
				        			// The index is the text between the tag and the next space.
				        			// With no space after the index, IndexOf returns -1, Remove
				        			// throws and the file is rejected.
				        			string valor = linea.Remove(0,3).TrimStart(new char[]{' '});
				        			valor = valor.Remove(valor.IndexOf(' '));
				        			aparato.traviesas_talon_principal[aparato.numero_traviesas_talon_principal].indice = int.Parse(valor);
				        			
				        			valor = linea.Remove(0,3).TrimStart(new char[]{' '});
				        			// The pk is everything from that space on. double.Parse
				        			// accepts the leading space by default, so "TTP 3 12.5" gives
				        			// index 3 and pk 12.5.
				        			valor = Program.ReemplazarSiSeparadorDecimalComa(valor.Remove(0,valor.IndexOf(' ')),true);
				        			aparato.traviesas_talon_principal[aparato.numero_traviesas_talon_principal].pk = double.Parse(valor);
				        			
				        			aparato.numero_traviesas_talon_principal++;
				        		}
							}
				        	
				        	//Traviesas en talón desviado
				        	
				        	if(linea.StartsWith("TTD"))
							{
				        		// Entries are added the same way as TTP entries, up to
				        		// Tamanos.MaxTraviesas, with the array allocated at the first one.
				        		// Each line holds three space-separated fields: index, pk and
				        		// angle.
				        		if(aparato.numero_traviesas_talon_desvio < Tamanos.MaxTraviesas)
				        		{
				        			if(aparato.numero_traviesas_talon_desvio == 0)
				        				aparato.traviesas_talon_desvio = new DefTraviesas[Tamanos.MaxTraviesas];
				        			
				        			aparato.traviesas_talon_desvio[aparato.numero_traviesas_talon_desvio] = new DefTraviesas();
				        			
				        			string valor = linea.Remove(0,3).TrimStart(new char[]{' '});
				        			// The text up to the first space after the tag is the integer
				        			// index.
				        			valor = valor.Remove(valor.IndexOf(' '));
				        			aparato.traviesas_talon_desvio[aparato.numero_traviesas_talon_desvio].indice = int.Parse(valor);
				        			
				        			valor = linea.Remove(0,3).TrimStart(new char[]{' '});
				        			// The index and the spaces after it are dropped, and the text
				        			// up to the following space is the pk. A line with only two
				        			// fields makes IndexOf return -1 and throws.
				        			valor = valor.Remove(0,valor.IndexOf(' ')).TrimStart(new char[]{' '});
				        			valor = Program.ReemplazarSiSeparadorDecimalComa(valor.Remove(valor.IndexOf(' ')),true);
				        			aparato.traviesas_talon_desvio[aparato.numero_traviesas_talon_desvio].pk = double.Parse(valor);
				        			
				        			valor = linea.Remove(0,3).TrimStart(new char[]{' '});
				        			valor = valor.Remove(0,valor.IndexOf(' ')).TrimStart(new char[]{' '});
				        			// The angle is everything after the second field. For example,
				        			// "TTD 2 10.0 0.05" gives index 2, pk 10.0 and angle 0.05.
				        			valor = Program.ReemplazarSiSeparadorDecimalComa(valor.Remove(0,valor.IndexOf(' ')).TrimStart(new char[]{' '}),true);
				        			aparato.traviesas_talon_desvio[aparato.numero_traviesas_talon_desvio].angulo = double.Parse(valor);
				        			
				        			aparato.numero_traviesas_talon_desvio++;
				        		}
							}
				        	
				        	//Leer matrícula

				        	if(linea.StartsWith("M "))
							{
								// The tag letter is removed, then spaces are trimmed from both
								// ends. The first character of the result decides the diagram, the
								// listing row and the defaults applied after the loop.
								aparato.matricula = linea.Remove(0,1).TrimStart(new char[]{' '}).TrimEnd(new char[]{' '});
							}
				        }
				        
				        // Every data line increments the counter, so linea_tangente_leida and
				        // linea_angulo_leido get the true line number.
				        i++;
			        }

			        //Si no se ha leido longitud de centro talón en desvío, asignar el valor de centro talón en principal
			        
			        if(aparato.longitud_centro_talon_desviada == DefAparatoVia.Sin_Valor)
			        	aparato.longitud_centro_talon_desviada = aparato.longitud_centro_talon;
			        
			        //Si no se ha leido longitud total en desvío, asignar el valor de la longitud total

			        if(aparato.matricula[0] == 'T' && aparato.longitud_total_desviada == DefAparatoVia.Sin_Valor)
			        	aparato.longitud_total_desviada = aparato.longitud_total;

			        //Cálculo tangente y ángulo

			        if(aparato.matricula[0] != 'C')
			        {
				        // After the loop, a missing branch-side heel length takes the main value,
				        // and for a matricula starting with 'T' a missing branch total length
				        // takes the total length. Here, for any matricula not starting with 'C', a
				        // missing tangent comes from the angle and a missing angle from the
				        // tangent, both in radians. For example, RD 0.5 with no TG gives a tangent
				        // of tan(0.5) ≈ 0.5463. An empty or null matricula makes these index tests
				        // throw, and the file is rejected.
				        if(aparato.linea_tangente_leida == 0)
				        	aparato.tangente = Math.Tan(aparato.angulo);
				        
				        if(aparato.linea_angulo_leido == 0)
				        	aparato.angulo = Math.Atan(aparato.tangente);
			        }
			    }
			}
			catch (Exception E)
			{
				// The message shows the full exception text, including its type and stack, and the
				// file path is the caption. The caller then decides what to do with the partly
				// filled record.
				MessageBox.Show(Properties.Resources.Texto_Error + ": " + E.ToString(),archivo,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}
			
			// Reaching this point means every line up to FIN or the end of the file parsed without
			// an exception.
			return true;
		}
			
		//---------------------------------------------------------------

		//Añadir aparato de vía a lista de aparatos de vía

		private void AnadirAparatoAListaApaVia(DefAparatoVia aparato)
		{
			// The row has the file name as its text and 23 subitems, one per column in the order
			// set in Load. Its Name is the full path, which AnadirArchivosApvDeCarpetaAListaApaVia
			// uses to find rows already added.
			ListViewItem E;
			string traviesas;
			
			//Crear nueva fila

			E = new ListViewItem(aparato.archivo);
			E.Name = aparato.carpeta + Path.DirectorySeparatorChar + aparato.archivo;
			E.SubItems.Add(aparato.carpeta);
			E.SubItems.Add(aparato.descripcion);
			
			// A field equal to DefAparatoVia.Sin_Valor gets an empty cell. Code that reads the
			// cells treats "" as "no value" and skips drawing it.
			if(aparato.tangente == DefAparatoVia.Sin_Valor)
			{
				E.SubItems.Add("");
			}
			else
			{
				// A tangent with a fractional part is printed with seven decimals and its trailing
				// zeros trimmed: 0.25 gives "0.2500000", then "0.25". A whole value such as 1 uses
				// plain ToString and gives "1". The text then goes through
				// Program.ReemplazarSiSeparadorDecimalComa with false.
				if(aparato.tangente - (int)aparato.tangente != 0)
					E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.tangente.ToString("F7").TrimEnd(new char[]{'0'}),false));
				else
					E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.tangente.ToString(),false));
			}
			
			if(aparato.angulo == DefAparatoVia.Sin_Valor)
			{
				E.SubItems.Add("");
			}
			else
			{
				// The angle is formatted by the same rule as the tangent, seven decimals with
				// trailing zeros removed.
				if(aparato.angulo - (int)aparato.angulo != 0)
					E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.angulo.ToString("F7").TrimEnd(new char[]{'0'}),false));
				else
					E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.angulo.ToString(),false));
			}

			// The lengths and the other values use plain ToString, the shortest form that
			// round-trips, so 25.00 in the file shows as "25".
			if(aparato.longitud_total == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.longitud_total.ToString(),false));

			if(aparato.longitud_total_desviada == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.longitud_total_desviada.ToString(),false));

			if(aparato.longitud_centro_talon == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.longitud_centro_talon.ToString(),false));

			if(aparato.longitud_centro_talon_desviada == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.longitud_centro_talon_desviada.ToString(),false));

			if(aparato.ancho == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.ancho.ToString(),false));

			if(aparato.distancia_jca_origen == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.distancia_jca_origen.ToString(),false));

			if(aparato.angulo_origen == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.angulo_origen.ToString(),false));

			if(aparato.radio_interior == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.radio_interior.ToString(),false));

			if(aparato.radio_inicio_clotoide == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.radio_inicio_clotoide.ToString(),false));

			if(aparato.parametro_clotoide_inicio == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.parametro_clotoide_inicio.ToString(),false));

			if(aparato.longitud_clotoide_final == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.longitud_clotoide_final.ToString(),false));

			if(aparato.parametro_clotoide_final == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.parametro_clotoide_final.ToString(),false));

			if(aparato.radio_fin_clotoide_segunda == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.radio_fin_clotoide_segunda.ToString(),false));

			if(aparato.radio_circulo_anterior == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.radio_circulo_anterior.ToString(),false));

			if(aparato.distancia_jca_inicio_radio_anterior == DefAparatoVia.Sin_Valor)
				E.SubItems.Add("");
			else
				E.SubItems.Add(Program.ReemplazarSiSeparadorDecimalComa(aparato.distancia_jca_inicio_radio_anterior.ToString(),false));

			// A drawing line type of 0 shows as an empty cell rather than "0".
			if(aparato.tipo_linea_dibujo == 0)
				E.SubItems.Add("");
			else
				E.SubItems.Add(aparato.tipo_linea_dibujo.ToString());
			
			// Main-heel sleepers are joined as "index  pk" with " | " between entries. Entries (3,
			// 12.5) and (4, 13) give "3  12.5 | 4  13".
			traviesas = "";
			
			for(int i=0;i<aparato.numero_traviesas_talon_principal;i++)
			{
				traviesas = traviesas + aparato.traviesas_talon_principal[i].indice.ToString() + "  " + aparato.traviesas_talon_principal[i].pk.ToString();
				if(i < aparato.numero_traviesas_talon_principal - 1)
					traviesas += " | ";
			}

			E.SubItems.Add(traviesas);

			traviesas = "";
			
			for(int i=0;i<aparato.numero_traviesas_talon_desvio;i++)
			{
				// Branch-heel sleepers add the angle as a third field, so (2, 10, 0.05) gives "2
				// 10  0.05".
				traviesas = traviesas + aparato.traviesas_talon_desvio[i].indice.ToString() + "  " + aparato.traviesas_talon_desvio[i].pk.ToString() + "  " + aparato.traviesas_talon_desvio[i].angulo.ToString();
				if(i < aparato.numero_traviesas_talon_desvio - 1)
					traviesas += " | ";
			}

			E.SubItems.Add(traviesas);

			// The matricula must stay the last cell. The listing reads the device type from the
			// first character of the last subitem.
			E.SubItems.Add(aparato.matricula);
			
			// The row colour alternates between two light blues by the order rows are added. Later
			// deletions do not recolour the remaining rows.
			if(par == true)
				E.BackColor = Color.FromArgb(0xF0, 0xFF, 0xFF);
			else
				E.BackColor = Color.FromArgb(0xE6, 0xF0, 0xFF);

			// par is a field, so the alternation carries on across folders and across later
			// additions.
			par = !par;

			//Añadir nueva fila a lista
			
			listaApaVia.Items.Add(E);
		}
		
		//---------------------------------------------------------------

		//Copiar imagen a partir de otra

		private void CopiarImagen(PictureBox destino, PictureBox origen)
		{
            // The copy is a new bitmap, so the image then drawn on and later disposed is separate
            // and the template PictureBox keeps its own image. origen.Image must not be null.
			destino.Image = new Bitmap(origen.Image);
		}

		//---------------------------------------------------------------

		//Mostrar imagen de aparato de vía seleccionado

		private void MuestraImagenAparatoVia()
		{
			// Each label drawn on the diagram has three locals: its text, its anchor point in
			// image pixels and its rotation in degrees. The value texts come from the row's cells,
			// so they show the list's formatting. A label whose text is still "" at the end is not
			// drawn.
			string tg;
			PointF c_tg;
			float a_tg;
			string longitud_total;
			PointF c_longitud_total;
			float a_longitud_total;
			string longitud_total_desviada;
			PointF c_longitud_total_desviada;
			float a_longitud_total_desviada;
			string longitud_centro_talon;
			PointF c_longitud_centro_talon;
			float a_longitud_centro_talon;
			string longitud_centro_talon_desviada;
			PointF c_longitud_centro_talon_desviada;
			float a_longitud_centro_talon_desviada;
			string ancho;
			PointF c_ancho;
			float a_ancho;
			string distancia_jca_origen;
			PointF c_distancia_jca_origen;
			float a_distancia_jca_origen;
			string angulo_origen;
			PointF c_angulo_origen;
			float a_angulo_origen;
			string radio_interior;
			PointF c_radio_interior;
			float a_radio_interior;
			string radio_inicio_clotoide;
			PointF c_radio_inicio_clotoide;
			float a_radio_inicio_clotoide;
			string parametro_inicial;
			PointF c_parametro_inicial;
			float a_parametro_inicial;
			string longitud_clotoide_final;
			PointF c_longitud_clotoide_final;
			float a_longitud_clotoide_final;
			string parametro_final;
			PointF c_parametro_final;
			float a_parametro_final;
			string radio_fin_clotoide_segunda;
			PointF c_radio_fin_clotoide_segunda;
			float a_radio_fin_clotoide_segunda;
			string radio_circulo_anterior;
			PointF c_radio_circulo_anterior;
			float a_radio_circulo_anterior;
			
			// These four descriptive captions stay empty unless the chosen diagram branch sets
			// them. The 'T' branches leave the joint caption empty, and the other branch leaves
			// all four empty.
			string desc_centro_matematico;
			PointF c_desc_centro_matematico;
			float a_desc_centro_matematico;
			string desc_principal;
			PointF c_desc_principal;
			float a_desc_principal;
			string desc_desvio;
			PointF c_desc_desvio;
			float a_desc_desvio;
			string desc_junta_contraguja;
			PointF c_desc_junta_contraguja;
			float a_desc_junta_contraguja;

			//Limpiar etiqueta de texto de matrícula
			
			this.labelMatricula.Text = "";
			
			//Eliminar imagen si existe
			
			if(imagenApaVia.Image != null)
			{
				// The previous bitmap is disposed before anything else, so when there is no
				// selection or the matricula is invalid, the picture is left empty.
				imagenApaVia.Image.Dispose();
				imagenApaVia.Image = null;
			}
			
			//Si no hay aparatos en la lista de aparatos, salir
			
			if(this.listaApaVia.SelectedIndices.Count == 0)
				return;
			
			//Obtener índice del aparato de vía seleccionado
			
			int i = this.listaApaVia.SelectedIndices[0];
			
			//Obtener aparato de vía para conocer matrícula
			
			DefAparatoVia aparato = this.listaAparatos[i];
			
			//Comprobar matrícula del aparato de vía

			if(DefAparatoVia.MatriculaValida(aparato.matricula) == false)
			{
				// When DefAparatoVia.MatriculaValida rejects the matricula, a warning is shown and
				// no diagram is drawn.
				MessageBox.Show(string.Format(Properties.Resources.Error_Matricula_Invalida, aparato.matricula), aparato.matricula, MessageBoxButtons.OK ,MessageBoxIcon.Warning);
				return;
			}

			//---------------------------------------------------------------
			
			tg = this.listaApaVia.Items[i].SubItems[3].Text;
			// Cells 3 to 18 give the value texts. Each anchor starts at (0,0) with angle 0 until
			// the branch below places it.
			c_tg = new PointF(0,0);
			a_tg = 0;
			
			longitud_total = this.listaApaVia.Items[i].SubItems[5].Text;
			c_longitud_total = new PointF(0,0);
			a_longitud_total = 0;
			
			longitud_total_desviada = this.listaApaVia.Items[i].SubItems[6].Text;
			c_longitud_total_desviada = new PointF(0,0);
			a_longitud_total_desviada = 0;
			
			longitud_centro_talon = this.listaApaVia.Items[i].SubItems[7].Text;
			c_longitud_centro_talon = new PointF(0,0);
			a_longitud_centro_talon = 0;
			
			longitud_centro_talon_desviada = this.listaApaVia.Items[i].SubItems[8].Text;
			c_longitud_centro_talon_desviada = new PointF(0,0);
			a_longitud_centro_talon_desviada = 0;
			
			ancho = this.listaApaVia.Items[i].SubItems[9].Text;
			c_ancho = new PointF(0,0);
			a_ancho = 0;
			
			distancia_jca_origen = this.listaApaVia.Items[i].SubItems[10].Text;
			c_distancia_jca_origen = new PointF(0,0);
			a_distancia_jca_origen = 0;
			
			angulo_origen = this.listaApaVia.Items[i].SubItems[11].Text;
			c_angulo_origen = new PointF(0,0);
			a_angulo_origen = 0;
			
			radio_interior = this.listaApaVia.Items[i].SubItems[12].Text;
			c_radio_interior = new PointF(0,0);
			a_radio_interior = 0;
			
			radio_inicio_clotoide = this.listaApaVia.Items[i].SubItems[13].Text;
			c_radio_inicio_clotoide = new PointF(0,0);
			a_radio_inicio_clotoide = 0;
			
			parametro_inicial = this.listaApaVia.Items[i].SubItems[14].Text;
			c_parametro_inicial = new PointF(0,0);
			a_parametro_inicial = 0;
			
			longitud_clotoide_final = this.listaApaVia.Items[i].SubItems[15].Text;
			c_longitud_clotoide_final = new PointF(0,0);
			a_longitud_clotoide_final = 0;
			
			parametro_final = this.listaApaVia.Items[i].SubItems[16].Text;
			c_parametro_final = new PointF(0,0);
			a_parametro_final = 0;
			
			radio_fin_clotoide_segunda = this.listaApaVia.Items[i].SubItems[17].Text;
			c_radio_fin_clotoide_segunda = new PointF(0,0);
			a_radio_fin_clotoide_segunda = 0;
			
			radio_circulo_anterior = this.listaApaVia.Items[i].SubItems[18].Text;
			c_radio_circulo_anterior = new PointF(0,0);
			a_radio_circulo_anterior = 0;
			
			//---------------------------------------------------------------
			
			desc_centro_matematico = "";
			// Empty captions mark "not used by this diagram". The drawing step tests each one
			// before drawing.
			c_desc_centro_matematico = new PointF(0,0);
			a_desc_centro_matematico = 0;
			
			desc_principal = "";
			c_desc_principal = new PointF(0,0);
			a_desc_principal = 0;
			
			desc_desvio = "";
			c_desc_desvio = new PointF(0,0);
			a_desc_desvio = 0;
			
			desc_junta_contraguja = "";
			c_desc_junta_contraguja = new PointF(0,0);
			a_desc_junta_contraguja = 0;
			
			//Seleccionar imagen de aparato

			if(aparato.matricula[0] == 'D' || aparato.matricula[0] == 'E')
			{
				// Matriculas starting with 'D' or 'E' use the turnout diagrams. A negative tangent
				// selects esquemaDesvioI, and zero or positive selects esquemaDesvioD.
				if(aparato.tangente < 0)
				{
					CopiarImagen(imagenApaVia, esquemaDesvioI);
					
					c_tg.X = 123;
					c_tg.Y = 70;
					a_tg = 70;
					// labelMatricula serves as a ruler: after its text is set, its client width
					// gives the text's length on screen. The anchor is moved back by that length
					// along the rotation, so the text ends at the nominal point. With width 60 at
					// 70°, (123,70) becomes about (102.5, 13.6).
					this.labelMatricula.Text = tg;
					c_tg.X = c_tg.X - this.labelMatricula.ClientSize.Width * (float)Math.Cos(a_tg * Math.PI / 180);
					c_tg.Y = c_tg.Y - this.labelMatricula.ClientSize.Width * (float)Math.Sin(a_tg * Math.PI / 180);
					
					c_longitud_total.X = 212;
					c_longitud_total.Y = 150;
					a_longitud_total = 90;
					
					c_longitud_centro_talon.X = 187;
					c_longitud_centro_talon.Y = 120;
					a_longitud_centro_talon = 90;
					
					c_longitud_centro_talon_desviada.X = 75;
					c_longitud_centro_talon_desviada.Y = 170;
					a_longitud_centro_talon_desviada = 70;
					// The same ruler shift is applied to the branch-side heel length at 70°. The
					// label is not cleared here, and the matricula text overwrites it at the end.
					this.labelMatricula.Text = longitud_centro_talon_desviada;
					c_longitud_centro_talon_desviada.Y = c_longitud_centro_talon_desviada.Y - this.labelMatricula.ClientSize.Width * (float)Math.Sin(a_longitud_centro_talon_desviada * Math.PI / 180);
					c_longitud_centro_talon_desviada.X = c_longitud_centro_talon_desviada.X - this.labelMatricula.ClientSize.Width * (float)Math.Cos(a_longitud_centro_talon_desviada * Math.PI / 180);
						
					// The origin distance is shown as "0" when the cell is empty or the value is
					// exactly 0, so this label is always drawn.
					if(distancia_jca_origen == "" || aparato.distancia_jca_origen == 0)
						distancia_jca_origen = "0";
					
					c_distancia_jca_origen.X = 160;
					
					// A negative origin distance is drawn lower, at y 291, than a zero or positive
					// one at y 275.
					if(aparato.distancia_jca_origen < 0)
						c_distancia_jca_origen.Y = 291;
					else
						c_distancia_jca_origen.Y = 275;
					
					if(angulo_origen == "")
						angulo_origen = "0";
						
					c_angulo_origen.X = 159;
					c_angulo_origen.Y = 240;
					
					// The radius text gets a resource caption and a line break. It is measured at
					// -18° to shift its anchor, and the ruler is then cleared.
					if(radio_interior != "")
					{
						radio_interior = Properties.Resources.Imagen_Radio + ":\n" + radio_interior;
						
						c_radio_interior.X = 100;
						c_radio_interior.Y = 248;
						a_radio_interior = -18;
						this.labelMatricula.Text = radio_interior;
						c_radio_interior.X = c_radio_interior.X - this.labelMatricula.ClientSize.Width * (float)Math.Cos(a_radio_interior * Math.PI / 180);
						c_radio_interior.Y = c_radio_interior.Y - this.labelMatricula.ClientSize.Width * (float)Math.Sin(a_radio_interior * Math.PI / 180);
						this.labelMatricula.Text = "";
					}
					
					if(radio_inicio_clotoide != "")
					{
						radio_inicio_clotoide = Properties.Resources.Imagen_Radio_Inicio + ":\n" + radio_inicio_clotoide;

						c_radio_inicio_clotoide.X = 205;
						c_radio_inicio_clotoide.Y = 275;
						a_radio_inicio_clotoide = 0;
					}
					
					if(parametro_inicial != "")
					{
						parametro_inicial = Properties.Resources.Imagen_Parametro + ": " + parametro_inicial;

						c_parametro_inicial.X = 205;
						c_parametro_inicial.Y = 260;
						a_parametro_inicial = 0;
					}
					
					// When the final clothoid length is present, the final parameter is blanked.
					// The two share the anchor (77,80), so only one of them is drawn.
					if(longitud_clotoide_final != "")
					{
						longitud_clotoide_final = Properties.Resources.Imagen_Clotoide + ": " + longitud_clotoide_final;

						c_longitud_clotoide_final.X = 77;
						c_longitud_clotoide_final.Y = 80;
						a_longitud_clotoide_final = 70;
						parametro_final = "";
					}
					
					if(parametro_final != "")
					{
						parametro_final = Properties.Resources.Imagen_Parametro + ": " + parametro_final;

						c_parametro_final.X = 77;
						c_parametro_final.Y = 80;
						a_parametro_final = 70;
					}
					
					// These two optional values are listed at x 205, below the starting-radius and
					// parameter texts at y 275 and y 260.
					if(radio_fin_clotoide_segunda != "")
					{
						radio_fin_clotoide_segunda = Properties.Resources.Imagen_Radio_Circulo_Anterior + ":\n" + radio_fin_clotoide_segunda;

						c_radio_fin_clotoide_segunda.X = 205;
						c_radio_fin_clotoide_segunda.Y = 230;
						a_radio_fin_clotoide_segunda = 0;
					}
					
					if(radio_circulo_anterior != "")
					{
						radio_circulo_anterior = Properties.Resources.Imagen_Distancia_JCA_Inicio_Radio_Anterior + ": " + radio_circulo_anterior;

						c_radio_circulo_anterior.X = 205;
						c_radio_circulo_anterior.Y = 215;
						a_radio_circulo_anterior = 0;
					}
					
					//---------------------------------------------------------------

					desc_centro_matematico = Properties.Resources.Texto_Esquema_Centro_Matemático;
					// The four descriptive captions have fixed positions on the esquemaDesvioI
					// image.
					c_desc_centro_matematico.X = 176;
					c_desc_centro_matematico.Y = 225;
					
					desc_principal = Properties.Resources.Texto_Esquema_Talon_Principal;
					c_desc_principal.X = 132;
					c_desc_principal.Y = 30;
					
					desc_desvio = Properties.Resources.Texto_Esquema_Talon_Desviada;
					c_desc_desvio.X = 72;
					c_desc_desvio.Y = 35;
					
					desc_junta_contraguja = Properties.Resources.Texto_Esquema_Junta_Contragujas;
					c_desc_junta_contraguja.X = 97;
					c_desc_junta_contraguja.Y = 282;
				}
				else
				{
					// The right-hand layout mirrors the left one with negative angles. Its value
					// labels are not shifted by text width, so the text starts at each anchor.
					CopiarImagen(imagenApaVia, esquemaDesvioD);
					
					c_tg.X = 130;
					c_tg.Y = 80;				
					a_tg = -70;
					
					c_longitud_total.X = 42;
					c_longitud_total.Y = 200;
					a_longitud_total = -90;
					
					c_longitud_centro_talon.X = 67;
					c_longitud_centro_talon.Y = 150;
					a_longitud_centro_talon = -90;
					
					c_longitud_centro_talon_desviada.X = 177;
					c_longitud_centro_talon_desviada.Y = 175;
					a_longitud_centro_talon_desviada = -70;
						
					if(distancia_jca_origen == "" || aparato.distancia_jca_origen == 0)
						distancia_jca_origen = "0";
					
					c_distancia_jca_origen.X = 60;
					
					if(aparato.distancia_jca_origen < 0)
						c_distancia_jca_origen.Y = 291;
					else
						c_distancia_jca_origen.Y = 275;
						
					// A zero or missing origin angle prints "0" at x 82. Any other value is
					// shifted left by its text width so that it ends at x 82: a 40-pixel-wide text
					// starts at x 42.
					if(angulo_origen == "" || aparato.angulo_origen == 0)
					{
						angulo_origen = "0";
						
						c_angulo_origen.X = 82;
					}
					else
					{
						this.labelMatricula.Text = angulo_origen;
						c_angulo_origen.X = 82;
						c_angulo_origen.X = c_angulo_origen.X - this.labelMatricula.ClientSize.Width;
						this.labelMatricula.Text = "";
					}
					
					c_angulo_origen.Y = 240;
					
					if(radio_interior != "")
					{
						radio_interior = Properties.Resources.Imagen_Radio + ":\n" + radio_interior;
						
						c_radio_interior.X = 141;
						c_radio_interior.Y = 244;
						a_radio_interior = 18;
					}
					
					if(radio_inicio_clotoide != "")
					{
						radio_inicio_clotoide = Properties.Resources.Imagen_Radio_Inicio + ":\n" + radio_inicio_clotoide;

						c_radio_inicio_clotoide.X = 0;
						c_radio_inicio_clotoide.Y = 275;
						a_radio_inicio_clotoide = 0;
					}
					
					if(parametro_inicial != "")
					{
						parametro_inicial = Properties.Resources.Imagen_Parametro + ": " + parametro_inicial;

						c_parametro_inicial.X = 0;
						c_parametro_inicial.Y = 260;
						a_parametro_inicial = 0;
					}
					
					if(longitud_clotoide_final != "")
					{
						longitud_clotoide_final = Properties.Resources.Imagen_Clotoide + ": " + longitud_clotoide_final;

						c_longitud_clotoide_final.X = 147;
						c_longitud_clotoide_final.Y = 170;
						a_longitud_clotoide_final = -70;
						// The final clothoid length again hides the final parameter, because both
						// use the anchor (147,170).
						parametro_final = "";
					}
					
					if(parametro_final != "")
					{
						parametro_final = Properties.Resources.Imagen_Parametro + ": " + parametro_final;

						c_parametro_final.X = 147;
						c_parametro_final.Y = 170;
						a_parametro_final = -70;
					}

					if(radio_fin_clotoide_segunda != "")
					{
						radio_fin_clotoide_segunda = Properties.Resources.Imagen_Radio_Circulo_Anterior + ":\n" + radio_fin_clotoide_segunda;

						c_radio_fin_clotoide_segunda.X = 0;
						c_radio_fin_clotoide_segunda.Y = 230;
						a_radio_fin_clotoide_segunda = 0;
					}
					
					if(radio_circulo_anterior != "")
					{
						radio_circulo_anterior = Properties.Resources.Imagen_Distancia_JCA_Inicio_Radio_Anterior + ": " + radio_circulo_anterior;

						c_radio_circulo_anterior.X = 0;
						c_radio_circulo_anterior.Y = 215;
						a_radio_circulo_anterior = 0;
					}
					
					//---------------------------------------------------------------

					desc_centro_matematico = Properties.Resources.Texto_Esquema_Centro_Matemático;
					c_desc_centro_matematico.X = 56;
					c_desc_centro_matematico.Y = 225;
					
					desc_principal = Properties.Resources.Texto_Esquema_Talon_Principal;
					c_desc_principal.X = 107;
					c_desc_principal.Y = 30;
					
					desc_desvio = Properties.Resources.Texto_Esquema_Talon_Desviada;
					c_desc_desvio.X = 165;
					c_desc_desvio.Y = 35;
					
					desc_junta_contraguja = Properties.Resources.Texto_Esquema_Junta_Contragujas;
					c_desc_junta_contraguja.X = 132;
					c_desc_junta_contraguja.Y = 282;
				}
			}
			else if(aparato.matricula[0] == 'T')
			{
				// Matriculas starting with 'T' use the crossing diagrams, again chosen by the sign
				// of the tangent. These layouts place the branch total length, which the drawing
				// step draws only for 'T' devices.
				if(aparato.tangente < 0)
				{
					CopiarImagen(imagenApaVia, esquemaTravesiaI);
					
					c_tg.X = 120;
					c_tg.Y = 55;
					a_tg = 70;
					this.labelMatricula.Text = tg;
					c_tg.X = c_tg.X - this.labelMatricula.ClientSize.Width * (float)Math.Cos(a_tg * Math.PI / 180);
					c_tg.Y = c_tg.Y - this.labelMatricula.ClientSize.Width * (float)Math.Sin(a_tg * Math.PI / 180);
					
					c_longitud_total.X = 230;
					c_longitud_total.Y = 150;
					a_longitud_total = 90;
					
					c_longitud_centro_talon.X = 200;
					c_longitud_centro_talon.Y = 80;
					a_longitud_centro_talon = 90;
					
					c_longitud_centro_talon_desviada.X = 82;
					c_longitud_centro_talon_desviada.Y = 148;
					a_longitud_centro_talon_desviada = 67;
					this.labelMatricula.Text = longitud_centro_talon_desviada;
					c_longitud_centro_talon_desviada.X = c_longitud_centro_talon_desviada.X - this.labelMatricula.ClientSize.Width * (float)Math.Cos(a_longitud_centro_talon_desviada * Math.PI / 180);
					c_longitud_centro_talon_desviada.Y = c_longitud_centro_talon_desviada.Y - this.labelMatricula.ClientSize.Width * (float)Math.Sin(a_longitud_centro_talon_desviada * Math.PI / 180);
					
					c_longitud_total_desviada.X = 85;
					c_longitud_total_desviada.Y = 225;
					a_longitud_total_desviada = 67;
					this.labelMatricula.Text = longitud_total_desviada;
					c_longitud_total_desviada.X = c_longitud_total_desviada.X - this.labelMatricula.ClientSize.Width * (float)Math.Cos(a_longitud_total_desviada * Math.PI / 180);
					c_longitud_total_desviada.Y = c_longitud_total_desviada.Y - this.labelMatricula.ClientSize.Width * (float)Math.Sin(a_longitud_total_desviada * Math.PI / 180);
					// The ruler is cleared after its last use in this branch.
					this.labelMatricula.Text = "";
					
					desc_centro_matematico = Properties.Resources.Texto_Esquema_Centro_Matemático;
					c_desc_centro_matematico.X = 192;
					c_desc_centro_matematico.Y = 169;
					
					desc_principal = Properties.Resources.Texto_Esquema_Talon_Principal;
					c_desc_principal.X = 128;
					c_desc_principal.Y = 25;
					
					desc_desvio = Properties.Resources.Texto_Esquema_Talon_Desviada;
					c_desc_desvio.X = 72;
					c_desc_desvio.Y = 27;
				}
				else
				{
					// The crossing diagram for zero or positive tangents mirrors the negative one,
					// with unshifted anchors and negative angles.
					CopiarImagen(imagenApaVia, esquemaTravesiaD);
					
					c_tg.X = 120;
					c_tg.Y = 60;
					a_tg = -70;
					
					c_longitud_total.X = 10;
					c_longitud_total.Y = 200;
					a_longitud_total = -90;
					
					c_longitud_centro_talon.X = 40;
					c_longitud_centro_talon.Y = 130;
					a_longitud_centro_talon = -90;
					
					c_longitud_centro_talon_desviada.X = 158;
					c_longitud_centro_talon_desviada.Y = 158;
					a_longitud_centro_talon_desviada = -67;
					
					c_longitud_total_desviada.X = 155;
					c_longitud_total_desviada.Y = 230;
					a_longitud_total_desviada = -67;
					
					desc_centro_matematico = Properties.Resources.Texto_Esquema_Centro_Matemático;
					c_desc_centro_matematico.X = 29;
					c_desc_centro_matematico.Y = 169;
					
					desc_principal = Properties.Resources.Texto_Esquema_Talon_Principal;
					c_desc_principal.X = 98;
					c_desc_principal.Y = 25;
					
					desc_desvio = Properties.Resources.Texto_Esquema_Talon_Desviada;
					c_desc_desvio.X = 155;
					c_desc_desvio.Y = 27;
				}
			}
			else
			{
				// Any other first character uses esquemaCambiadorM, where only the total length
				// and the width are placed.
				CopiarImagen(imagenApaVia, esquemaCambiadorM);
				
				c_longitud_total.X = 150;
				c_longitud_total.Y = 150;
				a_longitud_total = 90;
				
				c_ancho.X = 65;
				c_ancho.Y = 15;
				a_ancho = 0;
			}
			
			//Si la imagen contiene mapa de bits

			if(imagenApaVia.Image != null)
    		{
				//Ajustar posición de imagen a centro de panel
				
				imagenApaVia.Left = (splitContainer2.Panel2.Right - splitContainer2.Panel2.Left - imagenApaVia.Image.Width) / 2;
				// The image is centred in the panel using integer division. A 400-pixel panel and
				// a 260-pixel image give 70. The PictureBox is then sized to the bitmap, so
				// nothing is stretched.
				imagenApaVia.Top = (splitContainer2.Panel2.Bottom - splitContainer2.Panel2.Top - imagenApaVia.Image.Height) / 2;
				imagenApaVia.Width = imagenApaVia.Image.Width;
				imagenApaVia.Height = imagenApaVia.Image.Height;
	    			
				//Añadimos los textos con formato a la imagen

				Graphics graphics = Graphics.FromImage(imagenApaVia.Image);
				// The descriptive captions use 8-point bold black Arial, and the numeric values
				// use 10-point blue Arial.
				Font font = new Font("Arial", 8, FontStyle.Bold);
				SolidBrush brush = new SolidBrush(Color.Black);
				Font numfont	 = new Font("Arial", 10);
				SolidBrush numbrush = new SolidBrush(Color.Blue	);

				if(desc_centro_matematico != "")
				{
					// Each label is drawn by moving the origin to its anchor, rotating by its
					// angle and drawing at (0,0). ResetTransform then returns to the identity,
					// because without it the next label's translation and rotation would add to
					// this one.
					graphics.TranslateTransform(c_desc_centro_matematico.X, c_desc_centro_matematico.Y);
					graphics.RotateTransform(a_desc_centro_matematico);
					graphics.DrawString(desc_centro_matematico,font,brush,0,0);
					graphics.ResetTransform();
				}
				
				if(desc_principal != "")
				{
					graphics.TranslateTransform(c_desc_principal.X, c_desc_principal.Y);
					graphics.RotateTransform(a_desc_principal);
					graphics.DrawString(desc_principal,font,brush,0,0);
					graphics.ResetTransform();
				}
				
				if(desc_desvio != "")
				{
					graphics.TranslateTransform(c_desc_desvio.X, c_desc_desvio.Y);
					graphics.RotateTransform(a_desc_desvio);
					graphics.DrawString(desc_desvio,font,brush,0,0);
					graphics.ResetTransform();
				}
				
				if(desc_junta_contraguja != "")
				{
					graphics.TranslateTransform(c_desc_junta_contraguja.X, c_desc_junta_contraguja.Y);
					graphics.RotateTransform(a_desc_junta_contraguja);
					graphics.DrawString(desc_junta_contraguja,font,brush,0,0);
					graphics.ResetTransform();
				}

				// Each remaining value is drawn by the same move, rotate, draw and reset sequence,
				// only when its text is not empty.
				if(tg != "")
				{
					graphics.TranslateTransform(c_tg.X, c_tg.Y);
					graphics.RotateTransform(a_tg);
					graphics.DrawString(tg,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(longitud_total != "")
				{
					graphics.TranslateTransform(c_longitud_total.X, c_longitud_total.Y);
					graphics.RotateTransform(a_longitud_total);
					graphics.DrawString(longitud_total,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(longitud_centro_talon != "")
				{
					graphics.TranslateTransform(c_longitud_centro_talon.X, c_longitud_centro_talon.Y);
					graphics.RotateTransform(a_longitud_centro_talon);
					graphics.DrawString(longitud_centro_talon,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(longitud_centro_talon_desviada != "")
				{
					graphics.TranslateTransform(c_longitud_centro_talon_desviada.X, c_longitud_centro_talon_desviada.Y);
					graphics.RotateTransform(a_longitud_centro_talon_desviada);
					graphics.DrawString(longitud_centro_talon_desviada,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(ancho != "")
				{
					graphics.TranslateTransform(c_ancho.X, c_ancho.Y);
					graphics.RotateTransform(a_ancho);
					graphics.DrawString(ancho,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				// The branch total length is drawn only for crossings, since the other layouts
				// never place its anchor.
				if(aparato.matricula[0] == 'T' && longitud_total_desviada != "")
				{
					graphics.TranslateTransform(c_longitud_total_desviada.X, c_longitud_total_desviada.Y);
					graphics.RotateTransform(a_longitud_total_desviada);
					graphics.DrawString(longitud_total_desviada,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}

				if(distancia_jca_origen != "")
				{
					graphics.TranslateTransform(c_distancia_jca_origen.X, c_distancia_jca_origen.Y);
					graphics.RotateTransform(a_distancia_jca_origen);
					graphics.DrawString(distancia_jca_origen,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(angulo_origen != "")
				{
					graphics.TranslateTransform(c_angulo_origen.X, c_angulo_origen.Y);
					graphics.RotateTransform(a_angulo_origen);
					graphics.DrawString(angulo_origen,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(radio_interior != "")
				{
					graphics.TranslateTransform(c_radio_interior.X, c_radio_interior.Y);
					graphics.RotateTransform(a_radio_interior);
					graphics.DrawString(radio_interior,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(radio_inicio_clotoide != "")
				{
					graphics.TranslateTransform(c_radio_inicio_clotoide.X, c_radio_inicio_clotoide.Y);
					graphics.RotateTransform(a_radio_inicio_clotoide);
					graphics.DrawString(radio_inicio_clotoide,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(parametro_inicial != "")
				{
					graphics.TranslateTransform(c_parametro_inicial.X, c_parametro_inicial.Y);
					graphics.RotateTransform(a_parametro_inicial);
					graphics.DrawString(parametro_inicial,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(longitud_clotoide_final != "")
				{
					graphics.TranslateTransform(c_longitud_clotoide_final.X, c_longitud_clotoide_final.Y);
					graphics.RotateTransform(a_longitud_clotoide_final);
					graphics.DrawString(longitud_clotoide_final,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(parametro_final != "")
				{
					graphics.TranslateTransform(c_parametro_final.X, c_parametro_final.Y);
					graphics.RotateTransform(a_parametro_final);
					graphics.DrawString(parametro_final,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(radio_fin_clotoide_segunda != "")
				{
					graphics.TranslateTransform(c_radio_fin_clotoide_segunda.X, c_radio_fin_clotoide_segunda.Y);
					graphics.RotateTransform(a_radio_fin_clotoide_segunda);
					graphics.DrawString(radio_fin_clotoide_segunda,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}
				
				if(radio_circulo_anterior != "")
				{
					graphics.TranslateTransform(c_radio_circulo_anterior.X, c_radio_circulo_anterior.Y);
					graphics.RotateTransform(a_radio_circulo_anterior);
					graphics.DrawString(radio_circulo_anterior,numfont,numbrush,0,0);
					graphics.ResetTransform();
				}

				// Pending drawing is flushed before the fonts, brushes and Graphics are disposed.
				graphics.Flush();
				
				font.Dispose();
				brush.Dispose();
				numfont.Dispose();
				numbrush.Dispose();
				
				graphics.Dispose();
				
				//Mostrar matrícula

				this.labelMatricula.Text = aparato.matricula;
				// The matricula label is centred above the image. An image at x 70 that is 260
				// wide, with a 40-wide label, gives a label left of 180, and its top is the image
				// top minus the label height.
				this.labelMatricula.Left = this.imagenApaVia.Left + (this.imagenApaVia.Width - this.labelMatricula.Width) / 2;
				this.labelMatricula.Top = this.imagenApaVia.Top - this.labelMatricula.Height;
			}
			else
			{
				// This warning is shown when imagenApaVia holds no bitmap after the branch above.
				MessageBox.Show(Properties.Resources.Error_No_Hay_Diagrama, Properties.Resources.Error_No_Hay_Diagrama_Titulo, MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			}
		}
		
		//---------------------------------------------------------------

		//Seleccionar y mostrar aparato de vía.

		private void listaApaVia_SelectedIndexChanged(object sender, EventArgs e)
		{
			//Mostrar imagen de aparato seleccionado

			MuestraImagenAparatoVia();
		}

		//---------------------------------------------------------------

		//Mostrar imagen de aparato de vía tras ajustar tamaño de panel

		private void splitContainer2_Panel2_Resize(object sender, EventArgs e)
		{
			//Mostrar imagen de aparato seleccionado

			MuestraImagenAparatoVia();
		}
		
		//---------------------------------------------------------------

		//Seleccionar y editar aparato de vía con doble click

		private void listaApaVia_DoubleClick(object sender, EventArgs e)
		{
			//Editar aparato de vía seleccionado

			EditarAparatoDeVia(sender, e);
		}
		
		//===============================================================
		
		//Buscar carpetas con aparatos de vía
		
		private void BuscarCarpetasConAparatosDeVia(object sender, EventArgs e)
		{
			//Abrir diálogo de búsqueda de carpetas con archivos de aparatos de vía

			BuscarLib buscar_carpetas = new BuscarLib();
			
			// Only an OK result is acted on. Folders the dialog returns that are already in
			// listaLib are skipped by exact text comparison.
			if(buscar_carpetas.ShowDialog() == DialogResult.OK)
			{
				// A null or empty result leaves the lists, column widths and count as they were.
				if(buscar_carpetas.anadir_carpetas != null && buscar_carpetas.anadir_carpetas.Count() > 0)
				{
					foreach(string carpeta in buscar_carpetas.anadir_carpetas)
						if (this.listaLib.Items.IndexOf(carpeta) == -1)
							AnadirArchivosApvDeCarpetaAListaApaVia(carpeta);
					
					//Ajustar ancho de columnas

					AjustarColumnasListaApaVia();
					
					//Actualizar estado

					ActualizarNumeroAparatosViaStatusBar();
				}
			}
		}
		
		//---------------------------------------------------------------
		
		//Seleccionar y añadir carpeta con aparatos de vía
		
		private void AnadirCarpetaConAparatosDeVia(object sender, EventArgs e)
		{
			//Abrir dialogo de selección de carpeta con aparatos de vía
			
			FolderBrowserDialog seleccionar_carpeta = new FolderBrowserDialog();
			// Browsing starts at the computer root.
			seleccionar_carpeta.RootFolder = Environment.SpecialFolder.MyComputer;
			
			if(seleccionar_carpeta.ShowDialog() == DialogResult.OK)
			{
				//Anadir archivos apv de carpeta seleccionada
				
				string carpeta = seleccionar_carpeta.SelectedPath;

				// The chosen path is compared as exact text, so the same folder written with
				// different case or a trailing separator counts as new.
				if (this.listaLib.Items.IndexOf(carpeta) == -1)
					AnadirArchivosApvDeCarpetaAListaApaVia(carpeta);

				//Ajustar ancho de columnas

				AjustarColumnasListaApaVia();
				
				//Actualizar estado

				ActualizarNumeroAparatosViaStatusBar();
			}

			//Liberar memoria

			seleccionar_carpeta.Dispose();
		}
		
		//---------------------------------------------------------------
		
		//Borrar carpeta con aparatos de vía de lista de carpetas
		
		private void BorrarCarpetaConAparatosDeVia(object sender, EventArgs e)
		{
			//Obtener carpeta seleccionada

			if(this.listaLib.SelectedItems.Count == 0)
				return;
			
			//Posición de selección
			
			int a_seleccionar = this.listaLib.SelectedIndex;

			// The folder list selection moves to the entry above the removed one, or stays at 0
			// for the first. Removing B from [A, B, C] selects A, and removing A selects B.
			if(this.listaLib.SelectedIndex > 0)
				a_seleccionar--;
			
			// This flag records whether any device row was removed, so the refresh below runs only
			// when needed.
			bool eliminados_aparatos = false;
			
			//Borrar de lista de aparatos y de lista apv aparatos que tengan la carpeta seleccionada
			
			string carpeta = this.listaLib.SelectedItem.ToString();
			
			// The folder text is read before the entry is removed, because the row comparison
			// below uses it.
			this.listaLib.Items.RemoveAt(this.listaLib.SelectedIndex);
			
			//Deseleccionar carpeta

			if(this.listaLib.Items.Count > 0)
				this.listaLib.SelectedIndex = a_seleccionar;
				
			// Each device whose folder cell equals the removed folder is removed, walking a copy of
			// the rows. If it was the selected row, the selection moves first to the row above, or
			// to the row below when it is the first.
			foreach(ListViewItem aparato in listaApaVia.Items.Cast<ListViewItem>().ToArray())
			{
				// The comparison is exact text against cell 1, which holds the folder as it was
				// derived from each file path.
				if(aparato.SubItems[1].Text == carpeta)
				{
					//Seleccionar siguiente o anterior elemento apv
					
					if(aparato.Selected)
					{
						if(aparato.Index > 0)
						{
							listaApaVia.Items[aparato.Index - 1].Selected = true;
							listaApaVia.Items[aparato.Index - 1].Focused = true;
							listaApaVia.Items[aparato.Index - 1].EnsureVisible();
						}
						else if(aparato.Index < listaApaVia.Items.Count - 1)
						{
							listaApaVia.Items[aparato.Index + 1].Selected = true;
							listaApaVia.Items[aparato.Index + 1].Focused = true;							
							listaApaVia.Items[aparato.Index + 1].EnsureVisible();
						}
					}
					
					eliminados_aparatos = true;

					//Eliminar aparato
					
					this.listaAparatos.RemoveAt(aparato.Index);
					// RemoveAt must come before Remove. Once the row is out of the ListView its
					// Index is -1, and listaAparatos could no longer be kept in step.
					aparato.Remove();
				}
			}
			
			// The diagram, column widths and count are refreshed when any row was removed.
			if(eliminados_aparatos)
			{
				//Mostrar imagen de aparato seleccionado

				MuestraImagenAparatoVia();

				//Redimensionar ancho de columnas a contenidos de columnas
				
				AjustarColumnasListaApaVia();
				
				//Actualizar estado

				ActualizarNumeroAparatosViaStatusBar();
			}
		}
		
		//===============================================================
		
		//Crear nuevo aparato de vía
		
		private void NuevoAparatoDeVia(object sender, EventArgs e)
		{
			// The dialog gets an empty record. After a save it reports the folder and file name in
			// dialogo.aparato and sets guardado.
			DialogoAparatoVia dialogo = new DialogoAparatoVia();
			dialogo.aparato = new DefAparatoVia();
			// The Save dialog starts in the folder selected in listaLib, if any.
			if(this.listaLib.SelectedItem != null)
				dialogo.aparato.carpeta = this.listaLib.SelectedItem.ToString();
			// nombre sets the dialog title text.
			dialogo.nombre = Properties.Resources.Dialogo_AparatoVia_Titulo_Nuevo;
			
			if(dialogo.ShowDialog() == DialogResult.OK)
			{
				//Leer parámetros de nuevo archivo
				
				if(dialogo.guardado == true)
				{
					// The saved file is read back from disk rather than copying the dialog's
					// record, so the new row shows exactly what the file holds.
					DefAparatoVia aparato = new DefAparatoVia();
					
					aparato.carpeta = dialogo.aparato.carpeta;
					aparato.archivo = dialogo.aparato.archivo;

					// The return value is not checked. A read that fails still appends the partly
					// filled record and its row together.
					LeerArchivoDeAparatoDeVia(aparato.carpeta,aparato.archivo,ref aparato);
					this.listaAparatos.Add(aparato);
					AnadirAparatoAListaApaVia(aparato);
					
					//Mostrar nuevo aparato añadido
					
					listaApaVia.Items[listaApaVia.Items.Count - 1].Selected = true;
					// The new row is always the last one, so it is selected, focused and scrolled
					// into view. The selection change also redraws the diagram.
					listaApaVia.Items[listaApaVia.Items.Count - 1].Focused = true;
					listaApaVia.Items[listaApaVia.Items.Count - 1].EnsureVisible();
					
					//Actualizar texto de número de aparatos de vía
					
					statusApaVia.Items[2].Text = string.Format(Properties.Resources.Barra_Estado_Numero_Aparatos_Via, this.listaApaVia.Items.Count.ToString("D0"));
					
					//Mostrar imagen de aparato seleccionado

					MuestraImagenAparatoVia();

					//Redimensionar ancho de columnas a contenidos de columnas
					
					AjustarColumnasListaApaVia();
					
					//Actualizar estado

					ActualizarNumeroAparatosViaStatusBar();
				}
			}
			
			//Liberar memoria

			dialogo.Dispose();
		}
		
		//---------------------------------------------------------------

		//Editar aparato de vía

		private void EditarAparatoDeVia(object sender, EventArgs e)
		{
			//Comprobar posición seleccionada

			if(this.listaApaVia.SelectedIndices.Count == 0)
			{
				// Editing needs a selected row. The first selected index is used throughout.
				MessageBox.Show(Properties.Resources.Error_Seleccionar_Aparato_Via, Properties.Resources.Titulo_Ventana, MessageBoxButtons.OK ,MessageBoxIcon.Warning);
				return;
			}
			
			//Copiar valores del aparato seleccionado

			DialogoAparatoVia dialogo = new DialogoAparatoVia();
			
			// The dialog gets a separate record filled field by field. carpeta and archivo are not
			// copied here, and the rename test after the dialog compares against whatever values
			// the dialog leaves in them.
			dialogo.aparato = new DefAparatoVia();
			dialogo.aparato.descripcion = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].descripcion;
			dialogo.aparato.matricula = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].matricula;
			dialogo.aparato.tangente = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].tangente;
			dialogo.aparato.angulo = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].angulo;
			dialogo.aparato.longitud_total = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].longitud_total;
			dialogo.aparato.longitud_total_desviada = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].longitud_total_desviada;
			dialogo.aparato.longitud_centro_talon = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].longitud_centro_talon;
			dialogo.aparato.longitud_centro_talon_desviada = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].longitud_centro_talon_desviada;
			dialogo.aparato.ancho = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].ancho;
			dialogo.aparato.distancia_jca_origen = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].distancia_jca_origen;
			dialogo.aparato.angulo_origen = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].angulo_origen;
			dialogo.aparato.radio_interior = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].radio_interior;
			dialogo.aparato.longitud_clotoide_final = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].longitud_clotoide_final;
			dialogo.aparato.radio_inicio_clotoide = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].radio_inicio_clotoide;
			dialogo.aparato.parametro_clotoide_inicio = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].parametro_clotoide_inicio;
			dialogo.aparato.parametro_clotoide_final = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].parametro_clotoide_final;
			dialogo.aparato.radio_fin_clotoide_segunda = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].radio_fin_clotoide_segunda;
			dialogo.aparato.radio_circulo_anterior = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].radio_circulo_anterior;
			dialogo.aparato.distancia_jca_inicio_radio_anterior = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].distancia_jca_inicio_radio_anterior;
			dialogo.aparato.tipo_linea_dibujo = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].tipo_linea_dibujo;
			
			//Copiar traviesas de talón principal
			
			if(this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_principal > 0)
			{
				// A new array of Tamanos.MaxTraviesas is filled with new entries holding copies of
				// the first numero entries.
				dialogo.aparato.traviesas_talon_principal = new DefTraviesas[Tamanos.MaxTraviesas];
				
				for(int i=0;i<this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_principal;i++)
				{
					dialogo.aparato.traviesas_talon_principal[i] = new DefTraviesas();
					
					dialogo.aparato.traviesas_talon_principal[i].indice = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_principal[i].indice;
					dialogo.aparato.traviesas_talon_principal[i].pk = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_principal[i].pk;
				}
			}
			
			// The count is copied even when it is zero, which leaves the dialog's array unset.
			dialogo.aparato.numero_traviesas_talon_principal = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_principal;
			
			//Copiar traviesas de talón de desvío
			
			if(this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_desvio > 0)
			{
				// Branch-heel sleepers are copied the same way, with the angle as well.
				dialogo.aparato.traviesas_talon_desvio = new DefTraviesas[Tamanos.MaxTraviesas];
				
				for(int i=0;i<this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_desvio;i++)
				{
					dialogo.aparato.traviesas_talon_desvio[i] = new DefTraviesas();
					
					dialogo.aparato.traviesas_talon_desvio[i].indice = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_desvio[i].indice;
					dialogo.aparato.traviesas_talon_desvio[i].pk = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_desvio[i].pk;
					dialogo.aparato.traviesas_talon_desvio[i].angulo = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_desvio[i].angulo;
				}
			}
			
			dialogo.aparato.numero_traviesas_talon_desvio = this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_desvio;
			
			//Establecer nombre del dialogo en base a nombre de aparato de vía

			dialogo.nombre = Properties.Resources.Dialogo_AparatoVia_Titulo_Editar + " - " + this.listaAparatos[this.listaApaVia.SelectedIndices[0]].archivo;
			
			//Abrir diálogo para editar aparato de vía
			
			if(dialogo.ShowDialog() == DialogResult.OK)
			{
				//Actualizar aparato de vía

				if(dialogo.guardado == true)
				{
					//Escribir directamente en listas si el nombre o la carpeta han cambiado
					
					if(this.listaAparatos[this.listaApaVia.SelectedIndices[0]].carpeta != dialogo.aparato.carpeta || this.listaAparatos[this.listaApaVia.SelectedIndices[0]].archivo != dialogo.aparato.archivo)
					{
						// When the folder or file name changed, the saved file is read as a new
						// record and appended as a new row, which is then selected. The previous
						// record and row stay in the lists.
						DefAparatoVia aparato = new DefAparatoVia();
						
						aparato.carpeta = dialogo.aparato.carpeta;
						aparato.archivo = dialogo.aparato.archivo;
						
						// As in the new-device path, the read result is not checked before both
						// lists get the record.
						LeerArchivoDeAparatoDeVia(aparato.carpeta,aparato.archivo,ref aparato);
						this.listaAparatos.Add(aparato);
						AnadirAparatoAListaApaVia(aparato);

						listaApaVia.Items[listaApaVia.Items.Count - 1].Selected = true;
						listaApaVia.Items[listaApaVia.Items.Count - 1].Focused = true;
						listaApaVia.Items[listaApaVia.Items.Count - 1].EnsureVisible();
					}
					else
					{
						// With the same folder and name, the existing record is updated in place,
						// field by field.
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].descripcion = dialogo.aparato.descripcion;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].matricula = dialogo.aparato.matricula;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].tangente = dialogo.aparato.tangente;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].angulo = dialogo.aparato.angulo;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].longitud_total = dialogo.aparato.longitud_total;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].longitud_total_desviada = dialogo.aparato.longitud_total_desviada;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].longitud_centro_talon = dialogo.aparato.longitud_centro_talon;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].longitud_centro_talon_desviada = dialogo.aparato.longitud_centro_talon_desviada;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].ancho = dialogo.aparato.ancho;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].distancia_jca_origen = dialogo.aparato.distancia_jca_origen;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].angulo_origen = dialogo.aparato.angulo_origen;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].radio_interior = dialogo.aparato.radio_interior;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].longitud_clotoide_final = dialogo.aparato.longitud_clotoide_final;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].radio_inicio_clotoide = dialogo.aparato.radio_inicio_clotoide;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].parametro_clotoide_inicio = dialogo.aparato.parametro_clotoide_inicio;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].parametro_clotoide_final = dialogo.aparato.parametro_clotoide_final;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].radio_fin_clotoide_segunda = dialogo.aparato.radio_fin_clotoide_segunda;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].radio_circulo_anterior = dialogo.aparato.radio_circulo_anterior;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].distancia_jca_inicio_radio_anterior = dialogo.aparato.distancia_jca_inicio_radio_anterior;
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].tipo_linea_dibujo = dialogo.aparato.tipo_linea_dibujo;
						
						//Copiar traviesas de talón de principal
						
						if(dialogo.aparato.numero_traviesas_talon_principal > 0)
						{
							// The array is created only when the record had no sleepers. Otherwise
							// its existing slots are reused.
							if(this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_principal == 0)
									this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_principal = new DefTraviesas[Tamanos.MaxTraviesas];
							
							for(int i=0;i<dialogo.aparato.numero_traviesas_talon_principal;i++)
							{
								//Asignar nueva línea si el número de traviesas es superior al que tenía el aparato
							
								if(i >= this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_principal)
								{
									//Crear nueva entrada de tabla

									this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_principal[i] = new DefTraviesas();
								}
								
								// Slots beyond the record's old count were filled with new entries
								// just above, and earlier slots are overwritten. When the new
								// count is smaller, the leftover slots stay in the array but are
								// outside the count set next.
								this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_principal[i].indice = dialogo.aparato.traviesas_talon_principal[i].indice;
								this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_principal[i].pk = dialogo.aparato.traviesas_talon_principal[i].pk;
							}
						}
						
						// The count decides how many entries the row text and the listing read.
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_principal = dialogo.aparato.numero_traviesas_talon_principal;
						
						//Copiar traviesas de talón de desvío
						
						if(dialogo.aparato.numero_traviesas_talon_desvio > 0)
						{
							// The branch-heel array is handled the same way as the main one.
							if(this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_desvio == 0)
									this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_desvio = new DefTraviesas[Tamanos.MaxTraviesas];
							
							for(int i=0;i<dialogo.aparato.numero_traviesas_talon_desvio;i++)
							{
								//Asignar nueva línea si el número de traviesas es superior al que tenía el aparato
							
								if(i >= this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_desvio)
								{
									//Crear nueva entrada de tabla

									this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_desvio[i] = new DefTraviesas();
								}
								
								this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_desvio[i].indice = dialogo.aparato.traviesas_talon_desvio[i].indice;
								this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_desvio[i].pk = dialogo.aparato.traviesas_talon_desvio[i].pk;
								this.listaAparatos[this.listaApaVia.SelectedIndices[0]].traviesas_talon_desvio[i].angulo = dialogo.aparato.traviesas_talon_desvio[i].angulo;
							}
						}
						
						this.listaAparatos[this.listaApaVia.SelectedIndices[0]].numero_traviesas_talon_desvio = dialogo.aparato.numero_traviesas_talon_desvio;
				
						//Actualizar datos en lista aparatos
						
						listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[2].Text = dialogo.aparato.descripcion;

						// Cells updated here use fixed F7 or F4 formats, unlike the trimmed format
						// used when rows are first added. A value equal to Sin_Valor empties the
						// cell.
						if(dialogo.aparato.tangente != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[3].Text = dialogo.aparato.tangente.ToString("F7");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[3].Text = "";
						
						if(dialogo.aparato.angulo != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[4].Text = dialogo.aparato.angulo.ToString("F7");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[4].Text = "";
						
						if(dialogo.aparato.longitud_total != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[5].Text = dialogo.aparato.longitud_total.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[5].Text = "";
						
						if(dialogo.aparato.longitud_total_desviada != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[6].Text = dialogo.aparato.longitud_total_desviada.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[6].Text = "";

						if(dialogo.aparato.longitud_centro_talon != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[7].Text = dialogo.aparato.longitud_centro_talon.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[7].Text = "";

						if(dialogo.aparato.longitud_centro_talon_desviada != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[8].Text = dialogo.aparato.longitud_centro_talon_desviada.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[8].Text = "";
						
						if(dialogo.aparato.ancho != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[9].Text = dialogo.aparato.ancho.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[9].Text = "";

						if(dialogo.aparato.distancia_jca_origen != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[10].Text = dialogo.aparato.distancia_jca_origen.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[10].Text = "";
						
						if(dialogo.aparato.angulo_origen != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[11].Text = dialogo.aparato.angulo_origen.ToString("F7");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[11].Text = "";
						
						if(dialogo.aparato.radio_interior != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[12].Text = dialogo.aparato.radio_interior.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[12].Text = "";
						
						if(dialogo.aparato.radio_inicio_clotoide != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[13].Text = dialogo.aparato.radio_inicio_clotoide.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[13].Text = "";

						if(dialogo.aparato.parametro_clotoide_inicio != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[14].Text = dialogo.aparato.parametro_clotoide_inicio.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[14].Text = "";

						if(dialogo.aparato.longitud_clotoide_final != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[15].Text = dialogo.aparato.longitud_clotoide_final.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[15].Text = "";

						if(dialogo.aparato.parametro_clotoide_final != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[16].Text = dialogo.aparato.parametro_clotoide_final.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[16].Text = "";
						
						if(dialogo.aparato.radio_fin_clotoide_segunda != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[17].Text = dialogo.aparato.radio_fin_clotoide_segunda.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[17].Text = "";
						
						if(dialogo.aparato.radio_circulo_anterior != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[18].Text = dialogo.aparato.radio_circulo_anterior.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[18].Text = "";
						
						if(dialogo.aparato.distancia_jca_inicio_radio_anterior != DefAparatoVia.Sin_Valor)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[19].Text = dialogo.aparato.distancia_jca_inicio_radio_anterior.ToString("F4");
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[19].Text = "";
						
						// Line type 0 again shows as an empty cell.
						if(dialogo.aparato.tipo_linea_dibujo == 0)
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[20].Text = "";
						else
							listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[20].Text = dialogo.aparato.tipo_linea_dibujo.ToString();
						
						// The sleeper cells are rebuilt in the same "index  pk | ..." layout as
						// when rows are added.
						string traviesas = "";
						
						for(int i=0;i<dialogo.aparato.numero_traviesas_talon_principal;i++)
						{
							traviesas = traviesas + dialogo.aparato.traviesas_talon_principal[i].indice.ToString() + "  " + dialogo.aparato.traviesas_talon_principal[i].pk.ToString();
							if(i < dialogo.aparato.numero_traviesas_talon_principal - 1)
								traviesas += " | ";
						}

						listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[21].Text = traviesas;

						traviesas = "";
						
						for(int i=0;i<dialogo.aparato.numero_traviesas_talon_desvio;i++)
						{
							traviesas = traviesas + dialogo.aparato.traviesas_talon_desvio[i].indice.ToString() + "  " + dialogo.aparato.traviesas_talon_desvio[i].pk.ToString() + "  " + dialogo.aparato.traviesas_talon_desvio[i].angulo.ToString();
							if(i < dialogo.aparato.numero_traviesas_talon_desvio - 1)
								traviesas += " | ";
						}

						listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[22].Text = traviesas;
						// The matricula cell is updated last. The diagram redraw below reads it
						// through the record and the listing reads it through this cell.
						listaApaVia.Items[listaApaVia.SelectedIndices[0]].SubItems[23].Text = dialogo.aparato.matricula;
					}
					
					//Actualizar imagen de esquema
					
					MuestraImagenAparatoVia();
					
					//Redimensionar ancho de columnas a contenidos de columnas
					
					AjustarColumnasListaApaVia();
				}
			}
			
			//Liberar memoria

			dialogo.Dispose();
		}
		
		//---------------------------------------------------------------

		//Borrar las entradas de la lista de aparatos de vía

		private void BorrarAparatoDeVia(object sender, EventArgs e)
		{
			//Comprobar que hay aparatos seleccionados

			if(this.listaApaVia.SelectedIndices.Count == 0)
				return;

			//Confirmar borrado

			if(this.listaApaVia.SelectedIndices.Count > 1)
			{
				// Several selected rows get one general confirmation, and a single row gets one
				// that names its file. Anything but Yes cancels.
				if(MessageBox.Show(Properties.Resources.Aviso_Borrar_Archivos,Properties.Resources.Aviso_Borrar_Archivos_Titulo,MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes)
					return;
			}
			else
			{
				// The single-row prompt shows the row's file name followed by "?".
				if(MessageBox.Show(Properties.Resources.Aviso_Borrar_Archivo + ": " + listaApaVia.Items[listaApaVia.SelectedIndices[0]].Text + "?",Properties.Resources.Aviso_Borrar_Archivos_Titulo,MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes)
					return;
			}
			
			//Posición actual

			int a_seleccionar = listaApaVia.SelectedIndices[0];
			
			//Borrar aparatos vía seleccionados
			
			for(int i=listaApaVia.SelectedIndices.Count - 1; i >= 0; i--)
			{
				// Indices are taken from last to first, so each removal leaves the lower indices
				// still valid in both the ListView and listaAparatos.
				int indice = listaApaVia.SelectedIndices[i];
				// The row goes first. The record at the same index still supplies the folder and
				// name used for the file deletion.
				listaApaVia.Items[indice].Remove();
				// The row, its entry in listaAparatos and its file on disk are removed.
				File.Delete(this.listaAparatos[indice].carpeta + Path.DirectorySeparatorChar + this.listaAparatos[indice].archivo);
				// The record is removed after its file, keeping the two lists the same length.
				this.listaAparatos.RemoveAt(indice);
			}
			
			//Seleccionar nueva posición
			
			if(a_seleccionar >= listaApaVia.Items.Count)
				a_seleccionar = listaApaVia.Items.Count - 1;
			
			// The selection returns to the first deleted position, or to the new last row when
			// that position is now past the end. Deleting rows 3 and 4 of 5 selects row 2. When no
			// rows are left the value is -1 and nothing is selected.
			if(a_seleccionar >= 0)
			{
				listaApaVia.Items[a_seleccionar].Selected = true;
				listaApaVia.Items[a_seleccionar].Focused = true;
				listaApaVia.Items[a_seleccionar].EnsureVisible();
				
				//Mostrar imagen de aparato seleccionado

				MuestraImagenAparatoVia();
			}

			//Redimensionar ancho de columnas a contenidos de columnas
				
			AjustarColumnasListaApaVia();
			
			//Actualizar estado

			ActualizarNumeroAparatosViaStatusBar();
		}

		//---------------------------------------------------------------

		//Pulsación de teclas en lista de aparatos de vía

		private void listaApaVia_KeyDown(object sender, KeyEventArgs e)
		{
			//Borrar aparato de vía con tecla suprimir

			if(e.KeyCode == Keys.Delete)
				BorrarAparatoDeVia(sender, e);

			//Editar aparato de vía con tecla enter

			if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
				EditarAparatoDeVia(sender, e);
		}

				
		//===============================================================
		
		//Listar aparatos de lista pasada como argumento
		
		private void ListarAparatosDeLista(ListViewItem[] lista)
		{
			//Crear cabecera de texto y añadir cada aparato selecionado
						
			string listado = "\r\n";
			// The report is built as one string with CRLF line ends. Composite alignment pads each
			// field: a positive width right-aligns, a negative width left-aligns.
			listado += "AparatosVía v1.0\r\n";
			listado += "\t\t\t\t\t\t+-----------------------------------------+\r\n";
			// The title is left-padded to 37 characters so it fits between the box borders.
			listado += "\t\t\t\t\t\t|  " + string.Format("{0,-37}",Properties.Resources.Texto_Listado_Aparatos_Via_Titulo) + "  |\r\n";
			listado += "\t\t\t\t\t\t+-----------------------------------------+\r\n";
			listado += "\r\n";
			// The count is the number of rows passed in, including any whose type matches none of
			// the branches below.
			listado += lista.Count() + " " + Properties.Resources.Texto_Listado_Aparatos_Via_Numero_Archivos + "\r\n";
			listado += "\r\n";
			// The header has 20 fields. The rows below use the same widths, so a change to one
			// width must be made in all the formats.
			listado += string.Format(" {0,25}   {1,-17}   {2,-11}   {3,-12}   {4,-11}   {5,-17}   {6,-18}   {7,-16}   {8,-7}   {9,-16}   {10,-19}   {11,-14}   {12,-29}   {13,-26}   {14,-23}   {15,-24}   {16, -28}   {17,-22}   {18, -35}   {19, -37}\r\n", 
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Archivo, 
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Tipo, 
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Tangente, 
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Angulo_Aparato, 
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Longitud_Total, 
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Longitud_Total_Desviada, 
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Longitud_Centro_Talon,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Longitud_centro_Talon_Desviada,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Ancho,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Distancia_JCA_Origen,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Angulo_Origen,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Radio_Interior,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Radio_Inicio_Clotoide_Inicio,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Parametro_Clotoide_Inicio,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Longitud_Clotoide_Final,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Parametro_Clotoide_Final,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Radio_Fin_Clotoide_Segunda,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Radio_Circulo_Anterior,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Distancia_JCA_Inicio_Radio_Anterior,
			                         Properties.Resources.Texto_Listado_Aparatos_Via_Matricula);
			// The dash runs match each column width in the header format.
			listado += " -------------------------   -----------------   -----------   ------------   -----------   -----------------   ------------------   ------------------------   -------   ----------------   -------------------   --------------   -----------------------------   --------------------------   -----------------------   ------------------------   ----------------------------   ----------------------   -----------------------------------   -------------------------------------\r\n";
			
			//Aparatos de vía

			foreach(ListViewItem E in lista)
			{
				string desviada;
				string tangente;
				string jca;
				string a_jca;
				string ri;
				string rci;
				string pci;
				string lcf;
				string pcf;
				string rcc;
				string rcf;
				string djca;
				
				// The type text starts empty. Each optional value starts as blanks of its column
				// width, so a missing value prints as an empty column.
				desviada = "";
				tangente = "           ";
				jca = "                ";
				a_jca = "                   ";
				ri = "              ";
				rci = "                             ";
				pci = "                          ";
				lcf = "                       ";
				pcf = "                        ";
				rcc = "                      ";
				rcf = "                            ";
				djca = "                                   ";
				
				// The type comes from the first character of the last cell, the matricula. 'D' or
				// 'E' gives a turnout row, which leaves the branch total length column blank.
				if(E.SubItems[E.SubItems.Count-1].Text[0] == 'D' || E.SubItems[E.SubItems.Count-1].Text[0] == 'E')
				{
					desviada = Properties.Resources.Tipo_Aparato_Desvio;
					// The tangent is printed only when it came from the file, not when it was
					// derived from the angle.
					if(this.listaAparatos[E.Index].linea_tangente_leida != 0)
						tangente = this.listaAparatos[E.Index].tangente.ToString("F7");
					
					if(this.listaAparatos[E.Index].distancia_jca_origen != DefAparatoVia.Sin_Valor)
						jca = this.listaAparatos[E.Index].distancia_jca_origen.ToString("F4");
				
					if(this.listaAparatos[E.Index].angulo_origen != DefAparatoVia.Sin_Valor)
						a_jca = this.listaAparatos[E.Index].angulo_origen.ToString("F7");
				
					if(this.listaAparatos[E.Index].radio_interior != DefAparatoVia.Sin_Valor)
						ri = this.listaAparatos[E.Index].radio_interior.ToString("F4");
					
					if(this.listaAparatos[E.Index].radio_inicio_clotoide != DefAparatoVia.Sin_Valor)
						rci = this.listaAparatos[E.Index].radio_inicio_clotoide.ToString("F4");
					
					if(this.listaAparatos[E.Index].parametro_clotoide_inicio != DefAparatoVia.Sin_Valor)
						pci = this.listaAparatos[E.Index].parametro_clotoide_inicio.ToString("F4");
					
					if(this.listaAparatos[E.Index].longitud_clotoide_final != DefAparatoVia.Sin_Valor)
						lcf = this.listaAparatos[E.Index].longitud_clotoide_final.ToString("F4");
					
					if(this.listaAparatos[E.Index].parametro_clotoide_final != DefAparatoVia.Sin_Valor)
						pcf = this.listaAparatos[E.Index].parametro_clotoide_final.ToString("F4");
					
					if(this.listaAparatos[E.Index].radio_circulo_anterior != DefAparatoVia.Sin_Valor)
						rcc = this.listaAparatos[E.Index].radio_circulo_anterior.ToString("F4");
					
					if(this.listaAparatos[E.Index].radio_fin_clotoide_segunda != DefAparatoVia.Sin_Valor)
						rcf = this.listaAparatos[E.Index].radio_fin_clotoide_segunda.ToString("F4");
					
					if(this.listaAparatos[E.Index].distancia_jca_inicio_radio_anterior != DefAparatoVia.Sin_Valor)
						djca = this.listaAparatos[E.Index].distancia_jca_inicio_radio_anterior.ToString("F4");

					// Values are read from listaAparatos at E.Index, the row's position in the
					// list, with fixed four or seven decimal formats.
					listado += string.Format(" {0,25}   {1,-17}   {2,11}   {3,12}   {4,11}                       {5,18}   {6,24}             {7,16}   {8,19}   {9,14}   {10,29}   {11,26}   {12,23}   {13,24}   {14,28}   {15,22}   {16,35}   {17,-37}\r\n", E.Text, desviada, tangente, this.listaAparatos[E.Index].angulo.ToString("F7"), this.listaAparatos[E.Index].longitud_total.ToString("F4"), this.listaAparatos[E.Index].longitud_centro_talon.ToString("F4"), this.listaAparatos[E.Index].longitud_centro_talon_desviada.ToString("F4"), jca, a_jca, ri, rci, pci, lcf, pcf, rcf, rcc, djca, this.listaAparatos[E.Index].matricula);
				}
				
				// Crossing rows print the six main values and the matricula, and leave the curve
				// columns blank.
				if(E.SubItems[E.SubItems.Count-1].Text[0] == 'T')
				{
					desviada = Properties.Resources.Tipo_Aparato_Travesia;
					listado += string.Format(" {0,25}   {1,-17}   {2,11}   {3,12}   {4,11}   {5,17}   {6,18}   {7,24}                                                                                                                                                                                                                                                                                       {8,-37}\r\n", E.Text, desviada, this.listaAparatos[E.Index].tangente.ToString("F7"), this.listaAparatos[E.Index].angulo.ToString("F7"), this.listaAparatos[E.Index].longitud_total.ToString("F4"), this.listaAparatos[E.Index].longitud_total_desviada.ToString("F4"), this.listaAparatos[E.Index].longitud_centro_talon.ToString("F4"), this.listaAparatos[E.Index].longitud_centro_talon_desviada.ToString("F4"), this.listaAparatos[E.Index].matricula);
				}
				
				// Rows starting with 'C' print only the total length, the width and the matricula.
				if(E.SubItems[E.SubItems.Count-1].Text[0] == 'C')
				{
					desviada = Properties.Resources.Tipo_Aparato_Cambiador_Mano;
					listado += string.Format(" {0,25}   {1,-17}                                {2,11}                                                                       {3,7}                                                                                                                                                                                                                                                                             {4,-37}\r\n", E.Text, desviada, this.listaAparatos[E.Index].longitud_total.ToString("F4"), this.listaAparatos[E.Index].ancho.ToString("F4"), this.listaAparatos[E.Index].matricula);
				}
			}
			
			//Volcar resultados en Notepad
			
			NotepadHelper.ShowMessage(listado,Properties.Resources.Texto_Archivo_Listado_Nombre + ".txt");
		}
		
		//---------------------------------------------------------------

		//Listar seleccionados de la lista de aparatos de vía
		
		private void ListarAparatosSeleccionados(object sender, EventArgs e)
		{
			//Copiar selección de aparatos de vía en lista de selecionados

			ListViewItem[] lista = new ListViewItem [listaApaVia.SelectedItems.Count];
			// The selected rows are copied into an array and listed in the order SelectedItems
			// gives them.
			listaApaVia.SelectedItems.CopyTo(lista,0);
			
			//Listar aparatos de lista resultante
			
			ListarAparatosDeLista(lista);
		}

		//---------------------------------------------------------------

		//Listar todos de la lista de aparatos de vía
		
		private void ListarTodosAparatos(object sender, EventArgs e)
		{
			//Copiar todos los aparatos de vía en lista
			
			ListViewItem[] lista = new ListViewItem [listaApaVia.Items.Count];
			// Every row is listed, in display order.
			listaApaVia.Items.CopyTo(lista,0);
			
			//Listar aparatos de lista resultante
			
			ListarAparatosDeLista(lista);
		}
		
		//===============================================================
		
		//Mostrar cuadro de dialogo de Acerca de AparatosVia
		
		private void AcercaDe(object sender, EventArgs e)
		{
			// The about dialog is modal and is disposed once it closes.
			DialogoAcercaDe dialogo = new DialogoAcercaDe();
			dialogo.ShowDialog();
			dialogo.Dispose();
		}
		
		//===============================================================

		//Volcar aparato de vía a Istram

		private void VolcarIstram_Click(object sender, EventArgs e)
		{
        	//Crear directorio de archivos temporales si no existe

			if (Directory.Exists("." + Path.DirectorySeparatorChar + "tmp") == false)
				Directory.CreateDirectory("." + Path.DirectorySeparatorChar + "tmp");

			//Crear archivo con carpeta y nombre del archivo del aparato de vía
			
			using (StreamWriter sw = new StreamWriter("tmp" + Path.DirectorySeparatorChar + "tmp.apv"))
        	{
				// Writes the full path of the first selected device, folder plus separator plus
				// file, as one line. A row must be selected, or SelectedItems[0] throws. The path
				// "tmp\tmp.apv" is relative to the current working directory.
				sw.WriteLine(listaApaVia.SelectedItems[0].SubItems[1].Text + Path.DirectorySeparatorChar + listaApaVia.SelectedItems[0].Text);
        	}

			// This flag stops the closing handler from deleting tmp\tmp.apv. Application.Exit
			// raises FormClosing, and the file just written must survive it.
			escrito = true;
			
			//Salir de aplicación
			
			Application.Exit();
		}
		
		//===============================================================

		//Entrada de elemento en lista de carpetas
		
		private void listaLib_DragEnter(object sender, DragEventArgs e)
		{
			//Si el elemento arrastrado es un archivo, permitir insertar
			
			if(e.Data.GetDataPresent(DataFormats.FileDrop) == true)
			{
				// Only file-system drops are accepted. Any effect is allowed, and the drop handler
				// treats every effect the same way.
				e.Effect = DragDropEffects.All;
			}
			else //Si no es un archivo ignorar
			{
				// Other data types show the no-drop cursor and cannot be dropped.
				e.Effect = DragDropEffects.None;
			}
		}
		
		//---------------------------------------------------------------
		
		//Soltar elemento en lista de carpetas
		
		private void listaLib_DragDrop(object sender, DragEventArgs e)
		{
			// editado turns true once any folder is added, and stays true for the rest of the
			// loop.
			bool editado = false;
			
			//Para cada elemento arrastrado
			
			string[] l_elementos = (string[])e.Data.GetData(DataFormats.FileDrop,false);
			
			// Each dropped path is either a folder, which is added directly, or an .apv file,
			// whose containing folder is added. Folders already listed are skipped.
			foreach(string elemento in l_elementos)
			{
				//Si es una carpeta

				if(Directory.Exists(elemento))
				{
					//Añadir carpeta a lista
					
					if(this.listaLib.Items.IndexOf(elemento) == -1)
					{
						AnadirArchivosApvDeCarpetaAListaApaVia(elemento);

						editado = true;
					}
				}
				else if(File.Exists(elemento))
				{
					//Añadir carpeta contenedora de archivo

					FileInfo archivo = new FileInfo(elemento);
					
					// LastIndexOf matches ".apv" anywhere in the name, so "a.apv.bak" also counts.
					if(archivo.Name.LastIndexOf(".apv") != -1)
					{
						if(this.listaLib.Items.IndexOf(archivo.DirectoryName) == -1)
						{

							// The whole containing folder is read, not just the dropped file.
							AnadirArchivosApvDeCarpetaAListaApaVia(archivo.DirectoryName);
							editado = true;
						}
					}
				}
				
				// The test sits inside the loop, so after the first added folder the widths and
				// count are refreshed after every later element too.
				if(editado)
				{
					//Ajustar ancho de columnas

					AjustarColumnasListaApaVia();

					//Actualizar estado

					ActualizarNumeroAparatosViaStatusBar();
				}
			}
		}
		
		//===============================================================

		//Ajustra ancho de columnas de lista de aparatos de vía

		private void AjustarColumnasListaApaVia()
		{
			// Only the heading width is used, the same rule applied in Load.
			for(int i=0; i < this.listaApaVia.Columns.Count; i++)
				listaApaVia.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
		}
		
		//---------------------------------------------------------------

		//Actualizar número de aparatos de vía en barra de estado
		
		private void ActualizarNumeroAparatosViaStatusBar()
		{
			//Actualizar texto de número de aparatos de vía

			statusApaVia.Items[2].Text = string.Format(Properties.Resources.Barra_Estado_Numero_Aparatos_Via, this.listaApaVia.Items.Count.ToString("D0"));
		}

		//---------------------------------------------------------------

		//Comprobar al finalzar
		
		private void AparatoVia_FormClosing(object sender, FormClosingEventArgs e)
		{
			//Borrar archivo de comunicación con Istram si existe a la salida y no se ha escrito nada en él

			if(escrito == false)
			{
				//Borrar archivo si existe al salir
				
				if(Directory.Exists("." + Path.DirectorySeparatorChar + "tmp"))
					if(File.Exists("tmp" + Path.DirectorySeparatorChar + "tmp.apv"))
					{
						// The file is removed only when nothing was written to it this session. A
						// delete that fails, for example because another process holds the file,
						// is ignored.
						try
						{
							File.Delete("tmp" + Path.DirectorySeparatorChar + "tmp.apv");
						}
						catch(Exception)
						{
							//Evitar la 'Exception no capturada: Sharing violation on path'
						}
					}
			}
		}
		
		//===============================================================
		#region Atributos

		private IList<DefAparatoVia> listaAparatos;
		
		/// <summary>
		/// The first row added gets the lighter colour, and every add flips this flag.
		/// </summary>
		private bool par = true;
		/// <summary>
		/// This flag stays false unless the dump button wrote the path file.
		/// </summary>
		private bool escrito;
		/// <summary>
		/// This holds the decimal separator character set in the constructor.
		/// </summary>
		private char coma;

		#endregion Atributos
	}
}
