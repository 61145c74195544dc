/*
 * Connects the B2B controller layer to the IValoresFiltroArticuloDameLista use case by converting
 * the field selector on the way in and each returned value on the way out. The Ejecuta extension
 * method converts the controller's field enum with the non-nullable AModeloDeCasoDeUso overload.
 * It forwards the remaining arguments as given and returns the use case's ValorDeFiltro array
 * unchanged. The six supported members are mapped by name. Any other value throws
 * ParametrosIncorrectosException, so the use case is never invoked with an unmapped field. The
 * nullable overload additionally returns null for null. Each ValorDeFiltro can be converted to
 * ValoresFiltroArticuloDameListaOkValorDeFiltro through AModeloDeRespuesta or its alias
 * DeModeloDeCasoDeUso. Nothing is cached or shared between calls.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

/// <summary>
/// Extensiones de <see cref="ValoresFiltroArticuloDameListaCampo"/>.
/// </summary>
public class ValoresFiltroArticuloDameListaCampoExtensiones
{
    /// <summary>
    /// Pasa al modelo de caso de uso.
    /// </summary>
    public static IValoresFiltroArticuloDameLista.Campo AModeloDeCasoDeUso(ValoresFiltroArticuloDameListaCampo p_valor) =>
        p_valor switch
        {
            ValoresFiltroArticuloDameListaCampo.ClasifProd1 => IValoresFiltroArticuloDameLista.Campo.ClasifProd1,
            ValoresFiltroArticuloDameListaCampo.ClasifProd2 => IValoresFiltroArticuloDameLista.Campo.ClasifProd2,
            ValoresFiltroArticuloDameListaCampo.ClasifProd3 => IValoresFiltroArticuloDameLista.Campo.ClasifProd3,
            ValoresFiltroArticuloDameListaCampo.ClasifProd4 => IValoresFiltroArticuloDameLista.Campo.ClasifProd4,
            ValoresFiltroArticuloDameListaCampo.ClasifProd5 => IValoresFiltroArticuloDameLista.Campo.ClasifProd5,
            ValoresFiltroArticuloDameListaCampo.Gaart_cod => IValoresFiltroArticuloDameLista.Campo.Gaart_cod,
            _ => throw new ParametrosIncorrectosException(),
        };

    /// <summary>
    /// Pasa al modelo de caso de uso.
    /// </summary>
    public static IValoresFiltroArticuloDameLista.Campo? AModeloDeCasoDeUso(ValoresFiltroArticuloDameListaCampo? p_valor) =>
        p_valor is null
            ? null
            :
            p_valor switch
            {
                ValoresFiltroArticuloDameListaCampo.ClasifProd1 => IValoresFiltroArticuloDameLista.Campo.ClasifProd1,
                ValoresFiltroArticuloDameListaCampo.ClasifProd2 => IValoresFiltroArticuloDameLista.Campo.ClasifProd2,
                ValoresFiltroArticuloDameListaCampo.ClasifProd3 => IValoresFiltroArticuloDameLista.Campo.ClasifProd3,
                ValoresFiltroArticuloDameListaCampo.ClasifProd4 => IValoresFiltroArticuloDameLista.Campo.ClasifProd4,
                ValoresFiltroArticuloDameListaCampo.ClasifProd5 => IValoresFiltroArticuloDameLista.Campo.ClasifProd5,
                ValoresFiltroArticuloDameListaCampo.Gaart_cod => IValoresFiltroArticuloDameLista.Campo.Gaart_cod,
                _ => throw new ParametrosIncorrectosException(),
            };
}

/// <summary>
/// Extensiones de <see cref="IValoresFiltroArticuloDameLista"/>.
/// </summary>
public static class ValoresFiltroArticuloDameListaExtensiones
{
    /// <summary>
    /// Ejecuta.
    /// </summary>
    public static IValoresFiltroArticuloDameLista.ValorDeFiltro[] Ejecuta(this IValoresFiltroArticuloDameLista p_casoDeUso,
        string p_empgrupo_cod, string p_emp_cod, ValoresFiltroArticuloDameListaCampo p_campo, Condicion p_filtros, int? p_pagina) =>
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, ValoresFiltroArticuloDameListaCampoExtensiones.AModeloDeCasoDeUso(p_campo), p_filtros, p_pagina);
}

/// <summary>
/// Valor de la respuesta con los valores del filtro.
/// </summary>
[DataContract(Name = "ValoresFiltroArticuloDameListaOkValorDeFiltro")]
public class ValoresFiltroArticuloDameListaOkValorDeFiltro
{
    /// <summary>
    /// El código.
    /// </summary>
    public string Cod { get; init; }

    /// <summary>
    /// La descripción.
    /// </summary>
    public string Descrip { get; init; }

    /// <summary>
    /// El código del padre.
    /// </summary>
    public string? Padre { get; init; }

    /// <summary>
    /// Constructor.
    /// </summary>
    public ValoresFiltroArticuloDameListaOkValorDeFiltro(string p_cod, string p_descrip, string? p_padre)
    {
        // Each argument is assigned unchanged, with no null or emptiness check, and Padre alone
        // may legitimately be null. Because the properties use init, an object initializer placed
        // after this constructor can still replace the values.
        Cod = p_cod;
        Descrip = p_descrip;
        Padre = p_padre;
    }

    /// <summary>
    /// Pasa al modelo de respuesta.
    /// </summary>
    public static ValoresFiltroArticuloDameListaOkValorDeFiltro? AModeloDeRespuesta(IValoresFiltroArticuloDameLista.ValorDeFiltro? p_valor)
    {
        // A null ValorDeFiltro produces null so the mapping can be applied to optional values
        // without guarding. Otherwise the three fields are copied verbatim. For example, Cod "10",
        // Descrip "Familia" and Padre "1" become a response carrying the same "10", "Familia" and
        // "1". DeModeloDeCasoDeUso simply returns this method's result.
        return
            p_valor is null
            ? null
            : new ValoresFiltroArticuloDameListaOkValorDeFiltro(
                p_cod: p_valor.Cod,
                p_descrip: p_valor.Descrip,
                p_padre: p_valor.Padre);
    }

    /// <summary>
    /// Pasa desde el modelo de caso de uso.
    /// </summary>
    public static ValoresFiltroArticuloDameListaOkValorDeFiltro? DeModeloDeCasoDeUso(IValoresFiltroArticuloDameLista.ValorDeFiltro? p_valor) => AModeloDeRespuesta(p_valor);
}
