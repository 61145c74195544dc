/*
 * Response model for one sales albarán type from the AjustesDameListaTiposAlbaranVenta use case,
 * built by copying Cod and Descrip.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes;

/// <summary>
/// Modelo de respuesta del caso de uso AjustesDameListaTiposAlbaranVenta.
/// </summary>
[DataContract(Name = "AjustesDameListaTiposAlbaranVentaOkTipoAlbaranVenta")]
public class AjustesDameListaTiposAlbaranVentaOkTipoAlbaranVenta
{
    [Required]
    public string Cod { get; init; }

    /// <summary>
    /// Descrip is required here too, so validation rejects a null or empty description.
    /// </summary>
    [Required]
    public string Descrip { get; init; }

    public AjustesDameListaTiposAlbaranVentaOkTipoAlbaranVenta(string p_cod, string p_descrip)
    {
        Cod = p_cod;
        Descrip = p_descrip;
    }

    /// <summary>
    /// A null item gives null; otherwise Cod and Descrip pass through as they are.
    /// </summary>
    public static AjustesDameListaTiposAlbaranVentaOkTipoAlbaranVenta? AModeloDeRespuesta(IAjustesDameListaTiposAlbaranVenta.TipoAlbaranVenta? p_valor) =>
        p_valor is null
            ? null
            : new(p_valor.Cod, p_valor.Descrip);

    public static AjustesDameListaTiposAlbaranVentaOkTipoAlbaranVenta? DeModeloDeCasoDeUso(IAjustesDameListaTiposAlbaranVenta.TipoAlbaranVenta? p_valor)
        => AModeloDeRespuesta(p_valor);
}
