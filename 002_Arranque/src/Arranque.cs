namespace Arranque
{
    /// <summary>
    /// Texts that the start-up library shows.
    /// </summary>
    public static class Arranque
    {
        /// <summary>
        /// Shown when the identity given is not valid.
        /// </summary>
        public const string cadenaIdentidadInvalida = "La identidad introducida no es válida.";
    }
}
