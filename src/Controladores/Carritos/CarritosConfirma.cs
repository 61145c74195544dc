/*
 * Adapts the cart-confirmation use case to the HTTP layer in both directions. A request body of
 * three optional strings is unpacked by the Ejecuta extension into the use case's positional
 * arguments, alongside the group, company and user identifiers the caller supplies. The Pedido
 * that the use case returns is turned into the serializable CarritosConfirmaOkPedido by
 * AModeloDeRespuesta. That method copies each field and translates the nested shipping-cost enum
 * through PedidoPortPagExtensiones. Nothing is kept between calls, and each conversion builds a
 * new object.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Carritos;

/// <summary>
/// Body of the confirmation request. Every member is nullable, so a client may omit any of them,
/// and the null is passed on unchanged to the use case.
/// </summary>
[DataContract (Name = "CarritosConfirmaConfirmacionDeCarrito")]
public class CarritosConfirmaConfirmacionDeCarrito
{
    public string? Comentario { get; set; }
    
    public string? Rsocdir_cod { get; set; }
    
    public string? Su_ref_ped { get; set; }
}

/// <summary>
/// Extension class, so a controller can call Ejecuta directly on an ICarritosConfirma with the
/// request object instead of spelling out each field.
/// </summary>
public static class CarritosConfirmaExtensiones
{
    public static Abstracciones.B2B.CasosDeUso.Carritos.ICarritosConfirma.Pedido Ejecuta
               (
                   this Abstracciones.B2B.CasosDeUso.Carritos.ICarritosConfirma p_casoDeUso,
                   string                                                       p_empgrupo_cod,
                   string                                                       p_emp_cod,
                   IdUsuario                                                    p_id,
                   CarritosConfirmaConfirmacionDeCarrito                        p_peticion
               )
    {
        // The request is read without a null check, so a null p_peticion raises
        // NullReferenceException here. The order Comentario, Rsocdir_cod, Su_ref_ped must match
        // the use case's parameter order: all three are strings, so a swap would still compile.
        return (p_casoDeUso.Ejecuta (p_empgrupo_cod, p_emp_cod, p_id, p_peticion.Comentario, p_peticion.Rsocdir_cod, p_peticion.Su_ref_ped));
    }
}

/// <summary>
/// Response shape for a confirmed order. Every property is init-only and set once by the
/// constructor, so an instance does not change after AModeloDeRespuesta builds it.
/// </summary>
[DataContract (Name = "CarritosConfirmaOkPedido")]
public class CarritosConfirmaOkPedido
{
    [Required]
    public string Ggpedtip_cod { get; init; }
    
    public string? Ggpedtip_des { get; init; }
    
    [Required]
    public int N_pedido { get; init; }
    
    [Required]
    public int Ggclipr_cod { get; init; }
    
    public string? Ggclipr_nom { get; init; }
    
    public int? Gvagente_cod { get; init; }
    
    public string? Gvagente_nom { get; init; }
    
    /// <summary>
    /// The date is written and read through ConversorDate instead of the default DateTime JSON
    /// handling, so its wire format is whatever that converter produces.
    /// </summary>
    [Required]
    [JsonConverter (typeof (ConversorDate))]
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
    
    public PedidoPortPag Portpag { get; init; }
    
    public string Atte { get; init; }
    
    public decimal Importe_lineas { get; init; }
    
    public decimal Importe_dto { get; init; }
    
    public decimal Importe_impu { get; init; }
    
    public decimal Importe_total { get; init; }
    
    public string Hist_sn { get; init; }
    
    public string? Su_ref_ped { get; init; }
    
    public string? ClasifCli1 { get; init; }
    
    public string? ClasifCli2 { get; init; }
    
    public string? ClasifCli3 { get; init; }
    
    public string? Comentario { get; init; }
    
    public decimal Importe_rec { get; init; }
    
    public string? Monedas_iso { get; init; }

    /// <summary>
    /// Plain field-by-field copy with no validation; nullable and non-nullable parameters are
    /// stored exactly as given.
    /// </summary>
    public CarritosConfirmaOkPedido
    (
        string           p_ggpedtip_cod,
        string?          p_ggpedtip_des,
        int              p_n_pedido,
        int              p_ggclipr_cod,
        string?          p_ggclipr_nom,
        int?             p_gvagente_cod,
        string?          p_gvagente_nom,
        DateTime         p_f_ped,
        string           p_ggestado_cod,
        string?          p_ggestado_des,
        string           p_rsocial_cod,
        string?          p_rsocial_nom,
        string?          p_monedas_cod,
        string?          p_monedas_des,
        string?          p_ggmenvio_cod,
        string?          p_ggmenvio_des,
        PedidoPortPag    p_portpag,
        string           p_atte,
        decimal          p_importe_lineas,
        decimal          p_importe_dto,
        decimal          p_importe_impu,
        decimal          p_importe_total,
        string           p_hist_sn,
        string?          p_su_ref_ped,
        string?          p_clasifCli1,
        string?          p_clasifCli2,
        string?          p_clasifCli3,
        string?          p_comentario,
        decimal          p_importe_rec,
        string?          p_monedas_iso
    )
    {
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
    /// Returns null for a null Pedido, otherwise a new response object. Named arguments keep all
    /// thirty values aligned with the constructor whatever their order there.
    /// </summary>
    public static CarritosConfirmaOkPedido? AModeloDeRespuesta (Abstracciones.B2B.CasosDeUso.Carritos.ICarritosConfirma.Pedido? p_valor)
    {
        if (p_valor != null)
        {
            // Portpag is the one member that is translated rather than copied. If the use case
            // returns a value outside the four mapped members, ParametrosIncorrectosException is
            // thrown while the arguments are evaluated, before the constructor runs, so no partial
            // response is built.
            return (new CarritosConfirmaOkPedido (p_ggpedtip_cod: p_valor.Ggpedtip_cod, p_ggpedtip_des: p_valor.Ggpedtip_des, p_n_pedido: p_valor.N_pedido, p_ggclipr_cod: p_valor.Ggclipr_cod, p_ggclipr_nom: p_valor.Ggclipr_nom, p_gvagente_cod: p_valor.Gvagente_cod, p_gvagente_nom: p_valor.Gvagente_nom, p_f_ped: p_valor.F_ped, p_ggestado_cod: p_valor.Ggestado_cod, p_ggestado_des: p_valor.Ggestado_des, p_rsocial_cod: p_valor.Rsocial_cod, p_rsocial_nom: p_valor.Rsocial_nom, p_monedas_cod: p_valor.Monedas_cod, p_monedas_des: p_valor.Monedas_des, p_ggmenvio_cod: p_valor.Ggmenvio_cod, p_ggmenvio_des: p_valor.Ggmenvio_des, p_portpag: PedidoPortPagExtensiones.AModeloDeRespuesta (p_valor.Portpag), p_atte: p_valor.Atte, p_importe_lineas: p_valor.Importe_lineas, p_importe_dto: p_valor.Importe_dto, p_importe_impu: p_valor.Importe_impu, p_importe_total: p_valor.Importe_total, p_hist_sn: p_valor.Hist_sn, p_su_ref_ped: p_valor.Su_ref_ped, p_clasifCli1: p_valor.ClasifCli1, p_clasifCli2: p_valor.ClasifCli2, p_clasifCli3: p_valor.ClasifCli3, p_comentario: p_valor.Comentario, p_importe_rec: p_valor.Importe_rec, p_monedas_iso: p_valor.Monedas_iso));
        }
        else
        {
            return (default);
        }
    }

    /// <summary>
    /// Alias of AModeloDeRespuesta taking the same input type, with an identical result, including
    /// null for null.
    /// </summary>
    public static CarritosConfirmaOkPedido? DeModeloDeCasoDeUso (ICarritosConfirma.Pedido? p_valor)
    {
        return (AModeloDeRespuesta (p_valor));
    }    
    
    /// <summary>
    /// JsonStringEnumMemberConverter makes the JSON text use the EnumMember strings rather than the
    /// numbers, so Sin_determinar appears as "SIN-DETERMINAR". Changing a Value changes what
    /// clients send and receive.
    /// </summary>
    [JsonConverter (typeof (JsonStringEnumMemberConverter))]
    [DataContract (Name = "CarritosConfirmaOkPedidoPedidoPortPag")]
    public enum PedidoPortPag
    {
        [EnumMember(Value = "PAGADOS")] Pagados = 0,
        [EnumMember(Value = "DEBIDOS")] Debidos = 1,
        [EnumMember(Value = "CARGADOS")] Cargados = 2,
        [EnumMember(Value = "SIN-DETERMINAR")] Sin_determinar = 3
    };
    
    public static class PedidoPortPagExtensiones
    {
        /// <summary>
        /// Null stays null. A present value goes through the non-nullable overload below and shares
        /// its failure rule.
        /// </summary>
        public static PedidoPortPag? AModeloDeRespuesta (Abstracciones.B2B.CasosDeUso.Carritos.ICarritosConfirma.Pedido.PedidoPortPag? p_valor)
        {
            return (p_valor.HasValue ? AModeloDeRespuesta (p_valor.Value) : default);
        }
        
        /// <summary>
        /// Matches by member name, not by numeric value, so the two enums stay linked even if their
        /// numbering differs.
        /// </summary>
        public static PedidoPortPag AModeloDeRespuesta (Abstracciones.B2B.CasosDeUso.Carritos.ICarritosConfirma.Pedido.PedidoPortPag p_valor)
        {
            switch (p_valor)
            {
                case Abstracciones.B2B.CasosDeUso.Carritos.ICarritosConfirma.Pedido.PedidoPortPag.Pagados: return (PedidoPortPag.Pagados);
                case Abstracciones.B2B.CasosDeUso.Carritos.ICarritosConfirma.Pedido.PedidoPortPag.Debidos: return (PedidoPortPag.Debidos);
                case Abstracciones.B2B.CasosDeUso.Carritos.ICarritosConfirma.Pedido.PedidoPortPag.Cargados: return (PedidoPortPag.Cargados);
                case Abstracciones.B2B.CasosDeUso.Carritos.ICarritosConfirma.Pedido.PedidoPortPag.Sin_determinar: return (PedidoPortPag.Sin_determinar);
                // Reached for an integer cast into the enum outside its defined members, or for a
                // member added to the use-case enum without a matching case here.
                default: throw (new ParametrosIncorrectosException ());            
            }
        }
    }
}
