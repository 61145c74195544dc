using System;

using System.ComponentModel.DataAnnotations;


using System.Runtime.Serialization;


namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// El capitulo de la oferta.
/// </summary>
[DataContract(Name = "CapitulosOfertaVentaDameListaOkCapituloDeOferta")]
public class CapitulosOfertaVentaDameListaOkCapituloDeOferta
{
    /// <summary>
    /// Inicializa una instancia de <see cref="CapitulosOfertaVentaDameListaOkCapituloDeOferta"/> usando los campos proporcionados
    /// </summary>
    /// <param name="p_capitulo">Identificador de capitulo de la oferta.<para/>Este campo esta sujeto a cambios, los consumidores no deberian basarse en el</param>
    /// <param name="p_descrip">Descripción del capitulo de la oferta</param>
    /// <param name="p_importe">El importe del capitulo de la oferta.</param>
    public CapitulosOfertaVentaDameListaOkCapituloDeOferta(
        Int32 p_capitulo, 
        string? p_descrip, 
        decimal p_importe)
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
    /// <example>TW120A02 - TAPA OFERTA/CAJON INFERIOR</example>
    public string? Descrip { get; init; }

    /// <summary>
    /// El importe del capitulo de la oferta.
    /// </summary>
    /// <example>10</example>
    public decimal Importe { get; init; }

    /// <summary>
    /// Builds one list entry field by field. A null p_valor gives null, so a projected list can
    /// hold nulls.
    /// </summary>
    public static CapitulosOfertaVentaDameListaOkCapituloDeOferta AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaDameLista.CapituloDeOferta p_valor)
    {
        if (p_valor != null)
        {
            // The argument order must match the constructor: Capitulo, Descrip, Importe.
            return new CapitulosOfertaVentaDameListaOkCapituloDeOferta(p_valor.Capitulo, 
            
            p_valor.Descrip, 
            
            p_valor.Importe);
        }

        return null;
    }

    /// <summary>
    /// Alias of AModeloDeRespuesta, with the same result for null.
    /// </summary>
    public static CapitulosOfertaVentaDameListaOkCapituloDeOferta DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaDameLista.CapituloDeOferta p_valor)
    {
        return AModeloDeRespuesta(p_valor);

    }
}
