/*
 * Copies one classification-level entry from the use-case model into a serializable response
 * holding its code, description and image, with null giving null.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

[DataContract (Name = "CatalogoDameClasificacionesNivelOkClasificacion")]
public class CatalogoDameClasificacionesNivelOkClasificacion
{
    [Required]
    public string? Gaclasif_cod { get; init; }
    
    public string? Gaclasif_des { get; init; }
    
    public string? Imagen { get; init; }

    public CatalogoDameClasificacionesNivelOkClasificacion (string? p_gaclasif_cod, string? p_gaclasif_des, string? p_imagen)
    {
        this.Gaclasif_cod = p_gaclasif_cod;
        this.Gaclasif_des = p_gaclasif_des;
        this.Imagen = p_imagen;
    }

    /// <summary>
    /// Builds a new response with the three values taken unchanged from the Clasificacion, or
    /// returns null when none is given.
    /// </summary>
    public static CatalogoDameClasificacionesNivelOkClasificacion? AModeloDeRespuesta (ICatalogoDameClasificacionesNivel.Clasificacion? p_valor)
    {
        if (p_valor != null) { return (new CatalogoDameClasificacionesNivelOkClasificacion (p_gaclasif_cod: p_valor.Gaclasif_cod, p_gaclasif_des: p_valor.Gaclasif_des, p_imagen: p_valor.Imagen)); }
        return (default);
    }

    /// <summary>
    /// Alias of AModeloDeRespuesta with an identical result.
    /// </summary>
    public static CatalogoDameClasificacionesNivelOkClasificacion? DeModeloDeCasoDeUso (ICatalogoDameClasificacionesNivel.Clasificacion? p_valor)
    {
        return (AModeloDeRespuesta (p_valor));
    }
}
