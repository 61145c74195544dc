namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosCompra;

using System.Runtime.Serialization;
using ModeloDeCasoDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra.IRecargosPedidoCompraDameLista.Recargo;

/// <summary>
/// RecargosPedidoCompraDameListaOkRecargo
/// </summary>
[DataContract (Name = "RecargosPedidoCompraDameListaOkRecargo")]
public class RecargosPedidoCompraDameListaOkRecargo
{   
    /// <summary>
    /// Inicializa el valor.
    /// </summary>
    /// <param name="p_ggdtotip_cod">Valor.</param>
    /// <param name="p_ggdtotip_des">Valor.</param>
    /// <param name="p_base">Valor.</param>
    /// <param name="p_pj_dto">Valor.</param>
    /// <param name="p_importe">Valor.</param>
    /// <param name="p_monedas_cod">Valor.</param>
    /// <param name="p_monedas_des">Valor.</param>
    /// <param name="p_monedas_iso">Valor.</param>
    public RecargosPedidoCompraDameListaOkRecargo (string p_ggdtotip_cod, string p_ggdtotip_des, decimal p_base, decimal p_pj_dto, decimal p_importe, string p_monedas_cod, string p_monedas_des, string p_monedas_iso)
    {
        // All values are copied unchanged. Importe is taken as given and is not recomputed from
        // Base and Pj_dto, so any rounding in it comes from the source.
        this.Ggdtotip_cod = p_ggdtotip_cod;
        this.Ggdtotip_des = p_ggdtotip_des;
        this.Base = p_base;
        this.Pj_dto = p_pj_dto;
        this.Importe = p_importe;
        this.Monedas_cod = p_monedas_cod;
        this.Monedas_des = p_monedas_des;
        this.Monedas_iso = p_monedas_iso;
    }
    
    /// <summary>
    /// Ggdtotip_cod
    /// </summary>
    public string Ggdtotip_cod {get; init;}
    
    /// <summary>
    /// Ggdtotip_des
    /// </summary>
    public string Ggdtotip_des {get; init;}
    
    /// <summary>
    /// Base
    /// </summary>
    public decimal Base {get; init;}
    
    /// <summary>
    /// Pj_dto
    /// </summary>
    public decimal Pj_dto {get; init;}
    
    /// <summary>
    /// Importe
    /// </summary>
    public decimal Importe {get; init;}
    
    /// <summary>
    /// Monedas_cod
    /// </summary>
    public string Monedas_cod {get; init;}
    
    /// <summary>
    /// Monedas_des
    /// </summary>
    public string Monedas_des {get; init;}
    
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
    public static RecargosPedidoCompraDameListaOkRecargo? AModeloDeRespuesta (ModeloDeCasoDeUso? p_valor)
    {
        // A null surcharge yields a null result. This type has no enum fields, so no exception is
        // raised during the conversion itself.
        if (p_valor is not null)
        {
            // The arguments are positional, and Base, Pj_dto and Importe are all decimals, so
            // reordering them would compile silently but publish the wrong amounts.
            return new(
                p_valor.Ggdtotip_cod,
                p_valor.Ggdtotip_des,
                p_valor.Base,
                p_valor.Pj_dto,
                p_valor.Importe,
                p_valor.Monedas_cod,
                p_valor.Monedas_des,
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
    public static RecargosPedidoCompraDameListaOkRecargo? DeModeloDeCasoDeUso (ModeloDeCasoDeUso? p_valor)
    {
        // This is only an alias for AModeloDeRespuesta, with the same null handling.
        return AModeloDeRespuesta (p_valor);
    }
}
