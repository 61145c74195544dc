using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesVenta;

#region Modelos

/// <summary>
/// Modelo que representa un copia de las propiedades del modelo del caso de uso.
/// </summary>
[DataContract(Name = "DescuentosAlbaranVentaDameListaOkDescuento")]
public class DescuentosAlbaranVentaDameListaOkDescuento
{
    /// <summary>
    /// Obtiene o establece el identificador del tipo de descuento.
    /// </summary>
    public string? Ggdtotip_cod { get; init; }
    /// <summary>
    /// Obtiene o establece la descripción del tipo de descuento.
    /// </summary>
    public string? Ggdtotip_des { get; init; }
    /// <summary>
    /// Obtiene o establece la base del descuento.
    /// </summary>
    public decimal Base { get; init; }
    /// <summary>
    /// Obtiene o establece el porcentaje del descuento.
    /// </summary>
    public decimal Pj_dto { get; init; }
    /// <summary>
    /// Obtiene o establece el importe del descuento.
    /// </summary>
    public decimal Importe { get; init; }
    /// <summary>
    /// Obtiene o establece el identificador de la moneda.
    /// </summary>
    public string? Monedas_cod { get; init; }
    /// <summary>
    /// Obtiene o establece la descripción de la moneda.
    /// </summary>
    public string? Monedas_des { get; init; }
    /// <summary>
    /// Obtiene o establece el código ISO de la moneda.
    /// </summary>
    public string? Monedas_iso { get; init; }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="p_ggdtotip_cod">Ggdtotip_cod.</param>
    /// <param name="p_ggdtotip_des">Ggdtotip_des.</param>
    /// <param name="p_base">Base.</param>
    /// <param name="p_pj_dto">Pj_dto.</param>
    /// <param name="p_importe">Importe.</param>
    /// <param name="p_monedas_cod">Monedas_cod.</param>
    /// <param name="p_monedas_des">Monedas_des.</param>
    /// <param name="p_monedas_iso">Monedas_iso.</param>
    public DescuentosAlbaranVentaDameListaOkDescuento(string? p_ggdtotip_cod, string? p_ggdtotip_des, decimal p_base, decimal p_pj_dto, decimal p_importe, string? p_monedas_cod, string? p_monedas_des, string? p_monedas_iso)
    {
        // All fields are nullable or decimal, so there is no required member. A discount row can
        // come out with every text field null.
        this.Ggdtotip_cod = p_ggdtotip_cod;
        this.Ggdtotip_des = p_ggdtotip_des;
        // Base, Pj_dto and Importe are copied without being recomputed. Nothing here enforces that
        // Importe equals Base multiplied by Pj_dto. For example, Base 200 and Pj_dto 5 would give
        // 10 only if the business layer produced it that way.
        this.Base = p_base;
        this.Pj_dto = p_pj_dto;
        this.Importe = p_importe;
        this.Monedas_cod = p_monedas_cod;
        this.Monedas_des = p_monedas_des;
        this.Monedas_iso = p_monedas_iso;
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static DescuentosAlbaranVentaDameListaOkDescuento? AModeloDeRespuesta(IDescuentosAlbaranVentaDameLista.Descuento? p_valor)
    {
        // A null use-case discount gives a null response object.
        if (p_valor is not null)
        {
            return new DescuentosAlbaranVentaDameListaOkDescuento(
                p_ggdtotip_cod: p_valor.Ggdtotip_cod,
                p_ggdtotip_des: p_valor.Ggdtotip_des,
                p_base: p_valor.Base,
                p_pj_dto: p_valor.Pj_dto,
                p_importe: p_valor.Importe,
                p_monedas_cod: p_valor.Monedas_cod,
                p_monedas_des: p_valor.Monedas_des,
                p_monedas_iso: p_valor.Monedas_iso);
        }

        // Reached only when p_valor is null.
        return null;
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static DescuentosAlbaranVentaDameListaOkDescuento? DeModeloDeCasoDeUso(IDescuentosAlbaranVentaDameLista.Descuento? p_valor)
    {
        // An alias that always gives the same result as AModeloDeRespuesta.
        return AModeloDeRespuesta(p_valor);
    }
}
#endregion
