/*
 * Response model for one article classification type, copying seven fields from the use-case item.
 * The Required marks drive DataAnnotations validation, and the nullable fields may be absent.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes;

/// <summary>
/// Modelo de respuesta del caso de uso AjustesDameListaTiposClasificacionArticulo.
/// </summary>
[DataContract(Name = "AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo")]
public class AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo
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

    /// <summary>
    /// N_decim may be null, and a null is kept as null.
    /// </summary>
    public int? N_decim { get; init; }

    public string? Gaclatip_pad { get; init; }

    public AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo(string p_cod, string p_descrip, string p_codlibre_sn, string p_num_sn, int p_n_digitos, int? p_n_decim, string? p_gaclatip_pad)
    {

        Cod = p_cod;
        Descrip = p_descrip;
        Codlibre_sn = p_codlibre_sn;
        Num_sn = p_num_sn;
        N_digitos = p_n_digitos;
        N_decim = p_n_decim;
        Gaclatip_pad = p_gaclatip_pad;
    }

    /// <summary>
    /// The values are passed by position. Codlibre_sn and Num_sn are both strings, so swapping them
    /// in this call or in the constructor would still compile but would exchange their values.
    /// </summary>
    public static AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo? AModeloDeRespuesta(IAjustesDameListaTiposClasificacionArticulo.TipoClasificacionArticulo? p_valor) =>
        p_valor is null
            ? null
            : new(p_valor.Cod, p_valor.Descrip, p_valor.Codlibre_sn, p_valor.Num_sn, p_valor.N_digitos, p_valor.N_decim, p_valor.Gaclatip_pad);

    public static AjustesDameListaTiposClasificacionArticuloOkTipoClasificacionArticulo? DeModeloDeCasoDeUso(IAjustesDameListaTiposClasificacionArticulo.TipoClasificacionArticulo? p_valor)
        => AModeloDeRespuesta(p_valor);
}
