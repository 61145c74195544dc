/*
 * Response model for one supplier observation: AModeloDeRespuesta copies Ggobstip_cod, Descrip and
 * Comentario from the use-case Observacion, returning null for a null input, and
 * DeModeloDeCasoDeUso makes the same call.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Proveedores;

[DataContract(Name = nameof(ObservacionesProveedorDameListaOkObservacion))]
public class ObservacionesProveedorDameListaOkObservacion
{
	/// <summary>
	/// Ggobstip_cod is Required; Descrip and Comentario may be null.
	/// </summary>
	[Required]
	public string Ggobstip_cod { get; init; }
	public string? Descrip { get; init; }
	public string? Comentario { get; init; }

	/// <summary>
	/// Assigns the three values as given, with no checks; Required only takes effect where data
	/// annotations are validated.
	/// </summary>
	public ObservacionesProveedorDameListaOkObservacion(
		string p_ggobstip_cod,
		string? p_descrip,
		string? p_comentario
	)
	{
		this.Ggobstip_cod = p_ggobstip_cod;
		this.Descrip = p_descrip;
		this.Comentario = p_comentario;
	}

	public static ObservacionesProveedorDameListaOkObservacion? AModeloDeRespuesta(IObservacionesProveedorDameLista.Observacion? p_valor)
		=> p_valor == null ? null : new(
			p_ggobstip_cod: p_valor.Ggobstip_cod,
			p_descrip: p_valor.Descrip,
			p_comentario: p_valor.Comentario
			);

	public static ObservacionesProveedorDameListaOkObservacion? DeModeloDeCasoDeUso(IObservacionesProveedorDameLista.Observacion? p_valor)
		=> AModeloDeRespuesta(p_valor);
}
