using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra;

/// <summary>
/// Modelo de respuesta del resultado de la operación.
/// </summary>
[DataContract(Name = "RecargosAlbaranCompraDameListaOkRecargo")]
public class RecargosAlbaranCompraDameListaOkRecargo
{
    /// <summary>
    /// Código de tipos de dto de los recargos.
    /// </summary>
    public string? Ggdtotip_cod { get; init; }

    /// <summary>
    /// Descripción del tipo de dto de los recargos.
    /// </summary>
    public string? Ggdtotip_des { get; init; }

    /// <summary>
    /// Base de la operación en la divisa del albarán
    /// </summary>
    public decimal Base { get; init; }

    /// <summary>
    /// Porcentaje de recargo
    /// </summary>
    public decimal Pj_dto { get; init; }

    /// <summary>
    /// Importe de recargo
    /// </summary>
    public decimal Importe { get; init; }

    /// <summary>
    /// Código de la divisa
    /// </summary>
    public string? Monedas_cod { get; init; }

    /// <summary>
    /// Descripción de la divisa
    /// </summary>
    public string? Monedas_des { get; init; }

    /// <summary>
    /// ISO de la divisa
    /// </summary>
    public string? Monedas_iso { get; init; }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="p_ggdtotip_cod">Código de tipos de dto de los recargos.</param>
    /// <param name="p_ggdtotip_des">Descripción del tipo de dto de los recargos.</param>
    /// <param name="p_base">Base de la operación en la divisa del albarán</param>
    /// <param name="p_pj_dto">Porcentaje de recargo</param>
    /// <param name="p_importe">Importe de recargo</param>
    /// <param name="p_monedas_cod">Código de la divisa</param>
    /// <param name="p_monedas_des">Descripción de la divisa</param>
    /// <param name="p_monedas_iso">ISO de la divisa</param>
    public RecargosAlbaranCompraDameListaOkRecargo(string? p_ggdtotip_cod, string? p_ggdtotip_des, decimal p_base, decimal p_pj_dto, decimal p_importe, string? p_monedas_cod, string? p_monedas_des, string? p_monedas_iso)
    {
        // All values are stored unchanged, and every text field may be null.
        Ggdtotip_cod = p_ggdtotip_cod;
        Ggdtotip_des = p_ggdtotip_des;
        Base = p_base;
        Pj_dto = p_pj_dto;
        Importe = p_importe;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_iso = p_monedas_iso;
    }

    /// <summary>
    /// Convierte un modelo del caso de uso en modelo de respuesta
    /// </summary>
    /// <param name="p_valor">Valor a convertir</param>
    /// <returns>Valor convertido</returns>
    public static RecargosAlbaranCompraDameListaOkRecargo? AModeloDeRespuesta(IRecargosAlbaranCompraDameLista.Recargo? p_valor)
    {
        // A null surcharge yields null. Base, Pj_dto and Importe are copied, not derived, so a
        // response may hold an Importe that differs from Base times Pj_dto over 100 (for example
        // Base 200 at 5 gives 10) if the business layer rounded or adjusted it.
        return p_valor is null ? null : new RecargosAlbaranCompraDameListaOkRecargo
        (
            p_ggdtotip_cod: p_valor.Ggdtotip_cod,
            p_ggdtotip_des: p_valor.Ggdtotip_des,
            p_base: p_valor.Base,
            p_pj_dto: p_valor.Pj_dto,
            p_importe: p_valor.Importe,
            p_monedas_cod: p_valor.Monedas_cod,     
            p_monedas_des: p_valor.Monedas_des,     
            p_monedas_iso: p_valor.Monedas_iso      
        );
    }

    /// <summary>
    /// Convierte el modelo de caso de uso en modelo de respuesta.
    /// </summary>
    /// <param name="p_valor">Valor del modelo.</param>
    /// <returns>Valor del modelo convertido.</returns>
    public static RecargosAlbaranCompraDameListaOkRecargo? DeModeloDeCasoDeUso(IRecargosAlbaranCompraDameLista.Recargo? p_valor)
    {
        // Alias of AModeloDeRespuesta under the other naming convention; both share one body.
        return AModeloDeRespuesta(p_valor);
    }
}
