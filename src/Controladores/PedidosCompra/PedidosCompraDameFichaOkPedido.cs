namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosCompra;

using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;
using ModeloDeCasoDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra.IPedidosCompraDameFicha.Pedido;

/// <summary>
/// PedidosCompraDameFichaOkPedido
/// </summary>
[DataContract (Name = "PedidosCompraDameFichaOkPedido")]
public class PedidosCompraDameFichaOkPedido
{   
    /// <summary>
    /// Inicializa el valor.
    /// </summary>
    /// <param name="p_ggpedtip_cod">Valor.</param>
    /// <param name="p_ggpedtip_des">Valor.</param>
    /// <param name="p_n_pedido">Valor.</param>
    /// <param name="p_ggclipr_cod">Valor.</param>
    /// <param name="p_ggclipr_nom">Valor.</param>
    /// <param name="p_gvagente_cod">Valor.</param>
    /// <param name="p_gvagente_nom">Valor.</param>
    /// <param name="p_f_ped">Valor.</param>
    /// <param name="p_ggestado_cod">Valor.</param>
    /// <param name="p_ggestado_des">Valor.</param>
    /// <param name="p_rsocial_cod">Valor.</param>
    /// <param name="p_rsocial_nom">Valor.</param>
    /// <param name="p_ggmenvio_cod">Valor.</param>
    /// <param name="p_ggmenvio_des">Valor.</param>
    /// <param name="p_portpag">Valor.</param>
    /// <param name="p_atte">Valor.</param>
    /// <param name="p_monedas_cod">Valor.</param>
    /// <param name="p_monedas_des">Valor.</param>
    /// <param name="p_importe_lineas">Valor.</param>
    /// <param name="p_importe_dto">Valor.</param>
    /// <param name="p_importe_impu">Valor.</param>
    /// <param name="p_importe_total">Valor.</param>
    /// <param name="p_hist_sn">Valor.</param>
    /// <param name="p_su_ref_ped">Valor.</param>
    /// <param name="p_clasifPro1">Valor.</param>
    /// <param name="p_clasifPro2">Valor.</param>
    /// <param name="p_clasifPro3">Valor.</param>
    /// <param name="p_comentario">Valor.</param>
    /// <param name="p_importe_rec">Valor.</param>
    /// <param name="p_monedas_iso">Valor.</param>
    public PedidosCompraDameFichaOkPedido (string p_ggpedtip_cod, string p_ggpedtip_des, int p_n_pedido, int p_ggclipr_cod, string p_ggclipr_nom, int? p_gvagente_cod, string p_gvagente_nom, DateTime p_f_ped, string p_ggestado_cod, string p_ggestado_des, string p_rsocial_cod, string p_rsocial_nom, string p_ggmenvio_cod, string p_ggmenvio_des, PedidoPortPag p_portpag, string p_atte, string p_monedas_cod, string p_monedas_des, decimal p_importe_lineas, decimal p_importe_dto, decimal p_importe_impu, decimal p_importe_total, PedidoHistorico p_hist_sn, string p_su_ref_ped, string p_clasifPro1, string p_clasifPro2, string p_clasifPro3, string p_comentario, decimal p_importe_rec, string p_monedas_iso)
    {
        // The constructor copies each argument into its property exactly as given and performs no
        // checks, so the Required attributes are not enforced here. Null strings pass through
        // unchanged.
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
        this.Ggmenvio_cod = p_ggmenvio_cod;
        this.Ggmenvio_des = p_ggmenvio_des;
        // Portpag arrives already converted to the response enum, so its JSON text comes from the
        // EnumMember values, for example Sin_determinar is written as "SIN-DETERMINAR".
        this.Portpag = p_portpag;
        this.Atte = p_atte;
        this.Monedas_cod = p_monedas_cod;
        this.Monedas_des = p_monedas_des;
        this.Importe_lineas = p_importe_lineas;
        this.Importe_dto = p_importe_dto;
        this.Importe_impu = p_importe_impu;
        this.Importe_total = p_importe_total;
        // Hist_sn is serialized through JsonStringEnumMemberConverter as the text "S" or "N", not
        // as the ordinal 0 or 1.
        this.Hist_sn = p_hist_sn;
        this.Su_ref_ped = p_su_ref_ped;
        this.ClasifPro1 = p_clasifPro1;
        this.ClasifPro2 = p_clasifPro2;
        this.ClasifPro3 = p_clasifPro3;
        this.Comentario = p_comentario;
        this.Importe_rec = p_importe_rec;
        this.Monedas_iso = p_monedas_iso;
    }
    
