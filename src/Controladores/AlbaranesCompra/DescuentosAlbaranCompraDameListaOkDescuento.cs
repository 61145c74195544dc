/*
 * Builds the response model for one discount entry of IDescuentosAlbaranCompraDameLista by copying
 * all eight fields of the use-case Descuento unchanged. AModeloDeRespuesta and
 * DeModeloDeCasoDeUso, which only forwards to it, return null for a null input. No field has a
 * validation or converter attribute.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra;

[DataContract(Name = "DescuentosAlbaranCompraDameListaOkDescuento")]
public class DescuentosAlbaranCompraDameListaOkDescuento
{
    public string Ggdtotip_cod { get; init; }

    public string Ggdtotip_des { get; init; }

    public decimal Base { get; init; }

    public decimal Pj_dto { get; init; }

    public decimal Importe { get; init; }

    public string Monedas_cod { get; init; }

    public string Monedas_des { get; init; }

    public string Monedas_iso { get; init; }

    /// <summary>
    /// Stores each argument as it is given. Importe is not derived here from Base and Pj_dto; all
    /// three are copied from the source.
    /// </summary>
    public DescuentosAlbaranCompraDameListaOkDescuento(
        string p_ggdtotip_cod,
        string p_ggdtotip_des,
        decimal p_base,
        decimal p_pj_dto,
        decimal p_importe,
        string p_monedas_cod,
        string p_monedas_des,
        string p_monedas_iso)
    {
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
    /// The conditional returns null for a null input instead of throwing. There are no enums to
    /// translate, so every value passes through untouched.
    /// </summary>
    public static DescuentosAlbaranCompraDameListaOkDescuento AModeloDeRespuesta(
        IDescuentosAlbaranCompraDameLista.Descuento p_valor)
    {
        return p_valor is not null
            ? new DescuentosAlbaranCompraDameListaOkDescuento(
                p_valor.Ggdtotip_cod,
                p_valor.Ggdtotip_des,
                p_valor.Base,
                p_valor.Pj_dto,
                p_valor.Importe,
                p_valor.Monedas_cod,
                p_valor.Monedas_des,
                p_valor.Monedas_iso)
            : null;
    }

    /// <summary>
    /// Forwards to AModeloDeRespuesta, so it has the same result, including null for null.
    /// </summary>
    public static DescuentosAlbaranCompraDameListaOkDescuento DeModeloDeCasoDeUso(
        IDescuentosAlbaranCompraDameLista.Descuento p_valor)
    {
        return AModeloDeRespuesta(p_valor);
    }
}
