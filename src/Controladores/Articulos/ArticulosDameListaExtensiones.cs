namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos
{
	/// <summary>
	/// Clase que implementa los métodos de extensión disponibles para esta instancia.
	/// </summary>
	public static class ArticulosDameListaExtensiones
	{

		/// <summary>
		/// Función para ejecutar el caso de uso.
		/// </summary>
		/// <param name="p_casoDeUso">El caso de uso que se ejecuta.</param>
		/// <param name="p_empgrupo_cod">Grupo de empresas del cliente.</param>
		/// <param name="p_emp_cod">La empresa del cliente.</param>
		/// <param name="p_ggclipr_cod">El cliente.</param>
		/// <param name="p_filtros">Los filtros a aplicar.</param>
		/// <param name="p_orden">La ordenación a aplicar.</param>
		/// <param name="p_pagina">La página a la que se quiere acceder.</param>
		/// <param name="p_elementos">El número de elementos por página.</param>
		/// <param name="p_formatoImagen">Formato de imagen a retornar.</param>
		/// <returns>Lo devuelto por el caso de uso.</returns>
		public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista.Resultados Ejecuta(
			this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameLista p_casoDeUso,
			string? p_empgrupo_cod,
			string? p_emp_cod,
			int? p_ggclipr_cod,
			Dalrazo.Filtros.Condicion? p_filtros,
			Dalrazo.Filtros.Ordenacion? p_orden,
			int? p_pagina,
			int? p_elementos,
			ArticulosDameListaFormatoImagen p_formatoImagen)
		{
			// The format is converted through the non-nullable overload while the arguments are
			// evaluated. An undefined format therefore throws before the use case is called, so no
			// query runs. Every other argument is passed on unchanged, including null filters,
			// order, page and size.
			return p_casoDeUso.Ejecuta(
				p_empgrupo_cod: p_empgrupo_cod,
				p_emp_cod: p_emp_cod,
				p_ggclipr_cod: p_ggclipr_cod,
				p_filtros: p_filtros,
				p_orden: p_orden,
				p_pagina: p_pagina,
				p_elementos: p_elementos,
				p_formatoImagen: ArticulosDameListaFormatoImagenExtensiones.AModeloDeCasoDeUso(p_formatoImagen));
		}
	}
}