    /// <summary>
    /// PedidoHistorico
    /// </summary>
    [JsonConverter (typeof(JsonStringEnumMemberConverter))]
    [DataContract (Name = "PedidosCompraDameFichaOkPedidoPedidoHistorico")]
    public enum PedidoHistorico
    {
        /// <summary>
        /// S
        /// </summary>
        [EnumMember (Value = "S")]
        S,
        /// <summary>
        /// N
        /// </summary>
        [EnumMember (Value = "N")]
        N
    }
    
    /// <summary>
    /// PedidoPortPag
    /// </summary>
    [JsonConverter (typeof(JsonStringEnumMemberConverter))]
    [DataContract (Name = "PedidosCompraDameFichaOkPedidoPedidoPortPag")]
    public enum PedidoPortPag
    {
        /// <summary>
        /// PAGADOS
        /// </summary>
        [EnumMember (Value = "PAGADOS")]
        Pagados,
        /// <summary>
        /// DEBIDOS
        /// </summary>
        [EnumMember (Value = "DEBIDOS")]
        Debidos,
        /// <summary>
        /// CARGADOS
        /// </summary>
        [EnumMember (Value = "CARGADOS")]
        Cargados,
        /// <summary>
        /// SIN-DETERMINAR
        /// </summary>
        [EnumMember (Value = "SIN-DETERMINAR")]
        Sin_determinar
    }
    
    /// <summary>
    /// Ggpedtip_cod
    /// </summary>
    [Required]
    public string Ggpedtip_cod {get; init;}
    
    /// <summary>
    /// Ggpedtip_des
    /// </summary>
    public string Ggpedtip_des {get; init;}
    
    /// <summary>
    /// N_pedido
    /// </summary>
    [Required]
    public int N_pedido {get; init;}
    
    /// <summary>
    /// Ggclipr_cod
    /// </summary>
    [Required]
    public int Ggclipr_cod {get; init;}
    
    /// <summary>
    /// Ggclipr_nom
    /// </summary>
    public string Ggclipr_nom {get; init;}
    
    /// <summary>
    /// Gvagente_cod
    /// </summary>
    public int? Gvagente_cod {get; init;}
    
    /// <summary>
    /// Gvagente_nom
    /// </summary>
    public string Gvagente_nom {get; init;}
    
    /// <summary>
    /// F_ped
    /// </summary>
    [JsonConverter (typeof(ConversorDate))]
    [Required]
    public DateTime F_ped {get; init;}
    
    /// <summary>
    /// Ggestado_cod
    /// </summary>
    [Required]
    public string Ggestado_cod {get; init;}
    
    /// <summary>
    /// Ggestado_des
    /// </summary>
    public string Ggestado_des {get; init;}
    
    /// <summary>
    /// Rsocial_cod
    /// </summary>
    [Required]
    public string Rsocial_cod {get; init;}
    
    /// <summary>
    /// Rsocial_nom
    /// </summary>
    public string Rsocial_nom {get; init;}
    
    /// <summary>
    /// Ggmenvio_cod
    /// </summary>
    public string Ggmenvio_cod {get; init;}
    
    /// <summary>
    /// Ggmenvio_des
    /// </summary>
    public string Ggmenvio_des {get; init;}
    
    /// <summary>
    /// Portpag
    /// </summary>
    public PedidoPortPag Portpag {get; init;}
    
    /// <summary>
    /// Atte
    /// </summary>
    public string Atte {get; init;}
    
    /// <summary>
    /// Monedas_cod
    /// </summary>
    public string Monedas_cod {get; init;}
    
    /// <summary>
    /// Monedas_des
    /// </summary>
    public string Monedas_des {get; init;}
    
    /// <summary>
    /// Importe_lineas
    /// </summary>
    public decimal Importe_lineas {get; init;}
    
