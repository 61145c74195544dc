namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos
{
	/// <summary>
	/// Clase para adaptar DTOs de Controladores a DTOs de Casos de Uso y viceversa.
	/// </summary>
	public class ArticulosDocumentosBusquedasFormatoImagenExtensiones
	{

		/// <summary>
		/// Función para convertir un DTO de Controladores a un DTO de Casos de Uso.
		/// </summary>
		/// <param name="p_valor">El valor a convertir.</param>
		/// <returns>Un nuevo valor convertido.</returns>
		public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.FormatoImagen AModeloDeCasoDeUso(ArticulosDocumentosBusquedasFormatoImagen p_valor)
		{
			// The mapping goes by member name, not by numeric value, so both enums must keep the
			// members L and F for this to compile and map correctly.
			switch (p_valor)
			{
				case ArticulosDocumentosBusquedasFormatoImagen.L:
					return Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.FormatoImagen.L;

				case ArticulosDocumentosBusquedasFormatoImagen.F:
					return Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.FormatoImagen.F;

				// This branch is reached only by an integer cast that matches no member. It throws
				// ParametrosIncorrectosException instead of choosing a default format.
				default:
					throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
			}
		}


		/// <summary>
		/// Función para convertir un DTO de Controladores a un DTO de Casos de Uso.
		/// </summary>
		/// <param name="p_valor">El valor a convertir.</param>
		/// <returns>Un nuevo valor convertido.</returns>
		public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.FormatoImagen? AModeloDeCasoDeUso(ArticulosDocumentosBusquedasFormatoImagen? p_valor)
		{
			// A missing format returns null instead of throwing, unlike an undefined value in the
			// switch below.
			if (!p_valor.HasValue)
				return null;

			// This duplicates the non-nullable overload; a new format must be added to both
			// switches.
			switch (p_valor.Value)
			{
				case ArticulosDocumentosBusquedasFormatoImagen.L:
					return Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.FormatoImagen.L;

				case ArticulosDocumentosBusquedasFormatoImagen.F:
					return Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.FormatoImagen.F;

				default:
					throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
			}
		}
	}
}
