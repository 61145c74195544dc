/*
 * Request body for sales order validation: an order header with optional lines, plus optional JSON
 * Patch operations. All properties are settable so model binding and JSON deserialization can fill
 * them. The nested AModeloDeCasoDeUso methods turn the header, each line and the payment enum into
 * the IPedidosVentaValida.ValidacionPedido types. PedidosVentaValidaExtensiones calls the header
 * conversion and passes Operaciones along as a copied array. A null header or line becomes null,
 * while an unnamed Portpag value throws ParametrosIncorrectosException.
 */
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;
using Dalrazo.Mvc.Binders;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using IPedidosVentaValida = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaValida;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta
{
    [DataContract(Name = "PedidosVentaValidaValidacion")]
    public class PedidosVentaValidaValidacion
    {
        [DataContract(Name = nameof(PedidosVentaValidaValidacion) + nameof(PedidosVentaValidaValidacionPedido))]
        public class PedidosVentaValidaValidacionPedido
        {
            public string Ggpedtip_cod { get; set; }

            /// <summary>
            /// Nullable, unlike Ggclipr_cod, so a request may omit the order number; null passes to
            /// the use case unchanged.
            /// </summary>
            public int? N_pedido { get; set; }

            public int Ggclipr_cod { get; set; }

            /// <summary>
            /// ConversorDate reads and writes the order date in JSON instead of the default format.
            /// </summary>
            [JsonConverter(typeof(ConversorDate))]
            public DateTime F_pedido { get; set; }

            public string Ggestado_cod { get; set; }

            public string? Ggmenvio_cod { get; set; }

            /// <summary>
            /// Not nullable, so if the JSON omits it, it keeps the enum default 0, which is
            /// Pagados, and is sent on as Pagados.
            /// </summary>
            public PedidosVentaValidaValidacionPedido.PedidoPortPag Portpag { get; set; }

            /// <summary>
            /// In JSON it is accepted only as the EnumMember strings, such as "SIN-DETERMINAR" for
            /// Sin_determinar. ModelBinder names EnumBinder&lt;PedidoPortPag&gt; as the binder MVC
            /// uses when the enum is model-bound.
            /// </summary>
            [JsonConverter(typeof(JsonStringEnumMemberConverter))]
            [DataContract(Name = nameof(PedidosVentaValidaValidacion) + nameof(PedidosVentaValidaValidacionPedido) + nameof(PedidoPortPag))]
            [ModelBinder(typeof(EnumBinder<PedidoPortPag>))]
            public enum PedidoPortPag
            {
                [EnumMember(Value = "PAGADOS")] Pagados,
                [EnumMember(Value = "DEBIDOS")] Debidos,
                [EnumMember(Value = "CARGADOS")] Cargados,
                [EnumMember(Value = "SIN-DETERMINAR")] Sin_determinar
            }

            public string? Atte { get; set; }

            public string? Su_ref_ped { get; set; }

            public string? Comentario { get; set; }

            /// <summary>
            /// May be null or empty; null is passed on as null, not as an empty array.
            /// </summary>
            public PedidosVentaValidaValidacionPedidoLinea[]? Lineas { get; set; }

            [DataContract(Name = nameof(PedidosVentaValidaValidacion) + nameof(PedidosVentaValidaValidacionPedido) + nameof(PedidosVentaValidaValidacionPedidoLinea))]
            public class PedidosVentaValidaValidacionPedidoLinea
            {
                /// <summary>
                /// Nullable, so a line may be sent without a number; the value, null or not, is
                /// passed on unchanged.
                /// </summary>
                public int? N_lin { get; set; }

                public string Gaart_cod { get; set; }

                public string? Descrip { get; set; }

                public string? Gaalmnom_cod { get; set; }

                public decimal C_uni1 { get; set; }

                public decimal? Pr_precio { get; set; }

                public decimal? Pj_dtomed { get; set; }

                [JsonConverter(typeof(ConversorDate))]
                public DateTime? F_entrprev { get; set; }

                /// <summary>
                /// Copies the eight line fields one-to-one into the use-case line; a null line
                /// returns null instead of throwing.
                /// </summary>
                public static IPedidosVentaValida.ValidacionPedido.ValidacionPedidoLinea? AModeloDeCasoDeUso(PedidosVentaValidaValidacionPedido.PedidosVentaValidaValidacionPedidoLinea p_valor)
                {
                    if (p_valor != null)
                    {
                        return new IPedidosVentaValida.ValidacionPedido.ValidacionPedidoLinea(p_valor.N_lin,
                            p_valor.Gaart_cod, p_valor.Descrip, p_valor.Gaalmnom_cod, p_valor.C_uni1, p_valor.Pr_precio,
                            p_valor.Pj_dtomed, p_valor.F_entrprev);
                    }

                    return null;
                }
            }

            /// <summary>
            /// Builds the use-case order from the header fields in constructor order. Portpag is
            /// mapped with the non-nullable overload, so an unnamed enum value throws
            /// ParametrosIncorrectosException and stops the conversion.
            /// </summary>
            public static IPedidosVentaValida.ValidacionPedido? AModeloDeCasoDeUso(PedidosVentaValidaValidacion.PedidosVentaValidaValidacionPedido p_valor)
            {
                if (p_valor != null)
                {
                    return new IPedidosVentaValida.ValidacionPedido(p_valor.Ggpedtip_cod, p_valor.N_pedido, 
                        p_valor.Ggclipr_cod, p_valor.F_pedido, p_valor.Ggestado_cod, p_valor.Ggmenvio_cod, 
                        PedidoPortPagExtensiones.AModeloDeCasoDeUso(p_valor.Portpag), p_valor.Atte, p_valor.Su_ref_ped,
                        p_valor.Comentario, p_valor.Lineas?.Select(p_valor_Lineas_sub =>
                        {
                            // Lines are converted in order, so the output keeps the same length
                            // and positions, and a null entry stays null at its index: [line,
                            // null] becomes [converted line, null].
                            return PedidosVentaValidaValidacionPedido.PedidosVentaValidaValidacionPedidoLinea.AModeloDeCasoDeUso(p_valor_Lineas_sub);
                        }).ToArray());
                }

                return null;
            }

            /// <summary>
            /// Maps the request payment enum to the use-case enum by member name, not by numeric
            /// value.
            /// </summary>
            public class PedidoPortPagExtensiones
            {
                /// <summary>
                /// Any value outside the four named members throws ParametrosIncorrectosException.
                /// </summary>
                public static IPedidosVentaValida.ValidacionPedido.PedidoPortPag AModeloDeCasoDeUso(PedidosVentaValidaValidacionPedido.PedidoPortPag p_valor)
                {
                    switch (p_valor)
                    {
                        case PedidosVentaValidaValidacionPedido.PedidoPortPag.Pagados: return IPedidosVentaValida.ValidacionPedido.PedidoPortPag.Pagados;
                        case PedidosVentaValidaValidacionPedido.PedidoPortPag.Debidos: return IPedidosVentaValida.ValidacionPedido.PedidoPortPag.Debidos;
                        case PedidosVentaValidaValidacionPedido.PedidoPortPag.Cargados: return IPedidosVentaValida.ValidacionPedido.PedidoPortPag.Cargados;
                        case PedidosVentaValidaValidacionPedido.PedidoPortPag.Sin_determinar: return IPedidosVentaValida.ValidacionPedido.PedidoPortPag.Sin_determinar;
                        default: throw new ParametrosIncorrectosException();
                    }
                }

                /// <summary>
                /// Returns null for no value; otherwise it maps exactly like the non-nullable
                /// overload.
                /// </summary>
                public static IPedidosVentaValida.ValidacionPedido.PedidoPortPag? AModeloDeCasoDeUso(PedidosVentaValidaValidacionPedido.PedidoPortPag? p_valor)
                {
                    if (!p_valor.HasValue)
                    {
                        return null;
                    }

                    switch (p_valor.Value)
                    {
                        case PedidosVentaValidaValidacionPedido.PedidoPortPag.Pagados: return IPedidosVentaValida.ValidacionPedido.PedidoPortPag.Pagados;
                        case PedidosVentaValidaValidacionPedido.PedidoPortPag.Debidos: return IPedidosVentaValida.ValidacionPedido.PedidoPortPag.Debidos;
                        case PedidosVentaValidaValidacionPedido.PedidoPortPag.Cargados: return IPedidosVentaValida.ValidacionPedido.PedidoPortPag.Cargados;
                        case PedidosVentaValidaValidacionPedido.PedidoPortPag.Sin_determinar: return IPedidosVentaValida.ValidacionPedido.PedidoPortPag.Sin_determinar;
                        default: throw new ParametrosIncorrectosException();
                    }
                }
            }
        }

        /// <summary>
        /// Converted by AModeloDeCasoDeUso in PedidosVentaValidaExtensiones; if the body omits it,
        /// the use case receives null.
        /// </summary>
        public PedidosVentaValidaValidacionPedido Pedido { get; set; }

        /// <summary>
        /// Passed to the use case as a new array of the same operation objects, or as null when
        /// absent.
        /// </summary>
        public Jsons.Modelos.JsonPatchOperacion[]? Operaciones { get; set; }
    }
}
