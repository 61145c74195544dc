/*
 * Turns an article from the article document search use case into an immutable response object
 * with its code, two descriptions and image.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos;

[DataContract (Name = "ArticulosDocumentosBusquedasOkArticulo")]
public class ArticulosDocumentosBusquedasOkArticulo {

	/// <summary>
	/// Only Gaart_cod is marked for data-annotation validation, so the other three values may be
	/// null.
	/// </summary>
	[Required]
	public string Gaart_cod { get; init; }
	public string Gaart_des { get; init; }
	public string Gaartdes_des { get; init; }
	public string Imagen { get; init; }

	public ArticulosDocumentosBusquedasOkArticulo (	string p_gaart_cod,
													string p_gaart_des,
													string p_gaartdes_des,
													string p_imagen) {

		Gaart_cod = p_gaart_cod;
		Gaart_des = p_gaart_des;
		Gaartdes_des = p_gaartdes_des;
		Imagen = p_imagen;
	}

	/// <summary>
	/// Copies the four values field by field; a null input returns null instead of throwing.
	/// </summary>
	public static ArticulosDocumentosBusquedasOkArticulo AModeloDeRespuesta (Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.Articulo p_valor) {
		if (p_valor != null) {
			return new ArticulosDocumentosBusquedasOkArticulo ( p_valor.Gaart_cod,
																p_valor.Gaart_des,
																p_valor.Gaartdes_des,
																p_valor.Imagen);
		}
		return null;
	}

	/// <summary>
	/// Delegates to AModeloDeRespuesta, so both entry points give the same result, including null
	/// for null.
	/// </summary>
	public static ArticulosDocumentosBusquedasOkArticulo DeModeloDeCasoDeUso (Abstracciones.B2B.CasosDeUso.Articulos.IArticulosDocumentosBusquedas.Articulo p_valor) {
		return AModeloDeRespuesta (p_valor);
	}
}
