/*
 * Builds the response Pedido from an IPedidosVentaValida.Pedido. It copies the scalar fields, maps
 * the PedidoPortPag value member by member into the response enum, and converts each line into a
 * nested PedidoLinea. The conversion is all or nothing: an enum value outside the four named
 * members throws ParametrosIncorrectosException, and no object is returned. Date fields are
 * serialized through ConversorDate, and the enum carries EnumMember texts for its converter.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

[DataContract(Name = nameof(Pedido))]
public class Pedido
{
    public string Ggpedtip_cod { get; init; }

    public string Ggpedtip_des { get; init; }

    public int? N_pedido { get; init; }

    public int Ggclipr_cod { get; init; }

    public string Ggclipr_nom { get; init; }

    /// <summary>
    /// This date is serialized through ConversorDate instead of the default DateTime handling; the
    /// same converter is applied to F_entrprev on each line.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime F_pedido { get; init; }

    public string Ggestado_cod { get; init; }

    public string Ggestado_des { get; init; }

    public string Ggmenvio_cod { get; init; }

    public string Ggmenvio_des { get; init; }

    public PedidoPortPag Portpag { get; init; }

    public string Atte { get; init; }

    public string Su_ref_ped { get; init; }

    public string Comentario { get; init; }

    public PedidoLinea[] Lineas { get; init; }

    public static Pedido AModeloDeRespuesta(IPedidosVentaValida.Pedido p_valor)
    {
        // Portpag must go through the non-nullable overload, because the constructor takes a
        // non-nullable PedidoPortPag, so an unnamed value throws here. A null Lineas stays null
        // and an empty array stays empty. Each element goes through
        // PedidoLinea.AModeloDeRespuesta, so a null element becomes a null entry instead of being
        // dropped.
        return p_valor is not null ?
            new Pedido(
                p_valor.Ggpedtip_cod,
                p_valor.Ggpedtip_des,
                p_valor.N_pedido,
                p_valor.Ggclipr_cod,
                p_valor.Ggclipr_nom,
                p_valor.F_pedido,
                p_valor.Ggestado_cod,
                p_valor.Ggestado_des,
                p_valor.Ggmenvio_cod,
                p_valor.Ggmenvio_des,
                PedidoPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag),
                p_valor.Atte,
                p_valor.Su_ref_ped,
                p_valor.Comentario,
                p_valor.Lineas?.Select(p_valor_Lineas_sub => PedidoLinea.AModeloDeRespuesta(p_valor_Lineas_sub)).ToArray()
      ) : null;
    }

    /// <summary>
    /// Alias of AModeloDeRespuesta with the same null handling.
    /// </summary>
    public static Pedido DeModeloDeCasoDeUso(IPedidosVentaValida.Pedido p_valor) => AModeloDeRespuesta(p_valor);

    //Métodos producto de convertir UsaProp (Modelo), en Propiedades Genericas:
    public Pedido(
          string p_ggpedtip_cod
        , string p_ggpedtip_des
        , int? p_n_pedido
        , int p_ggclipr_cod
        , string p_ggclipr_nom
        , DateTime p_f_pedido
        , string p_ggestado_cod
        , string p_ggestado_des
        , string p_ggmenvio_cod
        , string p_ggmenvio_des
        , PedidoPortPag p_portpag
        , string p_atte
        , string p_su_ref_ped
        , string p_comentario
        , PedidoLinea[] p_lineas
    )
    {
        // Assigns values with no checks; Lineas keeps the caller's array reference, so later
        // changes to that array show through.
        Ggpedtip_cod = p_ggpedtip_cod;
        Ggpedtip_des = p_ggpedtip_des;
        N_pedido = p_n_pedido;
        Ggclipr_cod = p_ggclipr_cod;
        Ggclipr_nom = p_ggclipr_nom;
        F_pedido = p_f_pedido;
        Ggestado_cod = p_ggestado_cod;
        Ggestado_des = p_ggestado_des;
        Ggmenvio_cod = p_ggmenvio_cod;
        Ggmenvio_des = p_ggmenvio_des;
        Portpag = p_portpag;
        Atte = p_atte;
        Su_ref_ped = p_su_ref_ped;
        Comentario = p_comentario;
        Lineas = p_lineas;
    }

    /// <summary>
    /// The contract name joins the outer class name to the enum name, giving PedidoPedidoPortPag.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "PedidoPedidoPortPag")]
    public enum PedidoPortPag
    {
        /// <summary>
        /// Each EnumMember text differs from its C# name; for example, Sin_determinar carries
        /// "SIN-DETERMINAR" with a hyphen. Renaming a member does not change its text.
        /// </summary>
        [EnumMember(Value = "PAGADOS")]
        Pagados,
        [EnumMember(Value = "DEBIDOS")]
        Debidos,
        [EnumMember(Value = "CARGADOS")]
        Cargados,
        [EnumMember(Value = "SIN-DETERMINAR")]
        Sin_determinar,
    }

    /// <summary>
    /// Despite the class name, these are plain static methods, not extensions, and are called
    /// through the class; one overload takes a plain value and the other a nullable one.
    /// </summary>
    public static class PedidoPortPagExtensiones
    {
        public static PedidoPortPag AModeloDeRespuesta
        (
              IPedidosVentaValida.Pedido.PedidoPortPag p_valor
        )
        {
            // Values are matched by member name, not by number, so the two enums may order their
            // members differently without breaking the mapping.
            switch (p_valor)
            {
                //Pagados:
                case IPedidosVentaValida.Pedido.PedidoPortPag.Pagados:
                    return Pedido.PedidoPortPag.Pagados;

                //Debidos:
                case IPedidosVentaValida.Pedido.PedidoPortPag.Debidos:
                    return Pedido.PedidoPortPag.Debidos;

                //Cargados:
                case IPedidosVentaValida.Pedido.PedidoPortPag.Cargados:
                    return Pedido.PedidoPortPag.Cargados;

                //Sin_determinar:
                case IPedidosVentaValida.Pedido.PedidoPortPag.Sin_determinar:
                    return Pedido.PedidoPortPag.Sin_determinar;

                // Any value cast from an integer outside the four members lands here; it throws
                // instead of falling back to Sin_determinar.
                default:
                    //Inválido (No contemplado en la generación límites del Enum):
                    throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// A null value maps to null without throwing; any other value follows the same four cases
        /// as the plain overload.
        /// </summary>
        public static PedidoPortPag? AModeloDeRespuesta
        (
              IPedidosVentaValida.Pedido.PedidoPortPag? p_valor
        )
        {
            if (!p_valor.HasValue) return null;

            switch (p_valor.Value)
            {
                //Pagados:
                case IPedidosVentaValida.Pedido.PedidoPortPag.Pagados:
                    return Pedido.PedidoPortPag.Pagados;

                //Debidos:
                case IPedidosVentaValida.Pedido.PedidoPortPag.Debidos:
                    return Pedido.PedidoPortPag.Debidos;

                //Cargados:
                case IPedidosVentaValida.Pedido.PedidoPortPag.Cargados:
                    return Pedido.PedidoPortPag.Cargados;

                //Sin_determinar:
                case IPedidosVentaValida.Pedido.PedidoPortPag.Sin_determinar:
                    return Pedido.PedidoPortPag.Sin_determinar;

                default:
                    //Inválido (No contemplado en la generación límites del Enum):
                    throw new ParametrosIncorrectosException();
            }
        }
    }

    [DataContract(Name = "PedidoPedidoLinea")]
    public class PedidoLinea
    {
        public string Gaart_cod { get; init; }

        public string Descrip { get; init; }

        public string Gaalmnom_cod { get; init; }

        public string Gaalmnom_des { get; init; }

        public decimal C_uni1 { get; init; }

        /// <summary>
        /// Pr_precio and Pj_dtomed stay null when the source leaves them null, while C_uni1 is
        /// non-nullable and always has a value.
        /// </summary>
        public decimal? Pr_precio { get; init; }

        public decimal? Pj_dtomed { get; init; }

        [JsonConverter(typeof(ConversorDate))]
        public DateTime? F_entrprev { get; init; }

        /// <summary>
        /// A null source line gives a null PedidoLinea; otherwise all eight values are copied
        /// without conversion.
        /// </summary>
        public static PedidoLinea AModeloDeRespuesta(IPedidosVentaValida.Pedido.PedidoLinea p_valor)
        {
            return p_valor is not null ?
                new PedidoLinea(
                  p_valor.Gaart_cod,
                  p_valor.Descrip,
                  p_valor.Gaalmnom_cod,
                  p_valor.Gaalmnom_des,
                  p_valor.C_uni1,
                  p_valor.Pr_precio,
                  p_valor.Pj_dtomed,
                  p_valor.F_entrprev
        ) : null;
        }

        public static PedidoLinea DeModeloDeCasoDeUso(IPedidosVentaValida.Pedido.PedidoLinea p_valor) => AModeloDeRespuesta(p_valor);

        //Métodos producto de convertir UsaProp (Modelo), en Propiedades Genericas:
        public PedidoLinea(
              string p_gaart_cod
            , string p_descrip
            , string p_gaalmnom_cod
            , string p_gaalmnom_des
            , decimal p_c_uni1
            , decimal? p_pr_precio
            , decimal? p_pj_dtomed
            , DateTime? p_f_entrprev
        )
        {
            Gaart_cod = p_gaart_cod;
            Descrip = p_descrip;
            Gaalmnom_cod = p_gaalmnom_cod;
            Gaalmnom_des = p_gaalmnom_des;
            C_uni1 = p_c_uni1;
            Pr_precio = p_pr_precio;
            Pj_dtomed = p_pj_dtomed;
            F_entrprev = p_f_entrprev;
        }
    }
}
