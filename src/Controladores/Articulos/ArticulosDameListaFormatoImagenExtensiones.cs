namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos
{
	/// <summary>
	/// Clase para adaptar DTOs de Controladores a DTOs de Casos de Uso y viceversa.
	/// </summary>
	public class ArticulosDameListaFormatoImagenExtensiones
	{

		/// <summary>
		/// Función para convertir un DTO de Controladores a un DTO de Casos de Uso.
		/// </summary>
		/// <param name="p_valor">El valor a convertir.</param>
		/// <returns>Un nuevo valor convertido.</returns>
		public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista.FormatoImagen AModeloDeCasoDeUso(ArticulosDameListaFormatoImagen p_valor)
		{
			// The mapping goes by member name, not by numeric value, so reordering or renumbering
			// either enum does not change the result as long as both keep L and F.
			switch (p_valor)
			{
				case ArticulosDameListaFormatoImagen.L:
					return Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista.FormatoImagen.L;

				case ArticulosDameListaFormatoImagen.F:
					return Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista.FormatoImagen.F;

				// This branch is reached only by a value cast from an integer that matches neither
				// L nor F. It throws ParametrosIncorrectosException and does not pick a fallback
				// format.
				default:
					throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
			}
		}


		/// <summary>
		/// Función para convertir un DTO de Controladores a un DTO de Casos de Uso.
		/// </summary>
		/// <param name="p_valor">El valor a convertir.</param>
		/// <returns>Un nuevo valor convertido.</returns>
		public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista.FormatoImagen? AModeloDeCasoDeUso(ArticulosDameListaFormatoImagen? p_valor)
		{
			// A missing format means none was requested, so null is passed on instead of being
			// treated as an error or given a default.
			if (!p_valor.HasValue)
				return null;

			// Same mapping as the non-nullable overload; both switches must be kept in step when a
			// format is added.
			switch (p_valor.Value)
			{
				case ArticulosDameListaFormatoImagen.L:
					return Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista.FormatoImagen.L;

				case ArticulosDameListaFormatoImagen.F:
					return Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista.FormatoImagen.F;

				// A value that is present but undefined still throws, even though a missing value
				// does not.
				default:
					throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
			}
		}
	}
}
