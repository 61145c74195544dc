/*
 * Response model for one sales discount type from the AjustesDameListaTiposDescuentosVenta use
 * case, built by copying Cod and Descrip.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes;

/// <summary>
/// Modelo de respuesta del caso de uso AjustesDameListaTiposDescuentosVenta.
/// </summary>
[DataContract(Name = "AjustesDameListaTiposDescuentosVentaOkTipoDescuentoVenta")]
public class AjustesDameListaTiposDescuentosVentaOkTipoDescuentoVenta
{
    [Required]
    public string Cod { get; init; }

    /// <summary>
    /// Descrip is required and non-nullable here, so validation rejects a null or empty
    /// description.
    /// </summary>
    [Required]
    public string Descrip { get; init; }

    public AjustesDameListaTiposDescuentosVentaOkTipoDescuentoVenta(string p_cod, string p_descrip)
    {
        Cod = p_cod;
        Descrip = p_descrip;
    }

    /// <summary>
    /// A null item yields null instead of throwing; otherwise Cod and Descrip are copied into a new
    /// instance.
    /// </summary>
    public static AjustesDameListaTiposDescuentosVentaOkTipoDescuentoVenta? AModeloDeRespuesta(IAjustesDameListaTiposDescuentosVenta.TipoDescuentoVenta? p_valor) =>
        p_valor is null
            ? null
            : new(p_valor.Cod, p_valor.Descrip);

    public static AjustesDameListaTiposDescuentosVentaOkTipoDescuentoVenta? DeModeloDeCasoDeUso(IAjustesDameListaTiposDescuentosVenta.TipoDescuentoVenta? p_valor)
        => AModeloDeRespuesta(p_valor);
}
