using System.ComponentModel.DataAnnotations;


using System.Runtime.Serialization;


using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// Un capitulo de la oferta
/// </summary>
[DataContract(Name = "CapitulosOfertaVentaCreaCapituloDeOferta")]
public class CapitulosOfertaVentaCreaCapituloDeOferta
{
    /// <summary>
    /// Descripción del capitulo de la oferta
    /// </summary>
    public string Descrip { get; set; }
}
