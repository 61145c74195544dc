/*
 * Turns one ICatalogoDameClasificaciones.Clasificacion into a serializable response holding its
 * code, description and image, with null giving null.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

[DataContract (Name = "CatalogoDameClasificacionesOkClasificacion")]
public class CatalogoDameClasificacionesOkClasificacion
{
    [Required]
    public string? Gaclasif_cod { get; init; }
    
    public string? Gaclasif_des { get; init; }
    
    public string? Imagen { get; init; }

    public CatalogoDameClasificacionesOkClasificacion (string? p_gaclasif_cod, string? p_gaclasif_des, string? p_imagen)
    {
        this.Gaclasif_cod = p_gaclasif_cod;
        this.Gaclasif_des = p_gaclasif_des;
        this.Imagen = p_imagen;
    }

    /// <summary>
    /// The three values are copied without checks; a null input skips construction and returns
    /// null.
    /// </summary>
    public static CatalogoDameClasificacionesOkClasificacion? AModeloDeRespuesta (ICatalogoDameClasificaciones.Clasificacion? p_valor)
    {
        if (p_valor != null) { return (new CatalogoDameClasificacionesOkClasificacion (p_gaclasif_cod: p_valor.Gaclasif_cod, p_gaclasif_des: p_valor.Gaclasif_des, p_imagen: p_valor.Imagen)); }
        return (default);
    }

    /// <summary>
    /// Alias of AModeloDeRespuesta with an identical result.
    /// </summary>
    public static CatalogoDameClasificacionesOkClasificacion? DeModeloDeCasoDeUso (ICatalogoDameClasificaciones.Clasificacion? p_valor)
    {
        return (AModeloDeRespuesta (p_valor));
    }
}
