/*
 * Builds the response shape of a sales offer after an update, from the use-case model
 * IOfertaVentaActualiza.Oferta. AModeloDeRespuesta copies each field one to one. The one field
 * needing conversion, the Portpag enum, goes through OfertaPortPagExtensiones, which maps the
 * use-case enum to the response enum member by member. The response enum carries EnumMember
 * values, so JSON shows strings such as "PAGADOS" instead of numbers. A Portpag value outside the
 * four known members throws ParametrosIncorrectosException, so the whole conversion fails instead
 * of returning a partial object.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

[DataContract(Name = nameof(OfertaVentaActualizaOkOferta))]
public class OfertaVentaActualizaOkOferta
{
    /// <summary>
    /// Takes all 29 values positionally, and AModeloDeRespuesta passes them in the same order; many
    /// are strings, so a swapped argument would still compile, and adding a field means changing
    /// both this list and that call.
    /// </summary>
    public OfertaVentaActualizaOkOferta(string p_ggofetip_cod, string p_ggofetip_des, int p_n_ofe, int p_n_revision, int p_ggclipr_cod, string p_ggclipr_nom, int? p_gvagente_cod, string p_gvagente_nom, DateTime p_f_ofe, string p_ggestado_cod, string p_ggestado_des, string p_rsocial_cod, string p_rsocial_nom, string p_monedas_cod, string p_monedas_des, decimal p_importe_lineas, decimal p_importe_dto, decimal p_importe_total, string p_hist_sn, string p_su_ref_ofe, string p_clasifCli1, string p_clasifCli2, string p_clasifCli3, string p_clasifProd1, string p_clasifProd2, string p_clasifProd3, string p_comentario, string p_monedas_iso, OfertaVentaActualizaOkOferta.OfertaPortPag p_portpag)
    {
        this.Ggofetip_cod = p_ggofetip_cod;
        this.Ggofetip_des = p_ggofetip_des;
        this.N_ofe = p_n_ofe;
        this.N_revision = p_n_revision;
        this.Ggclipr_cod = p_ggclipr_cod;
        this.Ggclipr_nom = p_ggclipr_nom;
        this.Gvagente_cod = p_gvagente_cod;
        this.Gvagente_nom = p_gvagente_nom;
        this.F_ofe = p_f_ofe;
        this.Ggestado_cod = p_ggestado_cod;
        this.Ggestado_des = p_ggestado_des;
        this.Rsocial_cod = p_rsocial_cod;
        this.Rsocial_nom = p_rsocial_nom;
        this.Monedas_cod = p_monedas_cod;
        this.Monedas_des = p_monedas_des;
        this.Importe_lineas = p_importe_lineas;
        this.Importe_dto = p_importe_dto;
        this.Importe_total = p_importe_total;
        this.Hist_sn = p_hist_sn;
        this.Su_ref_ofe = p_su_ref_ofe;
        this.ClasifCli1 = p_clasifCli1;
        this.ClasifCli2 = p_clasifCli2;
        this.ClasifCli3 = p_clasifCli3;
        this.ClasifProd1 = p_clasifProd1;
        this.ClasifProd2 = p_clasifProd2;
        this.ClasifProd3 = p_clasifProd3;
        this.Comentario = p_comentario;
        this.Monedas_iso = p_monedas_iso;
        this.Portpag = p_portpag;
    }

    /// <summary>
    /// Required acts only in data-annotation validation; AModeloDeRespuesta copies the value
    /// without checking it.
    /// </summary>
    [Required]
    public string Ggofetip_cod { get; init; }

    public string Ggofetip_des { get; init; }

    [Required]
    public int N_ofe { get; init; }

    public int N_revision { get; init; }

    public int Ggclipr_cod { get; init; }

    public string Ggclipr_nom { get; init; }

    /// <summary>
    /// The agent code is nullable, unlike the customer code, so an offer may carry no agent.
    /// </summary>
    public int? Gvagente_cod { get; init; }

    public string Gvagente_nom { get; init; }

    /// <summary>
    /// Serialized through ConversorDate instead of the default DateTime handling.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime F_ofe { get; init; }

    public string Ggestado_cod { get; init; }

    public string Ggestado_des { get; init; }

    public string Rsocial_cod { get; init; }

    public string Rsocial_nom { get; init; }

    public string Monedas_cod { get; init; }

    public string Monedas_des { get; init; }

    /// <summary>
    /// The three amounts are copied from the use-case model as they are; no total is recomputed
    /// here.
    /// </summary>
    public decimal Importe_lineas { get; init; }

    public decimal Importe_dto { get; init; }

    public decimal Importe_total { get; init; }

    public string Hist_sn { get; init; }

    public string Su_ref_ofe { get; init; }

    public string ClasifCli1 { get; init; }

    public string ClasifCli2 { get; init; }

    public string ClasifCli3 { get; init; }

    public string ClasifProd1 { get; init; }

    public string ClasifProd2 { get; init; }

    public string ClasifProd3 { get; init; }

    public string Comentario { get; init; }

    public string Monedas_iso { get; init; }

    /// <summary>
    /// Non-nullable, so AModeloDeRespuesta picks the non-nullable overload of
    /// OfertaPortPagExtensiones.AModeloDeRespuesta, which never returns null.
    /// </summary>
    public OfertaVentaActualizaOkOferta.OfertaPortPag Portpag { get; init; }

    /// <summary>
    /// Returns null for null input; otherwise the only step that can throw is the Portpag mapping.
    /// </summary>
    public static OfertaVentaActualizaOkOferta AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta p_valor)
    {
        if (p_valor is not null)
            return new OfertaVentaActualizaOkOferta(p_valor.Ggofetip_cod, p_valor.Ggofetip_des, p_valor.N_ofe, p_valor.N_revision, p_valor.Ggclipr_cod, p_valor.Ggclipr_nom, p_valor.Gvagente_cod, p_valor.Gvagente_nom, p_valor.F_ofe, p_valor.Ggestado_cod, p_valor.Ggestado_des, p_valor.Rsocial_cod, p_valor.Rsocial_nom, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Importe_lineas, p_valor.Importe_dto, p_valor.Importe_total, p_valor.Hist_sn, p_valor.Su_ref_ofe, p_valor.ClasifCli1, p_valor.ClasifCli2, p_valor.ClasifCli3, p_valor.ClasifProd1, p_valor.ClasifProd2, p_valor.ClasifProd3, p_valor.Comentario, p_valor.Monedas_iso, OfertaVentaActualizaOkOferta.OfertaPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag));
        else
            return default;
    }

    /// <summary>
    /// Only forwards to AModeloDeRespuesta.
    /// </summary>
    public static OfertaVentaActualizaOkOferta DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta p_valor)
    {
        return OfertaVentaActualizaOkOferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// JsonStringEnumMemberConverter uses the EnumMember values as the JSON text, so Sin_determinar
    /// appears as "SIN-DETERMINAR" and the other members as upper-case words.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "OfertaVentaActualizaOkOfertaOfertaPortPag")]
    public enum OfertaPortPag
    {
        [EnumMember(Value = "PAGADOS")]
        Pagados,

        [EnumMember(Value = "DEBIDOS")]
        Debidos,

        [EnumMember(Value = "CARGADOS")]
        Cargados,

        [EnumMember(Value = "SIN-DETERMINAR")]
        Sin_determinar
    }

    /// <summary>
    /// Maps by matching member names in a switch rather than by casting, so the mapping does not
    /// depend on the two enums sharing numeric values.
    /// </summary>
    public static class OfertaPortPagExtensiones
    {
        public static OfertaVentaActualizaOkOferta.OfertaPortPag AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta.OfertaPortPag p_valor)
        {
            switch (p_valor)
            {
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta.OfertaPortPag.Pagados:
                    return OfertaVentaActualizaOkOferta.OfertaPortPag.Pagados;
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta.OfertaPortPag.Debidos:
                    return OfertaVentaActualizaOkOferta.OfertaPortPag.Debidos;
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta.OfertaPortPag.Cargados:
                    return OfertaVentaActualizaOkOferta.OfertaPortPag.Cargados;
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta.OfertaPortPag.Sin_determinar:
                    return OfertaVentaActualizaOkOferta.OfertaPortPag.Sin_determinar;
                // Reached by a value outside the declared members, such as an integer cast to the
                // enum; it is reported as ParametrosIncorrectosException.
                default:
                    throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// Nullable variant: null maps to null, and a non-null value follows the same four cases as
        /// the overload above, including the throw for an unknown value.
        /// </summary>
        public static OfertaVentaActualizaOkOferta.OfertaPortPag? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta.OfertaPortPag? p_valor)
        {
            if (p_valor.HasValue)
                switch (p_valor.Value)
                {
                    case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta.OfertaPortPag.Pagados:
                        return OfertaVentaActualizaOkOferta.OfertaPortPag.Pagados;
                    case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta.OfertaPortPag.Debidos:
                        return OfertaVentaActualizaOkOferta.OfertaPortPag.Debidos;
                    case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta.OfertaPortPag.Cargados:
                        return OfertaVentaActualizaOkOferta.OfertaPortPag.Cargados;
                    case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta.OfertaPortPag.Sin_determinar:
                        return OfertaVentaActualizaOkOferta.OfertaPortPag.Sin_determinar;
                    default:
                        throw new ParametrosIncorrectosException();
                }
            else
                return default;
        }
    }
}
