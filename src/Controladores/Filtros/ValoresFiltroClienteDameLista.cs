/*
 * Connects the B2B controller layer to the IValoresFiltroClienteDameLista use case by converting
 * the field selector on the way in and each returned value on the way out. The Ejecuta extension
 * method maps the controller's field enum to the use case's Campo with the non-nullable
 * AModeloDeCasoDeUso overload. It then calls the use case with p_empgrupo_cod, p_emp_cod, the
 * Condicion filters and the optional page exactly as received, and returns its ValorDeFiltro array
 * unchanged. The seven mapped members are paired by name rather than by numeric value. An unmapped
 * value throws ParametrosIncorrectosException before the use case is reached. The nullable
 * overload maps null to null. Results are converted one by one into
 * ValoresFiltroClienteDameListaOkValorDeFiltro through AModeloDeRespuesta or DeModeloDeCasoDeUso,
 * which delegates to it. No state is held between calls.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

/// <summary>
/// Extensiones de <see cref="ValoresFiltroClienteDameListaCampo"/>.
/// </summary>
public class ValoresFiltroClienteDameListaCampoExtensiones
{
    /// <summary>
    /// Pasa al modelo de caso de uso.
    /// </summary>
    public static IValoresFiltroClienteDameLista.Campo AModeloDeCasoDeUso(ValoresFiltroClienteDameListaCampo p_valor) =>
        p_valor switch
        {
            ValoresFiltroClienteDameListaCampo.ClasifCli1 => IValoresFiltroClienteDameLista.Campo.ClasifCli1,
            ValoresFiltroClienteDameListaCampo.ClasifCli2 => IValoresFiltroClienteDameLista.Campo.ClasifCli2,
            ValoresFiltroClienteDameListaCampo.ClasifCli3 => IValoresFiltroClienteDameLista.Campo.ClasifCli3,
            ValoresFiltroClienteDameListaCampo.Ggclipr_cod => IValoresFiltroClienteDameLista.Campo.Ggclipr_cod,
            ValoresFiltroClienteDameListaCampo.Rsocial_cod => IValoresFiltroClienteDameLista.Campo.Rsocial_cod,
            ValoresFiltroClienteDameListaCampo.Poblac_cod => IValoresFiltroClienteDameLista.Campo.Poblac_cod,
            ValoresFiltroClienteDameListaCampo.Provi_cod => IValoresFiltroClienteDameLista.Campo.Provi_cod,
            _ => throw new ParametrosIncorrectosException(),
        };

    /// <summary>
    /// Pasa al modelo de caso de uso.
    /// </summary>
    public static IValoresFiltroClienteDameLista.Campo? AModeloDeCasoDeUso(ValoresFiltroClienteDameListaCampo? p_valor) =>
        p_valor is null
            ? null
            :
            p_valor switch
            {
                ValoresFiltroClienteDameListaCampo.ClasifCli1 => IValoresFiltroClienteDameLista.Campo.ClasifCli1,
                ValoresFiltroClienteDameListaCampo.ClasifCli2 => IValoresFiltroClienteDameLista.Campo.ClasifCli2,
                ValoresFiltroClienteDameListaCampo.ClasifCli3 => IValoresFiltroClienteDameLista.Campo.ClasifCli3,
                ValoresFiltroClienteDameListaCampo.Ggclipr_cod => IValoresFiltroClienteDameLista.Campo.Ggclipr_cod,
                ValoresFiltroClienteDameListaCampo.Rsocial_cod => IValoresFiltroClienteDameLista.Campo.Rsocial_cod,
                ValoresFiltroClienteDameListaCampo.Poblac_cod => IValoresFiltroClienteDameLista.Campo.Poblac_cod,
                ValoresFiltroClienteDameListaCampo.Provi_cod => IValoresFiltroClienteDameLista.Campo.Provi_cod,
                _ => throw new ParametrosIncorrectosException(),
            };
}

/// <summary>
/// Extensiones de <see cref="IValoresFiltroClienteDameLista"/>.
/// </summary>
public static class ValoresFiltroClienteDameListaExtensiones
{
    /// <summary>
    /// Ejecuta.
    /// </summary>
    public static IValoresFiltroClienteDameLista.ValorDeFiltro[] Ejecuta(this IValoresFiltroClienteDameLista p_casoDeUso,
        string p_empgrupo_cod, string p_emp_cod, ValoresFiltroClienteDameListaCampo p_campo, Condicion p_filtros, int? p_pagina) =>
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, ValoresFiltroClienteDameListaCampoExtensiones.AModeloDeCasoDeUso(p_campo), p_filtros, p_pagina);
}

/// <summary>
/// Valor de la respuesta con los valores del filtro.
/// </summary>
[DataContract(Name = "ValoresFiltroClienteDameListaOkValorDeFiltro")]
public class ValoresFiltroClienteDameListaOkValorDeFiltro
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
    public ValoresFiltroClienteDameListaOkValorDeFiltro(string p_cod, string p_descrip, string? p_padre)
    {
        // The constructor copies its arguments without any check, so whatever Cod and Descrip the
        // caller supplies, including empty strings, end up in the response. Padre is the only
        // nullable one. The init-only properties can still be overwritten by an object initializer
        // following construction.
        Cod = p_cod;
        Descrip = p_descrip;
        Padre = p_padre;
    }

    /// <summary>
    /// Pasa al modelo de respuesta.
    /// </summary>
    public static ValoresFiltroClienteDameListaOkValorDeFiltro? AModeloDeRespuesta(IValoresFiltroClienteDameLista.ValorDeFiltro? p_valor)
    {
        // Null input returns null instead of failing, so optional use-case values convert without
        // a separate check. A non-null value is copied one to one. For example, Cod "28", Descrip
        // "Madrid" and Padre null give a response with Cod "28", Descrip "Madrid" and no Padre.
        // DeModeloDeCasoDeUso yields the same output for the same input.
        return
            p_valor is null
            ? null
            : new ValoresFiltroClienteDameListaOkValorDeFiltro(
                p_cod: p_valor.Cod,
                p_descrip: p_valor.Descrip,
                p_padre: p_valor.Padre);
    }

    /// <summary>
    /// Pasa desde el modelo de caso de uso.
    /// </summary>
    public static ValoresFiltroClienteDameListaOkValorDeFiltro? DeModeloDeCasoDeUso(IValoresFiltroClienteDameLista.ValorDeFiltro? p_valor) => AModeloDeRespuesta(p_valor);
}
