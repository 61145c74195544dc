/*
 * Defines the response shape of one sales order in a list result and builds it from the use-case
 * type ResultadosPedido. A ResultadosPedido goes through AModeloDeRespuesta, or through
 * DeModeloDeCasoDeUso, which only forwards to it. That method copies every field one-to-one
 * through the constructor and maps Portpag between the two enums by member name. In JSON, the
 * order date is handled by ConversorDate and Portpag is written as its EnumMember string. Every
 * property is init-only, so the object cannot be changed once built.
 */
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaDameLista.Resultados;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta
{
    /// <summary>
    /// The contract name is set explicitly, so renaming the class does not change the name the
    /// serializer and schema tools see.
    /// </summary>
    [DataContract(Name = "PedidosVentaDameListaOkPedido")]
    public class PedidosVentaDameListaOkPedido
    {
        /// <summary>
        /// [Required] marks the fields model validation expects: Ggpedtip_cod, N_pedido,
        /// Ggclipr_cod, F_ped, Ggestado_cod and Rsocial_cod carry it, and the rest may be left out.
        /// </summary>
        [Required]
        public string Ggpedtip_cod { get; init; }

        public string Ggpedtip_des { get; init; }

        [Required]
        public int N_pedido { get; init; }

        [Required]
        public int Ggclipr_cod { get; init; }

        public string Ggclipr_nom { get; init; }

        /// <summary>
        /// Nullable, so a missing agent code passes straight through from the source result as
        /// null.
        /// </summary>
        public int? Gvagente_cod { get; init; }

        public string Gvagente_nom { get; init; }

        /// <summary>
        /// ConversorDate controls how this DateTime is written and read in JSON, instead of the
        /// default System.Text.Json format.
        /// </summary>
        [Required]
        [JsonConverter(typeof(ConversorDate))]
        public DateTime F_ped { get; init; }

        [Required]
        public string Ggestado_cod { get; init; }

        public string Ggestado_des { get; init; }

        [Required]
        public string Rsocial_cod { get; init; }

        public string Rsocial_nom { get; init; }

        public string Ggmenvio_cod { get; init; }

        public string Ggmenvio_des { get; init; }

        public PedidoPortPag Portpag { get; init; }

        /// <summary>
        /// Serialized as the EnumMember strings, not as member names or numbers: Sin_determinar is
        /// written as "SIN-DETERMINAR" and Pagados as "PAGADOS". The contract name joins the outer
        /// class name and the enum name so it does not clash with same-named enums in other request
        /// and response classes.
        /// </summary>
        [JsonConverter(typeof(JsonStringEnumMemberConverter))]
        [DataContract(Name = nameof(PedidosVentaDameListaOkPedido) + nameof(PedidoPortPag))]
        public enum PedidoPortPag
        {
            [EnumMember(Value = "PAGADOS")] Pagados,
            [EnumMember(Value = "DEBIDOS")] Debidos,
            [EnumMember(Value = "CARGADOS")] Cargados,
            [EnumMember(Value = "SIN-DETERMINAR")] Sin_determinar
        }

        public string Atte { get; init; }

        public string Monedas_cod { get; init; }

        public string Monedas_des { get; init; }

        public decimal Importe_lineas { get; init; }

        public decimal Importe_dto { get; init; }

        public decimal Importe_impu { get; init; }

        public decimal Importe_total { get; init; }

        public string Hist_sn { get; init; }

        public string Su_ref_ped { get; init; }

        public string ClasifCli1 { get; init; }

        public string ClasifCli2 { get; init; }

        public string ClasifCli3 { get; init; }

        public string Comentario { get; init; }

        public decimal Importe_rec { get; init; }

        public string Monedas_iso { get; init; }

        /// <summary>
        /// Every parameter is stored in the property of the same name with no checks, defaulting or
        /// trimming, so null strings and zero or negative amounts reach the response as given.
        /// </summary>
        public PedidosVentaDameListaOkPedido(
            string p_ggpedtip_cod,
            string p_ggpedtip_des,
            int p_n_pedido,
            int p_ggclipr_cod,
            string? p_ggclipr_nom,
            int? p_gvagente_cod,
            string? p_gvagente_nom,
            DateTime p_f_ped,
            string p_ggestado_cod,
            string? p_ggestado_des,
            string p_rsocial_cod,
            string? p_rsocial_nom,
            string? p_ggmenvio_cod,
            string? p_ggmenvio_des,
            PedidoPortPag p_portpag,
            string? p_atte,
            string p_monedas_cod,
            string? p_monedas_des,
            decimal p_importe_lineas,
            decimal p_importe_dto,
            decimal p_importe_impu,
            decimal p_importe_total,
            string? p_hist_sn,
            string? p_su_ref_ped,
            string? p_clasifCli1,
            string? p_clasifCli2,
            string? p_clasifCli3,
            string? p_comentario,
            decimal p_importe_rec,
            string p_monedas_iso)
        {
            Ggpedtip_cod = p_ggpedtip_cod;
            Ggpedtip_des = p_ggpedtip_des;
            N_pedido = p_n_pedido;
            Ggclipr_cod = p_ggclipr_cod;
            Ggclipr_nom = p_ggclipr_nom;
            Gvagente_cod = p_gvagente_cod;
            Gvagente_nom = p_gvagente_nom;
            F_ped = p_f_ped;
            Ggestado_cod = p_ggestado_cod;
            Ggestado_des = p_ggestado_des;
            Rsocial_cod = p_rsocial_cod;
            Rsocial_nom = p_rsocial_nom;
            Ggmenvio_cod = p_ggmenvio_cod;
            Ggmenvio_des = p_ggmenvio_des;
            Portpag = p_portpag;
            Atte = p_atte;
            Monedas_cod = p_monedas_cod;
            Monedas_des = p_monedas_des;
            Importe_lineas = p_importe_lineas;
            Importe_dto = p_importe_dto;
            Importe_impu = p_importe_impu;
            Importe_total = p_importe_total;
            Hist_sn = p_hist_sn;
            Su_ref_ped = p_su_ref_ped;
            ClasifCli1 = p_clasifCli1;
            ClasifCli2 = p_clasifCli2;
            ClasifCli3 = p_clasifCli3;
            Comentario = p_comentario;
            Importe_rec = p_importe_rec;
            Monedas_iso = p_monedas_iso;
        }

        /// <summary>
        /// Maps the use-case enum to this response enum by member name, so the two enums can order
        /// or number their members differently without changing the result.
        /// </summary>
        public static class PedidoPortPagExtensiones
        {
            /// <summary>
            /// Any value outside the four named members, such as an integer cast to the enum,
            /// reaches default and throws ParametrosIncorrectosException rather than producing an
            /// unmapped value.
            /// </summary>
            public static PedidoPortPag AModeloDeRespuesta(ResultadosPedido.PedidoPortPag p_valor)
            {
                switch (p_valor)
                {
                    case ResultadosPedido.PedidoPortPag.Pagados: return PedidoPortPag.Pagados;
                    case ResultadosPedido.PedidoPortPag.Debidos: return PedidoPortPag.Debidos;
                    case ResultadosPedido.PedidoPortPag.Cargados: return PedidoPortPag.Cargados;
                    case ResultadosPedido.PedidoPortPag.Sin_determinar: return PedidoPortPag.Sin_determinar;
                    default: throw new ParametrosIncorrectosException();
                }
            }

            /// <summary>
            /// Same mapping for optional values: no value returns null before the switch, while a
            /// value of Debidos, for example, returns PedidoPortPag.Debidos.
            /// </summary>
            public static PedidoPortPag? AModeloDeRespuesta(ResultadosPedido.PedidoPortPag? p_valor)
            {
                if (! p_valor.HasValue)
                {
                    return null;
                }

                switch (p_valor.Value)
                {
                    case ResultadosPedido.PedidoPortPag.Pagados: return PedidoPortPag.Pagados;
                    case ResultadosPedido.PedidoPortPag.Debidos: return PedidoPortPag.Debidos;
                    case ResultadosPedido.PedidoPortPag.Cargados: return PedidoPortPag.Cargados;
                    case ResultadosPedido.PedidoPortPag.Sin_determinar: return PedidoPortPag.Sin_determinar;
                    default: throw new ParametrosIncorrectosException();
                }
            }
        }

        /// <summary>
        /// Returns null for a null result instead of throwing. Portpag goes through the
        /// non-nullable overload, so an unknown enum value stops the whole conversion with
        /// ParametrosIncorrectosException.
        /// </summary>
        public static PedidosVentaDameListaOkPedido? AModeloDeRespuesta(ResultadosPedido? p_valor)
        {
            if (p_valor != null)
            {
                return new PedidosVentaDameListaOkPedido(p_valor.Ggpedtip_cod, p_valor.Ggpedtip_des,
                    p_valor.N_pedido, p_valor.Ggclipr_cod, p_valor.Ggclipr_nom, p_valor.Gvagente_cod,
                    p_valor.Gvagente_nom, p_valor.F_ped, p_valor.Ggestado_cod, p_valor.Ggestado_des,
                    p_valor.Rsocial_cod, p_valor.Rsocial_nom, p_valor.Ggmenvio_cod, p_valor.Ggmenvio_des,
                    PedidoPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag),
                    p_valor.Atte, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Importe_lineas,
                    p_valor.Importe_dto, p_valor.Importe_impu, p_valor.Importe_total, p_valor.Hist_sn,
                    p_valor.Su_ref_ped, p_valor.ClasifCli1, p_valor.ClasifCli2, p_valor.ClasifCli3,
                    p_valor.Comentario, p_valor.Importe_rec, p_valor.Monedas_iso);
            }

            return null;
        }

        /// <summary>
        /// Forwards to AModeloDeRespuesta with the same argument, so it handles null and throws
        /// exceptions in exactly the same way.
        /// </summary>
        public static PedidosVentaDameListaOkPedido? DeModeloDeCasoDeUso(ResultadosPedido? p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
    }
}
