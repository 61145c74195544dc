/*
 * Response model for one client classification type, copying seven fields from the use-case item.
 * It matches the article model except that the last optional field is Ggclatip_pad.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes;

/// <summary>
/// Modelo de respuesta del caso de uso AjustesDameListaTiposClasificacionCliente.
/// </summary>
[DataContract(Name = "AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente")]
public class AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente
{
    [Required]
    public string Cod { get; init; }

    [Required]
    public string Descrip { get; init; }

    [Required]
    public string Codlibre_sn { get; init; }

    [Required]
    public string Num_sn { get; init; }

    /// <summary>
    /// N_digitos is a non-nullable int, so it always has a value, 0 when none is set, and Required
    /// cannot see it as missing.
    /// </summary>
    [Required]
    public int N_digitos { get; init; }

    public int? N_decim { get; init; }

    /// <summary>
    /// This optional field may be null and keeps whatever the use-case item holds.
    /// </summary>
    public string? Ggclatip_pad { get; init; }

    public AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente(string p_cod, string p_descrip, string p_codlibre_sn, string p_num_sn, int p_n_digitos, int? p_n_decim, string? p_ggclatip_pad)
    {

        Cod = p_cod;
        Descrip = p_descrip;
        Codlibre_sn = p_codlibre_sn;
        Num_sn = p_num_sn;
        N_digitos = p_n_digitos;
        N_decim = p_n_decim;
        Ggclatip_pad = p_ggclatip_pad;
    }

    /// <summary>
    /// The arguments are positional and must follow the constructor order. The four leading strings
    /// would compile in any order, so a reordering would silently shift values.
    /// </summary>
    public static AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente? AModeloDeRespuesta(IAjustesDameListaTiposClasificacionCliente.TipoClasificacionCliente? p_valor) =>
        p_valor is null
            ? null
            : new(p_valor.Cod, p_valor.Descrip, p_valor.Codlibre_sn, p_valor.Num_sn, p_valor.N_digitos, p_valor.N_decim, p_valor.Ggclatip_pad);

    public static AjustesDameListaTiposClasificacionClienteOkTipoClasificacionCliente? DeModeloDeCasoDeUso(IAjustesDameListaTiposClasificacionCliente.TipoClasificacionCliente? p_valor)
        => AModeloDeRespuesta(p_valor);
}
