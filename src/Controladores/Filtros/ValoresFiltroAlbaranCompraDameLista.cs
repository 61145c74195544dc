/*
 * Connects the B2B controller layer to the IValoresFiltroAlbaranCompraDameLista use case by
 * converting the field selector on the way in and each returned value on the way out. Ejecuta is
 * an extension method on the use-case interface. It converts the controller's field enum with the
 * non-nullable AModeloDeCasoDeUso overload, then forwards p_empgrupo_cod, p_emp_cod, the Condicion
 * filters and the optional page unchanged. A field value outside the six mapped members raises
 * ParametrosIncorrectosException before the use case is called. The enums are matched member by
 * member by name, so their underlying numbers need not agree. Each returned Valor can then become
 * a ValoresFiltroAlbaranCompraDameListaOkValor through AModeloDeRespuesta or its alias
 * DeModeloDeCasoDeUso. No state is kept between calls.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros;

/// <summary>
/// Extensiones de <see cref="ValoresFiltroAlbaranCompraDameListaCampo"/>.
/// </summary>
public class ValoresFiltroAlbaranCompraDameListaCampoExtensiones
{
    /// <summary>
    /// Pasa al modelo de caso de uso.
    /// </summary>
    public static IValoresFiltroAlbaranCompraDameLista.Campo AModeloDeCasoDeUso(ValoresFiltroAlbaranCompraDameListaCampo p_valor) =>
        p_valor switch
        {
            ValoresFiltroAlbaranCompraDameListaCampo.ClasifPro1 => IValoresFiltroAlbaranCompraDameLista.Campo.ClasifPro1,
            ValoresFiltroAlbaranCompraDameListaCampo.ClasifPro2 => IValoresFiltroAlbaranCompraDameLista.Campo.ClasifPro2,
            ValoresFiltroAlbaranCompraDameListaCampo.ClasifPro3 => IValoresFiltroAlbaranCompraDameLista.Campo.ClasifPro3,
            ValoresFiltroAlbaranCompraDameListaCampo.Ggestado_cod => IValoresFiltroAlbaranCompraDameLista.Campo.Ggestado_cod,
            ValoresFiltroAlbaranCompraDameListaCampo.Ggalbtip_cod => IValoresFiltroAlbaranCompraDameLista.Campo.Ggalbtip_cod,
            ValoresFiltroAlbaranCompraDameListaCampo.N_albaran => IValoresFiltroAlbaranCompraDameLista.Campo.N_albaran,
            _ => throw new ParametrosIncorrectosException(),
        };

    /// <summary>
    /// Pasa al modelo de caso de uso.
    /// </summary>
    public static IValoresFiltroAlbaranCompraDameLista.Campo? AModeloDeCasoDeUso(ValoresFiltroAlbaranCompraDameListaCampo? p_valor) =>
        p_valor is null
            ? null
            :
            p_valor switch
            {
                ValoresFiltroAlbaranCompraDameListaCampo.ClasifPro1 => IValoresFiltroAlbaranCompraDameLista.Campo.ClasifPro1,
                ValoresFiltroAlbaranCompraDameListaCampo.ClasifPro2 => IValoresFiltroAlbaranCompraDameLista.Campo.ClasifPro2,
                ValoresFiltroAlbaranCompraDameListaCampo.ClasifPro3 => IValoresFiltroAlbaranCompraDameLista.Campo.ClasifPro3,
                ValoresFiltroAlbaranCompraDameListaCampo.Ggestado_cod => IValoresFiltroAlbaranCompraDameLista.Campo.Ggestado_cod,
                ValoresFiltroAlbaranCompraDameListaCampo.Ggalbtip_cod => IValoresFiltroAlbaranCompraDameLista.Campo.Ggalbtip_cod,
                ValoresFiltroAlbaranCompraDameListaCampo.N_albaran => IValoresFiltroAlbaranCompraDameLista.Campo.N_albaran,
                _ => throw new ParametrosIncorrectosException(),
            };
}

/// <summary>
/// Extensiones de <see cref="IValoresFiltroAlbaranCompraDameLista"/>.
/// </summary>
public static class ValoresFiltroAlbaranCompraDameListaExtensiones
{
    /// <summary>
    /// Ejecuta.
    /// </summary>
    public static IValoresFiltroAlbaranCompraDameLista.Valor[] Ejecuta(this IValoresFiltroAlbaranCompraDameLista p_casoDeUso,
        string p_empgrupo_cod, string p_emp_cod, ValoresFiltroAlbaranCompraDameListaCampo p_campo, Condicion p_filtros, int? p_pagina) =>
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, ValoresFiltroAlbaranCompraDameListaCampoExtensiones.AModeloDeCasoDeUso(p_campo), p_filtros, p_pagina);
}

/// <summary>
/// Valor de la respuesta con los valores del filtro.
/// </summary>
[DataContract(Name = "ValoresFiltroAlbaranCompraDameListaOkValor")]
public class ValoresFiltroAlbaranCompraDameListaOkValor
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
    public ValoresFiltroAlbaranCompraDameListaOkValor(string p_cod, string p_descrip, string? p_padre)
    {
        // The arguments are stored exactly as received, with no null, empty or trimming check.
        // Only Padre is declared nullable. Because the properties are init-only, an object
        // initializer can still replace these values right after the constructor runs.
        Cod = p_cod;
        Descrip = p_descrip;
        Padre = p_padre;
    }

    /// <summary>
    /// Pasa al modelo de respuesta.
    /// </summary>
    public static ValoresFiltroAlbaranCompraDameListaOkValor? AModeloDeRespuesta(IValoresFiltroAlbaranCompraDameLista.Valor? p_valor)
    {
        // A null input returns null instead of throwing, so an optional value can be mapped
        // without a prior check. Otherwise Cod, Descrip and Padre are copied one to one. For
        // example, a Valor with Cod "01", Descrip "Norte" and Padre null becomes a response with
        // those same three values. DeModeloDeCasoDeUso gives the identical result for the same
        // input.
        return
            p_valor is null
            ? null
            : new ValoresFiltroAlbaranCompraDameListaOkValor(
                p_cod: p_valor.Cod,
                p_descrip: p_valor.Descrip,
                p_padre: p_valor.Padre);
    }

    /// <summary>
    /// Pasa desde el modelo de caso de uso.
    /// </summary>
    public static ValoresFiltroAlbaranCompraDameListaOkValor? DeModeloDeCasoDeUso(IValoresFiltroAlbaranCompraDameLista.Valor? p_valor) => AModeloDeRespuesta(p_valor);
}
