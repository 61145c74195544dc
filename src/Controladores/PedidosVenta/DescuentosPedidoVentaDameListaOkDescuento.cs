using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// Represents an object to be returned in the list of discounts of a sales order.
/// </summary>
[DataContract(Name = "DescuentosPedidoVentaDameListaOkDescuento")]
public class DescuentosPedidoVentaDameListaOkDescuento
{
    /// <summary>
    /// Tipo de descuento. </summary>
    public string Ggdtotip_cod { get; init; }
    
    /// <summary>
    /// Tipo de descuento (descripción). </summary>
    public string Ggdtotip_des { get; init; }
    
    /// <summary>
    /// Base. </summary>
    public decimal Base { get; init; }
    
    /// <summary>
    /// Porcentaje. </summary>
    public decimal Pj_dto { get; init; }
    
    /// <summary>
    /// Importe. </summary>
    public decimal Importe { get; init; }
    
    /// <summary>
    /// Código de la moneda. </summary>
    public string Monedas_cod { get; init; }
    
    /// <summary>
    /// Código de la moneda (descripción). </summary>
    public string Monedas_des { get; init; }
    
    /// <summary>
    /// Código de la moneda (ISO). </summary>
    public string Monedas_iso { get; init; }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="p_ggdtotip_cod">Tipo de descuento (ver {Ggdtotip_cod}).</param>
    /// <param name="p_ggdtotip_des">Tipo de descuento (ver {Ggdtotip_des}).</param>
    /// <param name="p_base">Base (ver {Base}).</param>
    /// <param name="p_pj_dto">Porcentaje (ver {Pj_dto}).</param>
    /// <param name="p_importe">Importe (ver {Importe}).</param>
    /// <param name="p_monedas_cod">Código de la moneda (ver {Monedas_cod}).</param>
    /// <param name="p_monedas_des">Código de la moneda (ver {Monedas_des}).</param>
    /// <param name="p_monedas_iso">Código de la moneda (ver {Monedas_iso}).</param>
    public DescuentosPedidoVentaDameListaOkDescuento(string p_ggdtotip_cod, string p_ggdtotip_des, decimal p_base, decimal p_pj_dto, decimal p_importe, string p_monedas_cod, string p_monedas_des, string p_monedas_iso)
    {
        // Values are stored as received. Null strings stay null, and the decimals are not rounded
        // or checked for sign or range.
        Ggdtotip_cod = p_ggdtotip_cod;
        Ggdtotip_des = p_ggdtotip_des;
        // Base, Pj_dto and Importe are independent inputs. Importe is not recomputed from the
        // other two, so any mismatch from the use case reaches the reply unchanged.
        Base = p_base;
        Pj_dto = p_pj_dto;
        Importe = p_importe;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_iso = p_monedas_iso;
    }

    /// <summary>
    /// Convierte el valor proveniente del caso de uso a este modelo de respuesta.
    /// </summary>
    /// <param name="p_valor">Valor a convertir.</param>
    public static DescuentosPedidoVentaDameListaOkDescuento AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IDescuentosPedidoVentaDameLista.Descuento p_valor)
    {
        // A null discount yields a null model, not one with zeroed amounts. Base, Pj_dto and
        // Importe share a type, so reordering them here would compile and silently swap values.
        return p_valor is null 
            ? null
            : new DescuentosPedidoVentaDameListaOkDescuento(
                p_valor.Ggdtotip_cod, p_valor.Ggdtotip_des, 
                p_valor.Base, p_valor.Pj_dto, p_valor.Importe, 
                p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_iso);
    }

    /// <summary>
    /// Convierte el valor proveniente del caso de uso a este modelo de respuesta.
    /// </summary>
    /// <param name="p_valor">Valor a convertir.</param>
    public static DescuentosPedidoVentaDameListaOkDescuento DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.IDescuentosPedidoVentaDameLista.Descuento p_valor)
    {
        // Alias of AModeloDeRespuesta; both names return the same result, including null for null.
        return AModeloDeRespuesta(p_valor);
    }
}