    /// <summary>
    /// Importe_dto
    /// </summary>
    public decimal Importe_dto {get; init;}
    
    /// <summary>
    /// Importe_impu
    /// </summary>
    public decimal Importe_impu {get; init;}
    
    /// <summary>
    /// Importe_total
    /// </summary>
    public decimal Importe_total {get; init;}
    
    /// <summary>
    /// Hist_sn
    /// </summary>
    public PedidoHistorico Hist_sn {get; init;}
    
    /// <summary>
    /// Su_ref_ped
    /// </summary>
    public string Su_ref_ped {get; init;}
    
    /// <summary>
    /// ClasifPro1
    /// </summary>
    public string ClasifPro1 {get; init;}
    
    /// <summary>
    /// ClasifPro2
    /// </summary>
    public string ClasifPro2 {get; init;}
    
    /// <summary>
    /// ClasifPro3
    /// </summary>
    public string ClasifPro3 {get; init;}
    
    /// <summary>
    /// Comentario
    /// </summary>
    public string Comentario {get; init;}
    
    /// <summary>
    /// Importe_rec
    /// </summary>
    public decimal Importe_rec {get; init;}
    
    /// <summary>
    /// Monedas_iso
    /// </summary>
    public string Monedas_iso {get; init;}
    
    /// <summary>
    /// Intenta restablecer el modelo de respuesta a partir del modelo de entrada.
    /// </summary>
    /// <param name="p_valor">Valor.</param>
    /// <returns>Valor restablecido.</returns>
    /// <exception cref="ParametrosIncorrectosException">Violación del modelo.</exception>
    public static PedidosCompraDameFichaOkPedido? AModeloDeRespuesta (ModeloDeCasoDeUso? p_valor)
    {
        // A null use-case order yields a null response rather than an exception, so callers must
        // handle a null result.
        if (p_valor is not null)
        {
            // The arguments are positional and must follow the constructor's parameter order.
            // Swapping two string fields of the same type, such as a code and its description,
            // would still compile but publish the wrong values.
            return new(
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
                p_valor.Ggmenvio_cod,
                p_valor.Ggmenvio_des,
                PedidoPortPagExtensiones.AModeloDeRespuesta (p_valor.Portpag),
                p_valor.Atte,
                p_valor.Monedas_cod,
                p_valor.Monedas_des,
                p_valor.Importe_lineas,
                p_valor.Importe_dto,
                p_valor.Importe_impu,
                p_valor.Importe_total,
                PedidoHistoricoExtensiones.AModeloDeRespuesta (p_valor.Hist_sn),
                p_valor.Su_ref_ped,
                p_valor.ClasifPro1,
                p_valor.ClasifPro2,
                p_valor.ClasifPro3,
                p_valor.Comentario,
                p_valor.Importe_rec,
                p_valor.Monedas_iso);
        }
        return null;
    }
    
    /// <summary>
    /// Intenta restablecer modelo de respuesta a partir del modelo de entrada de un caso de uso.
    /// </summary>
    /// <param name="p_valor">Valor.</param>
    /// <returns>Valor restablecido.</returns>
    /// <exception cref="ParametrosIncorrectosException">Violación del modelo.</exception>
    public static PedidosCompraDameFichaOkPedido? DeModeloDeCasoDeUso (ModeloDeCasoDeUso? p_valor)
    {
        // This is only an alias for AModeloDeRespuesta, so both entry points give the same result,
        // including the same null and exception behaviour.
        return AModeloDeRespuesta (p_valor);
    }

