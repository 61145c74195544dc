namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos
{
	/// <summary>
	/// Esquema para el json a retornar como resultado.
	/// </summary>
	[System.Runtime.Serialization.DataContract(Name = "ArticulosDocumentosBusquedasOkArticulo")]
	public class ArticulosDocumentosBusquedasOkArticulo
	{

		/// <summary>
		/// Inicializadora.
		/// </summary>
		/// <param name="p_gaart_cod">El valor asignado a <see cref="Gaart_cod" />.</param>
		/// <param name="p_gaart_des">El valor asignado a <see cref="Gaart_des" />.</param>
		/// <param name="p_gaartdes_des">El valor asignado a <see cref="Gaartdes_des" />.</param>
		/// <param name="p_pr_precio">El valor asignado a <see cref="Pr_precio" />.</param>
		/// <param name="p_descuento">El valor asignado a <see cref="Descuento" />.</param>
		/// <param name="p_cantidadDisponible">El valor asignado a <see cref="CantidadDisponible" />.</param>
		/// <param name="p_disponibilidad">El valor asignado a <see cref="Disponibilidad" />.</param>
		/// <param name="p_f_disponible">El valor asignado a <see cref="F_disponible" />.</param>
		/// <param name="p_imagen">El valor asignado a <see cref="Imagen" />.</param>
		/// <param name="p_cantidadVendida">El valor asignado a <see cref="CantidadVendida" />.</param>
		/// <param name="p_color">El valor asignado a <see cref="Color" />.</param>
		/// <param name="p_colorRGB">El valor asignado a <see cref="ColorRGB" />.</param>
		/// <param name="p_talla">El valor asignado a <see cref="Talla" />.</param>
		/// <param name="p_clasifProd1">El valor asignado a <see cref="ClasifProd1" />.</param>
		/// <param name="p_clasifProd2">El valor asignado a <see cref="ClasifProd2" />.</param>
		/// <param name="p_clasifProd3">El valor asignado a <see cref="ClasifProd3" />.</param>
		/// <param name="p_clasifProd4">El valor asignado a <see cref="ClasifProd4" />.</param>
		/// <param name="p_clasifProd5">El valor asignado a <see cref="ClasifProd5" />.</param>
		/// <param name="p_monedas_cod">El valor asignado a <see cref="Monedas_cod" />.</param>
		/// <param name="p_monedas_des">El valor asignado a <see cref="Monedas_des" />.</param>
		/// <param name="p_monedas_iso">El valor asignado a <see cref="Monedas_iso" />.</param>
		/// <param name="p_pr_neto">El valor asignado a <see cref="Pr_neto" />.</param>

#pragma warning disable CS8618
		public ArticulosDocumentosBusquedasOkArticulo(
			string? p_gaart_cod,
			string? p_gaart_des,
			string? p_gaartdes_des,
			decimal? p_pr_precio,
			decimal? p_descuento,
			decimal? p_cantidadDisponible,
			string? p_disponibilidad,
			System.DateTime? p_f_disponible,
			string? p_imagen,
			decimal? p_cantidadVendida,
			string? p_color,
			string? p_colorRGB,
			string? p_talla,
			string? p_clasifProd1,
			string? p_clasifProd2,
			string? p_clasifProd3,
			string? p_clasifProd4,
			string? p_clasifProd5,
			string? p_monedas_cod,
			string? p_monedas_des,
			string? p_monedas_iso,
			decimal? p_pr_neto)
		{
			// Values are copied without checks; unlike the listing and product-sheet models, no
			// property here carries Required, so any field may be null in the JSON.
			Gaart_cod = p_gaart_cod;
			Gaart_des = p_gaart_des;
			Gaartdes_des = p_gaartdes_des;
			Pr_precio = p_pr_precio;
			Descuento = p_descuento;
			CantidadDisponible = p_cantidadDisponible;
			Disponibilidad = p_disponibilidad;
			F_disponible = p_f_disponible;
			Imagen = p_imagen;
			CantidadVendida = p_cantidadVendida;
			Color = p_color;
			ColorRGB = p_colorRGB;
			Talla = p_talla;
			ClasifProd1 = p_clasifProd1;
			ClasifProd2 = p_clasifProd2;
			ClasifProd3 = p_clasifProd3;
			ClasifProd4 = p_clasifProd4;
			ClasifProd5 = p_clasifProd5;
			Monedas_cod = p_monedas_cod;
			Monedas_des = p_monedas_des;
			Monedas_iso = p_monedas_iso;
			Pr_neto = p_pr_neto;
		}
#pragma warning restore


		/// <summary>
		/// Código del artículo.
		/// </summary>
		public string? Gaart_cod { get; init; }

		/// <summary>
		/// Descripción del artículo.
		/// </summary>
		public string? Gaart_des { get; init; }

		/// <summary>
		/// Descripción adicional del artículo.
		/// </summary>
		public string? Gaartdes_des { get; init; }

		/// <summary>
		/// Precio del artículo.
		/// </summary>
		public decimal? Pr_precio { get; init; }

		/// <summary>
		/// Descuento.
		/// </summary>
		public decimal? Descuento { get; init; }

		/// <summary>
		/// Cantidad disponible.
		/// </summary>
		public decimal? CantidadDisponible { get; init; }

		/// <summary>
		/// Estado de disponibilidad.
		/// </summary>
		public string? Disponibilidad { get; init; }

		/// <summary>
		/// Fecha de disponibilidad.
		/// </summary>
		[System.Text.Json.Serialization.JsonConverter(typeof(Dalrazo.Jsons.Conversores.ConversorDate))]
		public System.DateTime? F_disponible { get; init; }

		/// <summary>
		/// Imagen principal.
		/// </summary>
		public string? Imagen { get; init; }

		/// <summary>
		/// Cantidad vendida por el cliente.
		/// </summary>
		public decimal? CantidadVendida { get; init; }

		/// <summary>
		/// Descripción del color del artículo.
		/// </summary>
		public string? Color { get; init; }

		/// <summary>
		/// Código RGB del color del artículo.
		/// </summary>
		public string? ColorRGB { get; init; }

		/// <summary>
		/// Descripción de la talla del artículo.
		/// </summary>
		public string? Talla { get; init; }

		/// <summary>
		/// Primera clasificación de producto.
		/// </summary>
		public string? ClasifProd1 { get; init; }

		/// <summary>
		/// Segunda clasificación de producto.
		/// </summary>
		public string? ClasifProd2 { get; init; }

		/// <summary>
		/// Tercera clasificación de producto.
		/// </summary>
		public string? ClasifProd3 { get; init; }

		/// <summary>
		/// Cuarta clasificación de producto.
		/// </summary>
		public string? ClasifProd4 { get; init; }

		/// <summary>
		/// Quinta clasificación de producto.
		/// </summary>
		public string? ClasifProd5 { get; init; }

		/// <summary>
		/// Moneda del artículo.
		/// </summary>
		public string? Monedas_cod { get; init; }

		/// <summary>
		/// Descripción de la moneda del artículo.
		/// </summary>
		public string? Monedas_des { get; init; }

		/// <summary>
		/// Código ISO de la moneda del artículo.
		/// </summary>
		public string? Monedas_iso { get; init; }

		/// <summary>
		/// Precio del artículo una vez aplicado descuento general.
		/// </summary>
		public decimal? Pr_neto { get; init; }


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDocumentosBusquedasOkArticulo? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.Articulo? p_valor)
		{
			// A null input gives a null model. Every field is passed by name, so each field added
			// to the use-case Articulo needs a parameter here and in the constructor to reach the
			// search response.
			return p_valor is null
				? null
				: new(
					p_gaart_cod: p_valor.Gaart_cod,
					p_gaart_des: p_valor.Gaart_des,
					p_gaartdes_des: p_valor.Gaartdes_des,
					p_pr_precio: p_valor.Pr_precio,
					p_descuento: p_valor.Descuento,
					p_cantidadDisponible: p_valor.CantidadDisponible,
					p_disponibilidad: p_valor.Disponibilidad,
					p_f_disponible: p_valor.F_disponible,
					p_imagen: p_valor.Imagen,
					p_cantidadVendida: p_valor.CantidadVendida,
					p_color: p_valor.Color,
					p_colorRGB: p_valor.ColorRGB,
					p_talla: p_valor.Talla,
					p_clasifProd1: p_valor.ClasifProd1,
					p_clasifProd2: p_valor.ClasifProd2,
					p_clasifProd3: p_valor.ClasifProd3,
					p_clasifProd4: p_valor.ClasifProd4,
					p_clasifProd5: p_valor.ClasifProd5,
					p_monedas_cod: p_valor.Monedas_cod,
					p_monedas_des: p_valor.Monedas_des,
					p_monedas_iso: p_valor.Monedas_iso,
					p_pr_neto: p_valor.Pr_neto);
		}


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDocumentosBusquedasOkArticulo? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.Articulo? p_valor)
			=> AModeloDeRespuesta(p_valor);

	}
}
