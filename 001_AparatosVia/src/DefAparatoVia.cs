using System;

namespace AparatosVia
{
    /// <summary>
    /// One sleeper of the heel. Every field starts at 0, not Sin_Valor, so an unread sleeper cannot
    /// be told apart from one placed at 0.
    /// </summary>
    public class DefTraviesas
    {
        public int indice; // Indice de la traviesa
        public double pk;  // Km en el aparato de la via que dice el .via
        public double angulo; // Angulo de rotacion para la posicion de aparato

        public DefTraviesas()
        {
            indice = 0;
            pk = 0;
            angulo = 0;
        }
    }

    public class DefAparatoVia
    {   
        public string archivo; // donde se ha leido el aparato de la via
        public string carpeta; // Carpeta desde donde se ha leido el aparato de la via
        public string descripcion; 
        public double tangente;
        /// <summary>
        /// Zero means the tangent value has not been read from any line of the .via file yet.
        /// </summary>
        public int linea_tangente_leida; // Guarda la linea del .via en la que se leyo el valor tangente
        public double angulo;
        public int linea_angulo_leido;   // Guarda la linea del .via en la que se leyo el valor angulo
        public double longitud_total;    // longitud del aparato de via, en metros
        public double longitud_total_desviada; // longitud del aparato de via, en metros, en el ramal desviado
        /// <summary>
        /// Only true when the diverging-branch length was also read; longitud_total_desviada keeps
        /// Sin_Valor while this is false.
        /// </summary>
        public bool leido_longitud_total_desviada; // guarda si se ha leido TAMBIEN el ramal desviado

        public double longitud_centro_talon;
        public double longitud_centro_talon_desviada; // del ramal desviado
        /// <summary>
        /// Only true when the diverging-branch centre-to-heel length was also read; otherwise
        /// longitud_centro_talon_desviada keeps Sin_Valor.
        /// </summary>
        public bool leido_longitud_centro_talon_desviada; // guarda si se ha leido TAMBIEN el ramal desviado

        public double ancho;
        public double distancia_jca_origen; // En metros
        public double angulo_origen; // en grados.

        public double radio_interior; // radio del circulo divergente
        public double longitud_clotoide_final;
        public double radio_inicio_clotoide;
        public double parametro_clotoide_inicio, parametro_clotoide_final;
        public double radio_circulo_anterior;
        public double radio_fin_clotoide_segunda; 
        public double distancia_jca_inicio_radio_anterior;

        public int tipo_linea_dibujo; // 0, no se sabe
        public DefTraviesas[] traviesas_talon_principal; // Traviesas del talón
        /// <summary>
        /// Count kept apart from the array, which the constructor leaves null, so code must check
        /// this count rather than the array length.
        /// </summary>
        public int numero_traviesas_talon_principal;
        public DefTraviesas[] traviesas_talon_desvio; // Traviesas del talón en el desvío
        public int numero_traviesas_talon_desvio;
        public string matricula; // Del tipo DS,AD...

        /// <summary>
        /// Sentinel for a value not yet read or processed, so that a real reading of 0 stays
        /// distinguishable. Consumers must compare against this constant rather than test for zero
        /// or negatives.
        /// </summary>
        public const double Sin_Valor = -9999999999; // Para definir entre valor no leido/procesado y 0;

        public DefAparatoVia()
        {
            archivo = "";
            carpeta = "";
            descripcion = "";
            tangente = DefAparatoVia.Sin_Valor;
            linea_tangente_leida = 0;
            angulo = DefAparatoVia.Sin_Valor;
            linea_angulo_leido = 0;
            longitud_total = DefAparatoVia.Sin_Valor;

            longitud_total_desviada = DefAparatoVia.Sin_Valor;
            leido_longitud_total_desviada = false;
            longitud_centro_talon = DefAparatoVia.Sin_Valor;
            longitud_centro_talon_desviada = DefAparatoVia.Sin_Valor;
            leido_longitud_centro_talon_desviada = false;
            
            ancho = DefAparatoVia.Sin_Valor;
            distancia_jca_origen = DefAparatoVia.Sin_Valor;
            angulo_origen = DefAparatoVia.Sin_Valor;
            radio_interior = DefAparatoVia.Sin_Valor;
            longitud_clotoide_final = DefAparatoVia.Sin_Valor;
            radio_inicio_clotoide = DefAparatoVia.Sin_Valor;
            parametro_clotoide_inicio = DefAparatoVia.Sin_Valor;
            parametro_clotoide_final = DefAparatoVia.Sin_Valor;
            radio_circulo_anterior = DefAparatoVia.Sin_Valor;
            radio_fin_clotoide_segunda = DefAparatoVia.Sin_Valor;
            distancia_jca_inicio_radio_anterior = DefAparatoVia.Sin_Valor;
            // Zero is the "unknown" drawing line type.
            tipo_linea_dibujo = 0;
            numero_traviesas_talon_principal = 0;
            numero_traviesas_talon_desvio = 0;
            matricula = "";
        }
        
		// Comprueba si la matricula empieza por uno de los prefijos reconocidos
		public static bool MatriculaValida( string matricula )
		{
			// Only the first two characters are compared, so any longer code with a listed prefix
			// passes. The comparison is ordinal and case-sensitive, so lowercase prefixes fail. A
			// null matricula throws instead of returning false.
			if( matricula.StartsWith( "DS" ) ||
				matricula.StartsWith( "DH" ) ||
				matricula.StartsWith( "DR" ) ||
				matricula.StartsWith( "DI" ) ||
				matricula.StartsWith( "DM" ) ||
				matricula.StartsWith( "EW" ) ||
				matricula.StartsWith( "TS" ) ||
				matricula.StartsWith( "TU" ) ||
				matricula.StartsWith( "TM" ) ||
				matricula.StartsWith( "CM" ) ||
				matricula.StartsWith( "AD" ) )
			   {
				   return true;
			   }
				
			return false;
		}
		
   
    }
	
		


}
