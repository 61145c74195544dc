using System;

using System.ComponentModel.DataAnnotations;


using System.Runtime.Serialization;


namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// Representa un capitulo de oferta creado.
/// </summary>
[DataContract(Name = "CapitulosOfertaVentaCreaCreadoCapituloDeOferta")]
public class CapitulosOfertaVentaCreaCreadoCapituloDeOferta
{
    /// <summary>
    /// Inicializa una instancia de <see cref="CapitulosOfertaVentaCreaCreadoCapituloDeOferta"/> usando los campos proporcionados del capitulo de la oferta creado
    /// </summary>
    /// <param name="p_capitulo"> Número que identifica el capitulo de la oferta de venta</param>
    /// <param name="p_descrip">Descripción del capitulo de la oferta</param>
    /// <param name="p_importe">El importe del capitulo de la oferta.</param>
    public CapitulosOfertaVentaCreaCreadoCapituloDeOferta(Int32 p_capitulo, string? p_descrip, decimal p_importe)
    {
        Capitulo = p_capitulo;
        Descrip = p_descrip;
        Importe = p_importe;
    }

    /// <summary>
    /// Número que identifica el capitulo de la oferta de venta
    /// </summary>

    /// <example>2</example>
    [Required()]

    public Int32 Capitulo { get; init; }

    /// <summary>
    /// Descripción del capitulo de la oferta
    /// </summary>

    /// <example>Capitulo creado.</example>

    public string? Descrip { get; init; }

    /// <summary>
    /// El importe del capitulo de la oferta.
    /// </summary>

    /// <example>10</example>

    public decimal Importe { get; init; }

    /// <summary>
    /// Copies Capitulo, Descrip and Importe one to one. Returns null for a null input instead of
    /// throwing, so the caller decides how to answer.
    /// </summary>
    public static CapitulosOfertaVentaCreaCreadoCapituloDeOferta AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaCrea.CapituloDeOferta p_valor)
    {
        if (p_valor != null)
        {
            // The arguments follow the constructor order. Capitulo, Descrip, Importe must stay in
            // this order if the constructor changes.
            return new CapitulosOfertaVentaCreaCreadoCapituloDeOferta(p_valor.Capitulo, p_valor.Descrip, p_valor.Importe);
        }

        return null;
    }

    /// <summary>
    /// Alias of AModeloDeRespuesta, with the same null handling.
    /// </summary>
    public static CapitulosOfertaVentaCreaCreadoCapituloDeOferta DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaCrea.CapituloDeOferta p_valor)
    {
        return AModeloDeRespuesta(p_valor);

    }
}
