/*
 * Response model for one Ajuste from the AjustesDameLista use case, built by copying Categoria and
 * Seccion.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes;

/// <summary>
/// Modelo de respuesta del caso de uso AjustesDameLista.
/// </summary>
[DataContract(Name = "AjustesDameListaOkAjuste")]
public class AjustesDameListaOkAjuste
{
    [Required]
    public string Categoria { get; init; }

    public string? Seccion { get; init; }

    public AjustesDameListaOkAjuste(string p_categoria, string? p_seccion)
    {
        Categoria = p_categoria;
        Seccion = p_seccion;
    }

    /// <summary>
    /// Null input returns null. Otherwise Categoria and Seccion are copied unchanged, so a null
    /// Seccion stays null.
    /// </summary>
    public static AjustesDameListaOkAjuste? AModeloDeRespuesta(IAjustesDameLista.Ajuste? p_valor) =>
        p_valor is null
            ? null
            : new(p_valor.Categoria, p_valor.Seccion);

    public static AjustesDameListaOkAjuste? DeModeloDeCasoDeUso(IAjustesDameLista.Ajuste? p_valor)
        => AModeloDeRespuesta(p_valor);
}
