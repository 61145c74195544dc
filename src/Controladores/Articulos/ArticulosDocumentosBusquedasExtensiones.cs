namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos
{
	/// <summary>
	/// Clase que implementa los métodos de extensión disponibles para esta instancia.
	/// </summary>
	public static class ArticulosDocumentosBusquedasExtensiones
	{

		/// <summary>
		/// Función para ejecutar el caso de uso.
		/// </summary>
		/// <param name="p_casoDeUso">El caso de uso que se ejecuta.</param>
		/// <param name="p_empgrupo_cod">Grupo de empresas del cliente.</param>
		/// <param name="p_emp_cod">La empresa del cliente.</param>
		/// <param name="p_formatoImagen">El formato de las miniaturas de imágenes a utilizar.</param>
		/// <param name="p_filtros">Los filtros a aplicar.</param>
		/// <param name="p_orden">La ordenación a aplicar.</param>
		/// <param name="p_pagina">La página a la que se quiere acceder.</param>
		/// <param name="p_elementos">El número de elementos por página.</param>
		/// <returns>Lo devuelto por el caso de uso.</returns>
		public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.Articulo[] Ejecuta(
			this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas p_casoDeUso,
			string? p_empgrupo_cod,
			string? p_emp_cod,
			ArticulosDocumentosBusquedasFormatoImagen p_formatoImagen,
			Dalrazo.Filtros.Condicion? p_filtros,
			Dalrazo.Filtros.Ordenacion? p_orden,
			int? p_pagina,
			int? p_elementos)
		{
			// The format is converted before the call, so an undefined value throws
			// ParametrosIncorrectosException and the search never runs. Filters, order, page and
			// size are passed on unchanged, nulls included.
			return p_casoDeUso.Ejecuta(
				p_empgrupo_cod: p_empgrupo_cod,
				p_emp_cod: p_emp_cod,
				p_formatoImagen: ArticulosDocumentosBusquedasFormatoImagenExtensiones.AModeloDeCasoDeUso(p_formatoImagen),
				p_filtros: p_filtros,
				p_orden: p_orden,
				p_pagina: p_pagina,
				p_elementos: p_elementos);
		}
	}
}
