/*
 * Connects the B2B controller layer to the IValoresFiltroAlbaranDameLista use case by converting
 * the field selector on the way in and each returned value on the way out. The Ejecuta extension
 * method translates the controller's field enum into the use case's Campo through the non-nullable
 * AModeloDeCasoDeUso overload. It passes p_empgrupo_cod, p_emp_cod, the Condicion filters and the
 * optional page through untouched and returns the use case's Valor array as it comes. All nine
 * mapped members correspond by name, not by numeric value. Any other value, such as an integer
 * cast to the enum, throws ParametrosIncorrectosException before the use case runs. The nullable
 * overload does the same mapping but turns null into null. Returned values are turned into the
 * serializable ValoresFiltroAlbaranDameListaOkValor with AModeloDeRespuesta or
 * DeModeloDeCasoDeUso, which delegates to it. No state is shared between calls.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

/// <summary>
/// Extensiones de <see cref="ValoresFiltroAlbaranDameListaCampo"/>.
/// </summary>
public class ValoresFiltroAlbaranDameListaCampoExtensiones
{
    /// <summary>
    /// Pasa al modelo de caso de uso.
    /// </summary>
    public static IValoresFiltroAlbaranDameLista.Campo AModeloDeCasoDeUso(ValoresFiltroAlbaranDameListaCampo p_valor) =>
        p_valor switch
        {
            ValoresFiltroAlbaranDameListaCampo.ClasifCli1 => IValoresFiltroAlbaranDameLista.Campo.ClasifCli1,
            ValoresFiltroAlbaranDameListaCampo.ClasifCli2 => IValoresFiltroAlbaranDameLista.Campo.ClasifCli2,
            ValoresFiltroAlbaranDameListaCampo.ClasifCli3 => IValoresFiltroAlbaranDameLista.Campo.ClasifCli3,
            ValoresFiltroAlbaranDameListaCampo.Ggclipr_cod => IValoresFiltroAlbaranDameLista.Campo.Ggclipr_cod,
            ValoresFiltroAlbaranDameListaCampo.Rsocial_cod => IValoresFiltroAlbaranDameLista.Campo.Rsocial_cod,
            ValoresFiltroAlbaranDameListaCampo.Ggestado_cod => IValoresFiltroAlbaranDameLista.Campo.Ggestado_cod,
            ValoresFiltroAlbaranDameListaCampo.Ggalbtip_cod => IValoresFiltroAlbaranDameLista.Campo.Ggalbtip_cod,
            ValoresFiltroAlbaranDameListaCampo.N_albaran => IValoresFiltroAlbaranDameLista.Campo.N_albaran,
            ValoresFiltroAlbaranDameListaCampo.Gvagente_cod => IValoresFiltroAlbaranDameLista.Campo.Gvagente_cod,
            _ => throw new ParametrosIncorrectosException(),
        };

    /// <summary>
    /// Pasa al modelo de caso de uso.
    /// </summary>
    public static IValoresFiltroAlbaranDameLista.Campo? AModeloDeCasoDeUso(ValoresFiltroAlbaranDameListaCampo? p_valor) =>
        p_valor is null
            ? null
            :
            p_valor switch
            {
                ValoresFiltroAlbaranDameListaCampo.ClasifCli1 => IValoresFiltroAlbaranDameLista.Campo.ClasifCli1,
                ValoresFiltroAlbaranDameListaCampo.ClasifCli2 => IValoresFiltroAlbaranDameLista.Campo.ClasifCli2,
                ValoresFiltroAlbaranDameListaCampo.ClasifCli3 => IValoresFiltroAlbaranDameLista.Campo.ClasifCli3,
                ValoresFiltroAlbaranDameListaCampo.Ggclipr_cod => IValoresFiltroAlbaranDameLista.Campo.Ggclipr_cod,
                ValoresFiltroAlbaranDameListaCampo.Rsocial_cod => IValoresFiltroAlbaranDameLista.Campo.Rsocial_cod,
                ValoresFiltroAlbaranDameListaCampo.Ggestado_cod => IValoresFiltroAlbaranDameLista.Campo.Ggestado_cod,
                ValoresFiltroAlbaranDameListaCampo.Ggalbtip_cod => IValoresFiltroAlbaranDameLista.Campo.Ggalbtip_cod,
                ValoresFiltroAlbaranDameListaCampo.N_albaran => IValoresFiltroAlbaranDameLista.Campo.N_albaran,
                ValoresFiltroAlbaranDameListaCampo.Gvagente_cod => IValoresFiltroAlbaranDameLista.Campo.Gvagente_cod,
                _ => throw new ParametrosIncorrectosException(),
            };
}

/// <summary>
/// Extensiones de <see cref="IValoresFiltroAlbaranDameLista"/>.
/// </summary>
public static class ValoresFiltroAlbaranDameListaExtensiones
{
    /// <summary>
    /// Ejecuta.
    /// </summary>
    public static IValoresFiltroAlbaranDameLista.Valor[] Ejecuta(this IValoresFiltroAlbaranDameLista p_casoDeUso,
        string p_empgrupo_cod, string p_emp_cod, ValoresFiltroAlbaranDameListaCampo p_campo, Condicion p_filtros, int? p_pagina) =>
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, ValoresFiltroAlbaranDameListaCampoExtensiones.AModeloDeCasoDeUso(p_campo), p_filtros, p_pagina);
}

/// <summary>
/// Valor de la respuesta con los valores del filtro.
/// </summary>
[DataContract(Name = "ValoresFiltroAlbaranDameListaOkValor")]
public class ValoresFiltroAlbaranDameListaOkValor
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
    public ValoresFiltroAlbaranDameListaOkValor(string p_cod, string p_descrip, string? p_padre)
    {
        // Values are kept as passed, with no validation, so an empty or null Cod or Descrip
        // reaches the response unchanged. Padre is the one property typed as nullable. The init
        // accessors still allow an object initializer to overwrite any of the three after
        // construction.
        Cod = p_cod;
        Descrip = p_descrip;
        Padre = p_padre;
    }

    /// <summary>
    /// Pasa al modelo de respuesta.
    /// </summary>
    public static ValoresFiltroAlbaranDameListaOkValor? AModeloDeRespuesta(IValoresFiltroAlbaranDameLista.Valor? p_valor)
    {
        // Null maps to null rather than raising an exception, which lets callers convert an
        // optional use-case value directly. A non-null Valor is copied field for field into a new
        // instance. For example, Cod "A", Descrip "Tipo A" and Padre "P" produce a response with
        // Cod "A", Descrip "Tipo A" and Padre "P". DeModeloDeCasoDeUso returns exactly this
        // result.
        return
            p_valor is null
            ? null
            : new ValoresFiltroAlbaranDameListaOkValor(
                p_cod: p_valor.Cod,
                p_descrip: p_valor.Descrip,
                p_padre: p_valor.Padre);
    }

    /// <summary>
    /// Pasa desde el modelo de caso de uso.
    /// </summary>
    public static ValoresFiltroAlbaranDameListaOkValor? DeModeloDeCasoDeUso(IValoresFiltroAlbaranDameLista.Valor? p_valor) => AModeloDeRespuesta(p_valor);
}