    /// <summary>
    /// Proporciona los métodos de extensión para el tipo PedidoPortPag.
    /// </summary>
    public static class PedidoPortPagExtensiones
    {
        /// <summary>
        /// Intenta restablecer el modelo de respuesta a partir del modelo de entrada.
        /// </summary>
        /// <param name="p_valor">Valor.</param>
        /// <returns>Valor restablecido.</returns>
        /// <exception cref="ParametrosIncorrectosException">Violación del modelo.</exception>
        public static PedidoPortPag AModeloDeRespuesta (ModeloDeCasoDeUso.PedidoPortPag p_valor)
        {
            // The switch works on the value by name, not by number, so the two enums may be
            // reordered independently without changing the result.
            switch (p_valor)
            {
                case ModeloDeCasoDeUso.PedidoPortPag.Pagados:
                    return PedidoPortPag.Pagados;
                case ModeloDeCasoDeUso.PedidoPortPag.Debidos:
                    return PedidoPortPag.Debidos;
                case ModeloDeCasoDeUso.PedidoPortPag.Cargados:
                    return PedidoPortPag.Cargados;
                case ModeloDeCasoDeUso.PedidoPortPag.Sin_determinar:
                    return PedidoPortPag.Sin_determinar;
                // An undefined value, such as a number cast into the enum, or a case added on the
                // use-case side but not mapped here, ends up in this branch and is reported as a
                // model violation.
                default:
                    throw new ParametrosIncorrectosException ();
            }
        }
        
        /// <summary>
        /// Intenta restablecer el modelo de respuesta a partir del modelo de entrada.
        /// </summary>
        /// <param name="p_valor">Valor.</param>
        /// <returns>Valor restablecido.</returns>
        /// <exception cref="ParametrosIncorrectosException">Violación del modelo.</exception>
        public static PedidoPortPag? AModeloDeRespuesta (ModeloDeCasoDeUso.PedidoPortPag? p_valor)
        {
            // In the nullable overload, null maps to null. Only a non-null value without a mapping
            // throws.
            if (p_valor is not null)
            {
                // These cases must be kept in step with the non-nullable overload above, otherwise
                // the two overloads would translate the same value differently.
                switch (p_valor.Value)
                {
                    case ModeloDeCasoDeUso.PedidoPortPag.Pagados:
                        return PedidoPortPag.Pagados;
                    case ModeloDeCasoDeUso.PedidoPortPag.Debidos:
                        return PedidoPortPag.Debidos;
                    case ModeloDeCasoDeUso.PedidoPortPag.Cargados:
                        return PedidoPortPag.Cargados;
                    case ModeloDeCasoDeUso.PedidoPortPag.Sin_determinar:
                        return PedidoPortPag.Sin_determinar;
                    default:
                        throw new ParametrosIncorrectosException ();
                }
            }
            return null;
        }
    }
    
    /// <summary>
    /// Proporciona los métodos de extensión para el tipo PedidoHistorico.
    /// </summary>
    public static class PedidoHistoricoExtensiones
    {
        /// <summary>
        /// Intenta restablecer el modelo de respuesta a partir del modelo de entrada.
        /// </summary>
        /// <param name="p_valor">Valor.</param>
        /// <returns>Valor restablecido.</returns>
        /// <exception cref="ParametrosIncorrectosException">Violación del modelo.</exception>
        public static PedidoHistorico AModeloDeRespuesta (ModeloDeCasoDeUso.PedidoHistorico p_valor)
        {
            // Only S and N are accepted. Any other underlying value is rejected rather than being
            // given a default.
            switch (p_valor)
            {
                case ModeloDeCasoDeUso.PedidoHistorico.S:
                    return PedidoHistorico.S;
                case ModeloDeCasoDeUso.PedidoHistorico.N:
                    return PedidoHistorico.N;
                default:
                    throw new ParametrosIncorrectosException ();
            }
        }
        
        /// <summary>
        /// Intenta restablecer el modelo de respuesta a partir del modelo de entrada.
        /// </summary>
        /// <param name="p_valor">Valor.</param>
        /// <returns>Valor restablecido.</returns>
        /// <exception cref="ParametrosIncorrectosException">Violación del modelo.</exception>
        public static PedidoHistorico? AModeloDeRespuesta (ModeloDeCasoDeUso.PedidoHistorico? p_valor)
        {
            // Null passes through as null. A present value follows the same S and N rule as the
            // non-nullable overload.
            if (p_valor is not null)
            {
                switch (p_valor.Value)
                {
                    case ModeloDeCasoDeUso.PedidoHistorico.S:
                        return PedidoHistorico.S;
                    case ModeloDeCasoDeUso.PedidoHistorico.N:
                        return PedidoHistorico.N;
                    default:
                        throw new ParametrosIncorrectosException ();
                }
            }
            return null;
        }
    }
}
