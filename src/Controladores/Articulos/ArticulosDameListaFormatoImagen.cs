namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos
{
	/// <summary>
	/// Formatos de imágenes.
	/// </summary>
	public enum ArticulosDameListaFormatoImagen
	{

		/// <summary>
		/// Formato de imagen de miniatura.
		/// </summary>
		L,

		/// <summary>
		/// Formato de imagen de foto.
		/// </summary>
		F

	}
}
