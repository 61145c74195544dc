/*
 * Defines the request body for creating a sales order and its conversion into the arguments of the
 * create use case. The body holds header fields, an optional shipping address, an optional billing
 * address and an array of lines. Each nested type has its own `AModeloDeCasoDeUso` that maps it
 * into the matching `IPedidosVentaCrea` type, and turns null into null. The extension method
 * `Ejecuta` assembles these conversions, enum, addresses and each line, and calls
 * `IPedidosVentaCrea.Ejecuta` positionally, together with the group, company and audit flag.
 * Address emails are wrapped into `Email` objects during conversion.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Dalrazo.Jsons.Conversores;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;


[DataContract(Name = "PedidosVentaCreaPedido")]
public class PedidosVentaCreaPedido
{
    [Required]
    public string Ggpedtip_cod { get; set; }


    [Required]
    public int Ggclipr_cod { get; set; }


    /// <summary>
    /// This date is nullable, so an omitted date reaches the use case as null.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_pedido { get; set; }


    /// <summary>
    /// Optional text fields default to null, so a property missing from the JSON is passed to the
    /// use case as null, not as an empty string.
    /// </summary>
    public string? Ggestado_cod { get; set; } = null;


    public string? Ggmenvio_cod { get; set; } = null;

    /// <summary>
    /// Non-nullable, so a body without `Portpag` gets the default value 0, which is `Pagados`, not
    /// `Sin_determinar`.
    /// </summary>
    public PedidoPortPag Portpag { get; set; }


    public string? Atte { get; set; } = null;


    public string? Su_ref_ped { get; set; } = null;


    public string? Comentario { get; set; } = null;

    /// <summary>
    /// Both addresses may be null. Their converters return null in that case, and the null is
    /// passed through to the use case.
    /// </summary>
    public PedidosVentaCreaPedidoDireccionEnvio? DirEnvio { get; set; }

    public PedidosVentaCreaPedidoDireccionFactura? DirFactura { get; set; }

    /// <summary>
    /// Marked required, yet `Ejecuta` still guards it with `?.`, so a null array becomes a null
    /// argument instead of an exception there.
    /// </summary>
    [Required]

    public PedidosVentaCreaPedidoLinea[] Lineas { get; set; }

    
    /// <summary>
    /// Maps the request enum to the create use case's enum by member name. This is a separate type
    /// from the copy-response enum, even though it has the same four members.
    /// </summary>
    public class PedidoPortPagExtensiones
    {
        public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoPortPag AModeloDeCasoDeUso(PedidoPortPag p_valor)
        {
            switch (p_valor)
            {
                case PedidoPortPag.Pagados:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoPortPag.Pagados;
                case PedidoPortPag.Debidos:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoPortPag.Debidos;
                case PedidoPortPag.Cargados:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoPortPag.Cargados;
                case PedidoPortPag.Sin_determinar:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoPortPag.Sin_determinar;
                default:
                    // Only reached by values outside the four named members, for example an
                    // integer cast such as `(PedidoPortPag)9`.
                    throw new ParametrosIncorrectosException();
            }
        }
        /// <summary>
        /// The nullable overload returns null for null. `Ejecuta` passes the non-nullable property,
        /// so that overload is not the one chosen there.
        /// </summary>
        public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoPortPag? AModeloDeCasoDeUso(PedidoPortPag? p_valor)
        {
            if (p_valor == null)
            {
                return null;
            }
            switch (p_valor)
            {
                case PedidoPortPag.Pagados:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoPortPag.Pagados;
                case PedidoPortPag.Debidos:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoPortPag.Debidos;
                case PedidoPortPag.Cargados:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoPortPag.Cargados;
                case PedidoPortPag.Sin_determinar:
                    return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoPortPag.Sin_determinar;
                default:
                    throw new ParametrosIncorrectosException();
            }
        }
    }
    
    [ModelBinder(typeof(EnumBinder<PedidoPortPag>))]
    [DataContract(Name = "PedidosVentaCreaPedidoPedidoPortPag")]
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    public enum PedidoPortPag
    {
    
        [EnumMember(Value="PAGADOS")]
        Pagados,    
        
        [EnumMember(Value="DEBIDOS")]
        Debidos,    
        
        [EnumMember(Value="CARGADOS")]
        Cargados,    
        
        /// <summary>
        /// JSON uses the hyphenated "SIN-DETERMINAR"; the underscore exists only in the C# name.
        /// </summary>
        [EnumMember(Value="SIN-DETERMINAR")]
        Sin_determinar    
    }

    [DataContract(Name = "PedidosVentaCreaPedidoPedidosVentaCreaPedidoDireccionEnvio")]
    public class PedidosVentaCreaPedidoDireccionEnvio
    {
        public string? Rsocdir_cod { get; set; } = null;


        public string? Rsocdir_nom { get; set; } = null;


        public string? Dir { get; set; } = null;


        public string? Cod_postal { get; set; } = null;


        public string? Poblac_cod { get; set; } = null;


        public string? Poblac_nom { get; set; } = null;


        public string? Provi_cod { get; set; } = null;


        public string? Provi_nom { get; set; } = null;


        public string? Paises_cod { get; set; } = null;


        public string? Paises_nom { get; set; } = null;


        public string? Telefono { get; set; } = null;


        /// <summary>
        /// `EmailAddress` checks the text format during validation. The conversion below then wraps
        /// a non-null value into an `Email` object.
        /// </summary>
        [EmailAddress]
        public string? Email { get; set; } = null;


        public string? Telefax { get; set; } = null;
        /// <summary>
        /// Maps the shipping address positionally into the use-case type. Only the email is
        /// transformed: null stays null, otherwise it becomes `new Email(text)`. Every other field
        /// is passed as is.
        /// </summary>
        public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoDireccionEnvio? AModeloDeCasoDeUso(PedidosVentaCreaPedidoDireccionEnvio? p_valor)
        {
            if (p_valor != null)
            {
                return new IPedidosVentaCrea.PedidoDireccionEnvio(
                    p_valor.Rsocdir_cod,
                    p_valor.Rsocdir_nom,
                    p_valor.Dir,
                    p_valor.Cod_postal,
                    p_valor.Poblac_cod,
                    p_valor.Poblac_nom,
                    p_valor.Provi_cod,
                    p_valor.Provi_nom,
                    p_valor.Paises_cod,
                    p_valor.Paises_nom,
                    p_valor.Telefono,
                    p_valor.Email == null ? null : new Email(p_valor.Email),
                    p_valor.Telefax);
            }
            return null;
        }
        
    }

    [DataContract(Name = "PedidosVentaCreaPedidoPedidosVentaCreaPedidoDireccionFactura")]
    public class PedidosVentaCreaPedidoDireccionFactura
    {
        public string? Rsocdir_cod { get; set; } = null;


        public string? Rsocdir_nom { get; set; } = null;


        public string? Dir { get; set; } = null;


        public string? Cod_postal { get; set; } = null;


        public string? Poblac_cod { get; set; } = null;


        public string? Poblac_nom { get; set; } = null;


        public string? Provi_cod { get; set; } = null;


        public string? Provi_nom { get; set; } = null;


        public string? Paises_cod { get; set; } = null;


        public string? Paises_nom { get; set; } = null;


        public string? Telefono { get; set; } = null;


        [EmailAddress]
        public string? Email { get; set; } = null;


        public string? Telefax { get; set; } = null;
        /// <summary>
        /// Same shape and field order as the shipping converter, but it produces the use case's
        /// billing-address type. The two classes must be kept in step by hand.
        /// </summary>
        public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoDireccionFactura? AModeloDeCasoDeUso(PedidosVentaCreaPedidoDireccionFactura? p_valor)
        {
            if (p_valor != null)
            {
                return new IPedidosVentaCrea.PedidoDireccionFactura(
                    p_valor.Rsocdir_cod,
                    p_valor.Rsocdir_nom,
                    p_valor.Dir,
                    p_valor.Cod_postal,
                    p_valor.Poblac_cod,
                    p_valor.Poblac_nom,
                    p_valor.Provi_cod,
                    p_valor.Provi_nom,
                    p_valor.Paises_cod,
                    p_valor.Paises_nom,
                    p_valor.Telefono,
                    p_valor.Email == null ? null : new Email(p_valor.Email),
                    p_valor.Telefax);
            }
            return null;
        }
        
    }
    [DataContract(Name = "PedidosVentaCreaPedidoPedidosVentaCreaPedidoLinea")]
    public class PedidosVentaCreaPedidoLinea
    {
        /// <summary>
        /// Article code is the only required string on a line. Description, warehouse, reason and
        /// date may be omitted.
        /// </summary>
        [Required]
        public string Gaart_cod { get; set; }


        public string? Descrip { get; set; } = null;


        public string? Gaalmnom_cod { get; set; } = null;

        [Required]
        public decimal C_uni1 { get; set; }

        /// <summary>
        /// Price and discount are nullable, so a line can leave them unset. Null is passed to the
        /// use case as null.
        /// </summary>
        public decimal? Pr_precio { get; set; }

        public decimal? Pj_dtomed { get; set; }


        public string? Motivo { get; set; } = null;

        /// <summary>
        /// Expected delivery date, read with the same `ConversorDate` as the order dates.
        /// </summary>
        [JsonConverter(typeof(ConversorDate))]
        public DateTime? F_entrprev { get; set; }
        /// <summary>
        /// Converts one line positionally into `IPedidosVentaCrea.PedidoLinea`. A null line
        /// produces null rather than throwing.
        /// </summary>
        public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.PedidoLinea? AModeloDeCasoDeUso(PedidosVentaCreaPedidoLinea? p_valor)
        {
            
            if (p_valor != null)
            {
                return new IPedidosVentaCrea.PedidoLinea(
                p_valor.Gaart_cod,
                p_valor.Descrip,
                p_valor.Gaalmnom_cod,
                p_valor.C_uni1,
                p_valor.Pr_precio,
                p_valor.Pj_dtomed,
                p_valor.Motivo,
                p_valor.F_entrprev);
            }
            return null;
        }
        
    }

}

public static class PedidosVentaCreaExtensiones
{
    /// <summary>
    /// Gathers the request into the create use case's argument list. The order is group, company,
    /// audit flag, header fields, payment mode, free-text fields, shipping address, billing address
    /// and lines.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea.Pedido
        Ejecuta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IPedidosVentaCrea p_casoDeUso, 
            string p_empgrupo_cod,
            string p_emp_cod,
            bool p_auditar,
            PedidosVentaCreaPedido p_peticion)
    {
        return p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_auditar,
            p_peticion.Ggpedtip_cod,
            p_peticion.Ggclipr_cod,
            p_peticion.F_pedido,
            p_peticion.Ggestado_cod,
            p_peticion.Ggmenvio_cod,
            PedidosVentaCreaPedido.PedidoPortPagExtensiones.AModeloDeCasoDeUso(
                p_peticion.Portpag),
            p_peticion.Atte,
            p_peticion.Su_ref_ped,
            p_peticion.Comentario,
            PedidosVentaCreaPedido.PedidosVentaCreaPedidoDireccionEnvio.AModeloDeCasoDeUso(
                p_peticion.DirEnvio),
            PedidosVentaCreaPedido.PedidosVentaCreaPedidoDireccionFactura.AModeloDeCasoDeUso(
                p_peticion.DirFactura),
            p_peticion.Lineas?.Select(p_peticion_Lineas_sub => {
                return PedidosVentaCreaPedido.PedidosVentaCreaPedidoLinea.AModeloDeCasoDeUso(
                    p_peticion_Lineas_sub);
            }).ToArray());
    }
}
