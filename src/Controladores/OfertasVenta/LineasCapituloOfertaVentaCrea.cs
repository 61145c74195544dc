/*
 * Accepts a new chapter line for a sales offer. The body binds to
 * LineasCapituloOfertaVentaCreaLinea, and the Ejecuta extension passes the offer keys, the chapter
 * number and each body field in order to ILineasCapituloOfertaVentaCrea, returning its Linea
 * unchanged.
 */
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Jsons.Conversores;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

[DataContract(Name = "LineasCapituloOfertaVentaCreaLinea")]
public class LineasCapituloOfertaVentaCreaLinea
{
    public string Gaart_cod { get; set; }

    public string Descrip { get; set; }

    public string? Gaalmnom_cod { get; set; }

    public decimal C_uni1 { get; set; }

    /// <summary>
    /// Price and discount are nullable in the request and are forwarded as null when omitted.
    /// </summary>
    public decimal? Pr_precio { get; set; }

    public decimal? Pj_dtomed { get; set; }

    public string? Motivo { get; set; }

    /// <summary>
    /// Read from JSON through ConversorDate rather than the default DateTime handling.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_entrprev { get; set; }
}

public static class LineasCapituloOfertaVentaCreaExtensiones
{
    /// <summary>
    /// Arguments are positional and several share a type, so reordering them here still compiles
    /// but sends values to the wrong parameters.
    /// </summary>
    public static ILineasCapituloOfertaVentaCrea.Linea Ejecuta(
        this ILineasCapituloOfertaVentaCrea p_casoDeUso,
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggofetip_cod,
        int p_n_ofe,
        int p_n_revision,
        int p_capitulo,
        LineasCapituloOfertaVentaCreaLinea p_peticion
    )
    {
        return p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggofetip_cod,
            p_n_ofe,
            p_n_revision,
            p_capitulo,
            p_peticion.Gaart_cod,
            p_peticion.Descrip,
            p_peticion.Gaalmnom_cod,
            p_peticion.C_uni1,
            p_peticion.Pr_precio,
            p_peticion.Pj_dtomed,
            p_peticion.Motivo,
            p_peticion.F_entrprev
        );
    }
}
