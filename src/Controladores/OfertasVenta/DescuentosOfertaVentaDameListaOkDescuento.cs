using System.ComponentModel.DataAnnotations;


using System.Runtime.Serialization;


namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// El descuento de la oferta.
/// </summary>
[DataContract(Name = "DescuentosOfertaVentaDameListaOkDescuento")]
public class DescuentosOfertaVentaDameListaOkDescuento
{
    /// <summary>
    /// Inicializa una instancia de <see cref="DescuentosOfertaVentaDameListaOkDescuento"/> usando los campos proporcionados
    /// </summary>
    /// <param name="p_ggdtotip_cod">El idenficador del tipo de descuento. Para más información, ver descuentos.</param>
    /// <param name="p_ggdtotip_des">La descripción del descuento.</param>
    /// <param name="p_base">La base de cálculo del descuento.</param>
    /// <param name="p_pj_dto">El porcentaje del descuento.</param>
    /// <param name="p_importe">El importe del descuento.</param>
    /// <param name="p_monedas_cod">Identificador de la moneda del descuento, si es null, se sobreentiende que usa la moneda de la oferta.</param>
    /// <param name="p_monedas_des">Nombre de la moneda del descuento, si es null, se sobreentiende que es la moneda de la oferta.<para/>Este campo esta sujeto a cambios, recomendamos usar p_monedas_cod, los consumidores no deberian basarse en el</param>
    /// <param name="p_monedas_iso">Código ISO 4217(Alfabético) del descuento, si es null, se sobreentiende que es la moneda de la oferta.<para/>Este campo esta sujeto a cambios, recomendamos usar p_monedas_cod, los consumidores no deberian basarse en el</param>
    public DescuentosOfertaVentaDameListaOkDescuento(
        string? p_ggdtotip_cod,
        string? p_ggdtotip_des,
        decimal p_base,
        decimal p_pj_dto,
        decimal p_importe,
        string? p_monedas_cod,
        string? p_monedas_des,
        string? p_monedas_iso)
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
    /// El idenficador del tipo de descuento. Para más información, ver descuentos.
    /// </summary>
    /// <example>IMPORTE</example>
    public string? Ggdtotip_cod { get; init; }

    /// <summary>
    /// La descripción del descuento.
    /// </summary>
    /// <example>Importe</example>
    public string? Ggdtotip_des { get; init; }

    /// <summary>
    /// La base de cálculo del descuento.
    /// </summary>
    /// <example>100</example>
    public decimal Base { get; init; }

    /// <summary>
    /// El porcentaje del descuento.
    /// </summary>
    /// <example>25</example>
    public decimal Pj_dto { get; init; }

    /// <summary>
    /// El importe del descuento.
    /// </summary>
    /// <example>10</example>
    public decimal Importe { get; init; }

    /// <summary>
    /// Identificador de la moneda del descuento, si es null, se sobreentiende que usa la moneda de la oferta.
    /// </summary>
    /// <example>150</example>
    public string? Monedas_cod { get; init; }

    /// <summary>
    /// Nombre de la moneda del descuento, si es null, se sobreentiende que es la moneda de la oferta.<para/>Este campo esta sujeto a cambios, recomendamos usar p_monedas_cod, los consumidores no deberian basarse en el
    /// </summary>
    /// <example>Euro</example>
    public string? Monedas_des { get; init; }

    /// <summary>
    /// Código ISO 4217(Alfabético) del descuento, si es null, se sobreentiende que es la moneda de la oferta.<para/>Este campo esta sujeto a cambios, recomendamos usar p_monedas_cod, los consumidores no deberian basarse en el
    /// </summary>
    public string? Monedas_iso { get; init; }

    /// <summary>
    /// Copies all eight discount fields unchanged, with no recalculation. Importe is passed on as
    /// given, not derived here from Base and Pj_dto. A null p_valor gives null.
    /// </summary>
    public static DescuentosOfertaVentaDameListaOkDescuento AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDescuentosOfertaVentaDameLista.Descuento p_valor)
    {
        if (p_valor != null)
        {
            // Positional arguments in constructor order. Several are strings and several are
            // decimals, so swapping two of the same type still compiles but sends wrong data.
            // Monedas_cod, Monedas_des and Monedas_iso must stay in this order.
            return new DescuentosOfertaVentaDameListaOkDescuento(p_valor.Ggdtotip_cod, 
            
            p_valor.Ggdtotip_des, 
            
            p_valor.Base, 
            
            p_valor.Pj_dto, 
            
            p_valor.Importe, 
            
            p_valor.Monedas_cod, 
            
            p_valor.Monedas_des, 
            
            p_valor.Monedas_iso);
        }

        // Null input gives a null response, not an empty discount.
        return null;
    }

    /// <summary>
    /// Alias of AModeloDeRespuesta, with the same result for null.
    /// </summary>
    public static DescuentosOfertaVentaDameListaOkDescuento DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDescuentosOfertaVentaDameLista.Descuento p_valor)
    {
        return AModeloDeRespuesta(p_valor);

    }
}
