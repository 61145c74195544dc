namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos
{
	/// <summary>
	/// Esquema para el json a retornar como resultado.
	/// </summary>
	[System.Runtime.Serialization.DataContract(Name = "ArticulosDameImagenesOkImagen")]
	public class ArticulosDameImagenesOkImagen
	{

		/// <summary>
		/// Inicializadora.
		/// </summary>
		/// <param name="p_url">El valor asignado a <see cref="Url" />.</param>
		/// <param name="p_descripcion">El valor asignado a <see cref="Descripcion" />.</param>
		/// <param name="p_observacion">El valor asignado a <see cref="Observacion" />.</param>

#pragma warning disable CS8618
		public ArticulosDameImagenesOkImagen(
			string? p_url,
			string? p_descripcion,
			string? p_observacion)
		{
			// The three values are copied as given; none of them is required, so any may be null
			// in the output.
			Url = p_url;
			Descripcion = p_descripcion;
			Observacion = p_observacion;
		}
#pragma warning restore


		/// <summary>
		/// Enlace de la imagen.
		/// </summary>
		public string? Url { get; init; }

		/// <summary>
		/// Descripción de la imagen.
		/// </summary>
		public string? Descripcion { get; init; }

		/// <summary>
		/// Observaciones de la imagen.
		/// </summary>
		public string? Observacion { get; init; }


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameImagenesOkImagen? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameImagenes.Imagen? p_valor)
		{
			// A null input gives a null model instead of throwing an exception.
			return p_valor is null
				? null
				: new(
					p_url: p_valor.Url,
					p_descripcion: p_valor.Descripcion,
					p_observacion: p_valor.Observacion);
		}


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameImagenesOkImagen? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameImagenes.Imagen? p_valor)
			=> AModeloDeRespuesta(p_valor);

	}
}
