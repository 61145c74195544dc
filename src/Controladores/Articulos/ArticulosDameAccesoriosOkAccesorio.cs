namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos
{
	/// <summary>
	/// Esquema para el json a retornar como resultado.
	/// </summary>
	[System.Runtime.Serialization.DataContract(Name = "ArticulosDameAccesoriosOkAccesorio")]
	public class ArticulosDameAccesoriosOkAccesorio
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
		/// <param name="p_pr_neto">El valor asignado a <see cref="Pr_neto" />.</param>

#pragma warning disable CS8618
		public ArticulosDameAccesoriosOkAccesorio(
			string? p_gaart_cod,
			string? p_gaart_des,
			string? p_gaartdes_des,
			decimal? p_pr_precio,
			decimal? p_descuento,
			decimal? p_cantidadDisponible,
			string? p_disponibilidad,
			System.DateTime? p_f_disponible,
			string? p_imagen,
			decimal? p_pr_neto)
		{
			// Each value is copied as given, with no checks or defaults, so a null from the use
			// case stays null in the JSON.
			Gaart_cod = p_gaart_cod;
			Gaart_des = p_gaart_des;
			Gaartdes_des = p_gaartdes_des;
			Pr_precio = p_pr_precio;
			Descuento = p_descuento;
			CantidadDisponible = p_cantidadDisponible;
			Disponibilidad = p_disponibilidad;
			F_disponible = p_f_disponible;
			Imagen = p_imagen;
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
		/// Precio del artículo una vez aplicado descuento general.
		/// </summary>
		public decimal? Pr_neto { get; init; }


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameAccesoriosOkAccesorio? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameAccesorios.Accesorio? p_valor)
		{
			// A null input gives a null model instead of throwing, so callers mapping a list can
			// get null entries and must handle them.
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
					p_pr_neto: p_valor.Pr_neto);
		}


		/// <summary>
		/// Función para devolver un modelo de la respuesta a partir de un modelo de caso de uso.
		/// </summary>
		/// <param name="p_valor">El valor del que se extraen los datos.</param>
		/// <returns>Un modelo.</returns>
		public static ArticulosDameAccesoriosOkAccesorio? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDameAccesorios.Accesorio? p_valor)
			=> AModeloDeRespuesta(p_valor);

	}
}
