namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos
{
	/// <summary>
	/// Clase que implementa los métodos de extensión para convertir modelos de casos de uso en modelos de respuesta.
	/// </summary>
	public static class Extensiones
	{

		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameAccesoriosOkAccesorio? AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameAccesorios.Accesorio? p_valor)
			=> ArticulosDameAccesoriosOkAccesorio.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameAccesoriosOkAccesorio? ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameAccesorios.Accesorio? p_valor)
			=> ArticulosDameAccesoriosOkAccesorio.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameFichaOkArticulo? AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameFicha.Articulo? p_valor)
			=> ArticulosDameFichaOkArticulo.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameFichaOkArticulo? ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameFicha.Articulo? p_valor)
			=> ArticulosDameFichaOkArticulo.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameImagenesOkImagen? AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameImagenes.Imagen? p_valor)
			=> ArticulosDameImagenesOkImagen.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameImagenesOkImagen? ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameImagenes.Imagen? p_valor)
			=> ArticulosDameImagenesOkImagen.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameListaOkArticulo? AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista.Resultados.ResultadosArticulo? p_valor)
			=> ArticulosDameListaOkArticulo.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameListaOkArticulo? ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista.Resultados.ResultadosArticulo? p_valor)
			=> ArticulosDameListaOkArticulo.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDamePropuestosOkPropuesto? AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDamePropuestos.Propuesto? p_valor)
			=> ArticulosDamePropuestosOkPropuesto.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDamePropuestosOkPropuesto? ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDamePropuestos.Propuesto? p_valor)
			=> ArticulosDamePropuestosOkPropuesto.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameRelacionadosOkRelacionado? AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameRelacionados.Resultados.ResultadosRelacionado? p_valor)
			=> ArticulosDameRelacionadosOkRelacionado.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameRelacionadosOkRelacionado? ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameRelacionados.Resultados.ResultadosRelacionado? p_valor)
			=> ArticulosDameRelacionadosOkRelacionado.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDocumentosBusquedasOkArticulo? AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.Articulo? p_valor)
			=> ArticulosDocumentosBusquedasOkArticulo.AModeloDeRespuesta(p_valor);


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDocumentosBusquedasOkArticulo? ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.Articulo? p_valor)
			=> ArticulosDocumentosBusquedasOkArticulo.AModeloDeRespuesta(p_valor);

	}
}
