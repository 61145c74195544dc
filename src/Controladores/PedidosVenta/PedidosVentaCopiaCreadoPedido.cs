/*
 * Defines the response for an order produced by the copy use case. The response is a fixed,
 * init-only model built once from the use case's `Pedido`. `AModeloDeRespuesta` copies every field
 * in order into the constructor and translates the port-payment enum through
 * `PedidoPortPagExtensiones`. When it is given null, it returns null. `DeModeloDeCasoDeUso` is a
 * second entry point to the same conversion. The enum is written as `EnumMember` strings through
 * `JsonStringEnumMemberConverter`, so clients see values such as "PAGADOS" rather than numbers.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

[DataContract(Name = "PedidosVentaCopiaCreadoPedido")]

public class PedidosVentaCopiaCreadoPedido
{

    /// <summary>
    /// Parameters are taken positionally and must stay in the same order as the call in
    /// `AModeloDeRespuesta`. Many are strings, so two swapped arguments would compile and silently
    /// exchange fields. Adding a field means changing this signature, the assignments and the
    /// mapper together.
    /// </summary>
    public PedidosVentaCopiaCreadoPedido(
        string p_ggpedtip_cod,
        string p_ggpedtip_des,
        int p_n_pedido,
        int p_ggclipr_cod,
        string p_ggclipr_nom,
        int? p_gvagente_cod,
        string p_gvagente_nom,
        DateTime p_f_ped,
        string p_ggestado_cod,
        string p_ggestado_des,
        string p_rsocial_cod,
        string p_rsocial_nom,
        string p_monedas_cod,
        string p_monedas_des,
        string p_ggmenvio_cod,
        string p_ggmenvio_des,
        PedidoPortPag p_portpag,
        string p_atte,
        decimal p_importe_lineas,
        decimal p_importe_dto,
        decimal p_importe_impu,
        decimal p_importe_total,
        string p_hist_sn,
        string p_su_ref_ped,
        string p_clasifCli1,
        string p_clasifCli2,
        string p_clasifCli3,
        string p_comentario,
        decimal p_importe_rec,
        string p_monedas_iso)
    {
        // Values are stored as given, with no checks. A null passed for a parameter typed `string`
        // is kept, and several of the matching properties are declared nullable.
        this.Ggpedtip_cod = p_ggpedtip_cod;
        this.Ggpedtip_des = p_ggpedtip_des;
        this.N_pedido = p_n_pedido;
        this.Ggclipr_cod = p_ggclipr_cod;
        this.Ggclipr_nom = p_ggclipr_nom;
        this.Gvagente_cod = p_gvagente_cod;
        this.Gvagente_nom = p_gvagente_nom;
        this.F_ped = p_f_ped;
        this.Ggestado_cod = p_ggestado_cod;
        this.Ggestado_des = p_ggestado_des;
        this.Rsocial_cod = p_rsocial_cod;
        this.Rsocial_nom = p_rsocial_nom;
        this.Monedas_cod = p_monedas_cod;
        this.Monedas_des = p_monedas_des;
        this.Ggmenvio_cod = p_ggmenvio_cod;
        this.Ggmenvio_des = p_ggmenvio_des;
        this.Portpag = p_portpag;
        this.Atte = p_atte;
        this.Importe_lineas = p_importe_lineas;
        this.Importe_dto = p_importe_dto;
        this.Importe_impu = p_importe_impu;
        this.Importe_total = p_importe_total;
        this.Hist_sn = p_hist_sn;
        this.Su_ref_ped = p_su_ref_ped;
        this.ClasifCli1 = p_clasifCli1;
        this.ClasifCli2 = p_clasifCli2;
        this.ClasifCli3 = p_clasifCli3;
        this.Comentario = p_comentario;
        this.Importe_rec = p_importe_rec;
        this.Monedas_iso = p_monedas_iso;
    }

    /// <summary>
    /// Serialized by the `EnumMember` strings below. Unlike the request enums, it carries no
    /// `ModelBinder` attribute.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "PedidosVentaCopiaCreadoPedidoPedidoPortPag")]
    public enum PedidoPortPag
    {
    
        [EnumMember(Value="PAGADOS")]
        Pagados,    
        
        [EnumMember(Value="DEBIDOS")]
        Debidos,    
        
        [EnumMember(Value="CARGADOS")]
        Cargados,    
        
        /// <summary>
        /// The hyphenated JSON value "SIN-DETERMINAR" cannot be a C# identifier, so the member uses
        /// an underscore and the attribute supplies the wire name.
        /// </summary>
        [EnumMember(Value="SIN-DETERMINAR")]
        Sin_determinar    
    }


    public static class PedidoPortPagExtensiones
    {
        /// <summary>
        /// Translates the use case's enum into this response enum by matching member names one to
        /// one. Any value not among the four cases, such as an integer cast to the enum, raises
        /// `ParametrosIncorrectosException` instead of producing a wrong value.
        /// </summary>
        public static PedidoPortPag AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido.PedidoPortPag p_valor)
        {
            switch (p_valor)
            {
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido.PedidoPortPag.Pagados:
                    return PedidosVentaCopiaCreadoPedido.PedidoPortPag.Pagados;
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido.PedidoPortPag.Debidos:
                    return PedidosVentaCopiaCreadoPedido.PedidoPortPag.Debidos;
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido.PedidoPortPag.Cargados:
                    return PedidosVentaCopiaCreadoPedido.PedidoPortPag.Cargados;
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido.PedidoPortPag.Sin_determinar:
                    return PedidosVentaCopiaCreadoPedido.PedidoPortPag.Sin_determinar;
                default:
                    throw new ParametrosIncorrectosException();
            }
        }
        /// <summary>
        /// This nullable variant short-circuits null to null. Otherwise it follows the same
        /// four-case mapping and throws on an unknown value.
        /// </summary>
        public static PedidoPortPag? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido.PedidoPortPag? p_valor)
        {
            if (p_valor == null)
            {
                return null;
            }
            switch (p_valor)
            {
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido.PedidoPortPag.Pagados:
                    return PedidosVentaCopiaCreadoPedido.PedidoPortPag.Pagados;
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido.PedidoPortPag.Debidos:
                    return PedidosVentaCopiaCreadoPedido.PedidoPortPag.Debidos;
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido.PedidoPortPag.Cargados:
                    return PedidosVentaCopiaCreadoPedido.PedidoPortPag.Cargados;
                case Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido.PedidoPortPag.Sin_determinar:
                    return PedidosVentaCopiaCreadoPedido.PedidoPortPag.Sin_determinar;
                default:
                    throw new ParametrosIncorrectosException();
            }
        }

    }
    
    /// <summary>
    /// Order type code, marked `[Required]` together with the order number, client, date, state and
    /// company-name code. The description fields next to each code are nullable.
    /// </summary>
    [Required]
    public string Ggpedtip_cod { get; init; }


    public string? Ggpedtip_des { get; init; }

    /// <summary>
    /// `[Required]` on a non-nullable int is always satisfied, because the property always holds a
    /// value, 0 if nothing else.
    /// </summary>
    [Required]
    public int N_pedido { get; init; }

    [Required]
    public int Ggclipr_cod { get; init; }


    public string? Ggclipr_nom { get; init; }


    public int? Gvagente_cod { get; init; }


    public string? Gvagente_nom { get; init; }

    /// <summary>
    /// Uses the same `ConversorDate` as the copy request, so request and response dates share one
    /// format.
    /// </summary>
    [Required]
    [JsonConverter(typeof(ConversorDate))]
    public DateTime F_ped { get; init; }

    [Required]
    public string Ggestado_cod { get; init; }

    public string? Ggestado_des { get; init; }

    [Required]
    public string Rsocial_cod { get; init; }


    public string? Rsocial_nom { get; init; }


    public string? Monedas_cod { get; init; }


    public string? Monedas_des { get; init; }


    public string? Ggmenvio_cod { get; init; }


    public string? Ggmenvio_des { get; init; }

    /// <summary>
    /// This property is non-nullable, so the mapper uses the non-nullable overload of
    /// `PedidoPortPagExtensiones.AModeloDeRespuesta`.
    /// </summary>
    public PedidoPortPag Portpag { get; init; }


    public string? Atte { get; init; }

    /// <summary>
    /// The amount fields are copied from the use case as they are; no totals are computed or
    /// checked against each other here.
    /// </summary>
    public decimal Importe_lineas { get; init; }

    public decimal Importe_dto { get; init; }

    public decimal Importe_impu { get; init; }

    public decimal Importe_total { get; init; }


    public string? Hist_sn { get; init; }


    public string? Su_ref_ped { get; init; }


    public string? ClasifCli1 { get; init; }


    public string? ClasifCli2 { get; init; }


    public string? ClasifCli3 { get; init; }


    public string? Comentario { get; init; }

    public decimal Importe_rec { get; init; }


    public string? Monedas_iso { get; init; }

    /// <summary>
    /// Builds the response from a use-case order. A null order yields null rather than an
    /// exception, which the nullable return type reflects.
    /// </summary>
    public static PedidosVentaCopiaCreadoPedido? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido p_valor)
    {
        if (p_valor != null)
        {
            return new PedidosVentaCopiaCreadoPedido(
                p_valor.Ggpedtip_cod,
                p_valor.Ggpedtip_des,
                p_valor.N_pedido,
                p_valor.Ggclipr_cod,
                p_valor.Ggclipr_nom,
                p_valor.Gvagente_cod,
                p_valor.Gvagente_nom,
                p_valor.F_ped,
                p_valor.Ggestado_cod,
                p_valor.Ggestado_des,
                p_valor.Rsocial_cod,
                p_valor.Rsocial_nom,
                p_valor.Monedas_cod,
                p_valor.Monedas_des,
                p_valor.Ggmenvio_cod,
                p_valor.Ggmenvio_des,
                PedidoPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag),
                p_valor.Atte,
                p_valor.Importe_lineas,
                p_valor.Importe_dto,
                p_valor.Importe_impu,
                p_valor.Importe_total,
                p_valor.Hist_sn,
                p_valor.Su_ref_ped,
                p_valor.ClasifCli1,
                p_valor.ClasifCli2,
                p_valor.ClasifCli3,
                p_valor.Comentario,
                p_valor.Importe_rec,
                p_valor.Monedas_iso);
        }
        return null;
    }
    /// <summary>
    /// Delegates directly to `AModeloDeRespuesta`, so both names always give the same result.
    /// </summary>
    public static PedidosVentaCopiaCreadoPedido? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCopia.Pedido p_valor)
    {
        return AModeloDeRespuesta(p_valor);
    }
}
