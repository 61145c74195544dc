using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Poblaciones;

/// <summary>
/// Represents an object to be returned in the list of towns.
/// </summary>
[DataContract(Name = "PoblacionesDameListaOkPoblacion")]
public class PoblacionesDameListaOkPoblacion
{
    /// <summary>
    /// País de la población. </summary>
    public string Paises_cod { get; init; }
    
    /// <summary>
    /// País de la población. </summary>
    public string Paises_nom { get; init; }
    
    /// <summary>
    /// Provincia de la población. </summary>
    public string Provi_cod { get; init; }
    
    /// <summary>
    /// Provincia de la población. </summary>
    public string Provi_nom { get; init; }
    
    /// <summary>
    /// Población. </summary>
    public string Poblac_cod { get; init; }
    
    /// <summary>
    /// Población. </summary>
    public string Poblac_nom { get; init; }
    
    /// <summary>
    /// Código postal de la población. </summary>
    public string Cod_postal { get; init; }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="p_paises_cod">País de la población (ver {Paises_cod}).</param>
    /// <param name="p_paises_nom">País de la población (ver {Paises_nom}).</param>
    /// <param name="p_provi_cod">Provincia de la población (ver {Provi_cod}).</param>
    /// <param name="p_provi_nom">Provincia de la población (ver {Provi_nom}).</param>
    /// <param name="p_poblac_cod">Población (ver {Poblac_cod}).</param>
    /// <param name="p_poblac_nom">Población (ver {Poblac_nom}).</param>
    /// <param name="p_cod_postal">Código postal de la población (ver {Cod_postal}).</param>
    public PoblacionesDameListaOkPoblacion(string p_paises_cod, string p_paises_nom, string p_provi_cod, string p_provi_nom, string p_poblac_cod, string p_poblac_nom, string p_cod_postal)
    {
        // Values are stored exactly as received, with no trimming or validation. Null strings stay
        // null, so any blank or null field in the reply reflects the use-case value.
        Paises_cod = p_paises_cod;
        Paises_nom = p_paises_nom;
        Provi_cod = p_provi_cod;
        Provi_nom = p_provi_nom;
        Poblac_cod = p_poblac_cod;
        Poblac_nom = p_poblac_nom;
        Cod_postal = p_cod_postal;
    }

    /// <summary>
    /// Convierte el valor proveniente del caso de uso a este modelo de respuesta.
    /// </summary>
    /// <param name="p_valor">Valor a convertir.</param>
    public static PoblacionesDameListaOkPoblacion AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Poblaciones.IPoblacionesDameLista.Poblacion p_valor)
    {
        // A null use-case value yields a null model rather than an object with empty fields, so
        // list mappings must expect null entries. Fields map one to one in constructor order. All
        // seven are strings, so swapping two arguments would still compile.
        return p_valor is null 
            ? null
            : new PoblacionesDameListaOkPoblacion(
                p_valor.Paises_cod, p_valor.Paises_nom, 
                p_valor.Provi_cod, p_valor.Provi_nom,
                p_valor.Poblac_cod, p_valor.Poblac_nom,
                p_valor.Cod_postal);
    }

    /// <summary>
    /// Convierte el valor proveniente del caso de uso a este modelo de respuesta.
    /// </summary>
    /// <param name="p_valor">Valor a convertir.</param>
    public static PoblacionesDameListaOkPoblacion DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Poblaciones.IPoblacionesDameLista.Poblacion p_valor)
    {
        // Alias of AModeloDeRespuesta; both names return the same result for the same input,
        // including null for null.
        return AModeloDeRespuesta(p_valor);
    }
}
