/*
 * Response model for one purchase albarán type from the AjustesDameListaTiposAlbaranCompra use
 * case, built by copying Cod and Descrip.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes;

/// <summary>
/// Modelo de respuesta del caso de uso AjustesDameListaTiposAlbaranCompra.
/// </summary>
[DataContract(Name = "AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra")]
public class AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra
{
    [Required]
    public string Cod { get; init; }

    /// <summary>
    /// Unlike the warehouse model, Descrip is required and non-nullable here, so validation rejects
    /// a null or empty description.
    /// </summary>
    [Required]
    public string Descrip { get; init; }

    public AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra(string p_cod, string p_descrip)
    {
        Cod = p_cod;
        Descrip = p_descrip;
    }

    /// <summary>
    /// Null input returns null; otherwise both strings are copied unchanged into a new instance.
    /// </summary>
    public static AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra? AModeloDeRespuesta(IAjustesDameListaTiposAlbaranCompra.TipoAlbaranCompra? p_valor) =>
        p_valor is null
            ? null
            : new(p_valor.Cod, p_valor.Descrip);

    public static AjustesDameListaTiposAlbaranCompraOkTipoAlbaranCompra? DeModeloDeCasoDeUso(IAjustesDameListaTiposAlbaranCompra.TipoAlbaranCompra? p_valor)
        => AModeloDeRespuesta(p_valor);
}
