/*
 * Connects the catalogue's filter-value listing to the IValoresFiltroCatalogoDameLista use case.
 * Ejecuta converts the requested field into the use case's campoParametro. It forwards the
 * classification list code, both condition sets, ordering and paging as received. Each
 * ValorDeFiltro returned is copied into a serializable response through AModeloDeRespuesta, with
 * null giving null.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

/// <summary>
/// Non-static class of static mappers, called through the class name rather than as extensions.
/// </summary>
public class ValoresFiltroCatalogoDameListacampoParametroExtensiones
{
    public static Abstracciones.B2B.CasosDeUso.Catalogo.IValoresFiltroCatalogoDameLista.campoParametro? AModeloDeCasoDeUso (ValoresFiltroCatalogoDameListacampoParametro? p_valor)
    {
        // The default of a nullable enum is null, so an absent field stays absent; a present one
        // is mapped strictly below.
        return (p_valor.HasValue ? AModeloDeCasoDeUso (p_valor.Value) : default);
    }
    
    public static Abstracciones.B2B.CasosDeUso.Catalogo.IValoresFiltroCatalogoDameLista.campoParametro AModeloDeCasoDeUso (ValoresFiltroCatalogoDameListacampoParametro p_valor)
    {
        // Only ClasifCat1 is accepted, and it becomes gaclasif_cod. Any other member of the API
        // enum throws ParametrosIncorrectosException, so each new selectable field needs its own
        // case here.
        switch (p_valor)
        {
            case ValoresFiltroCatalogoDameListacampoParametro.ClasifCat1: return (Abstracciones.B2B.CasosDeUso.Catalogo.IValoresFiltroCatalogoDameLista.campoParametro.gaclasif_cod);
            default                                                       : throw (new ParametrosIncorrectosException ());
        }
    }
}

public static class ValoresFiltroCatalogoDameListaExtensiones
{
    /// <summary>
    /// p_filtros and p_filtrosClasifProd have the same type and are forwarded in this order.
    /// Swapping them would compile but apply each condition to the other set.
    /// </summary>
    public static Abstracciones.B2B.CasosDeUso.Catalogo.IValoresFiltroCatalogoDameLista.ValorDeFiltro[] Ejecuta
               (
                   this Abstracciones.B2B.CasosDeUso.Catalogo.IValoresFiltroCatalogoDameLista p_casoDeUso,
                   string                                                                      p_empgrupo_cod,
                   string                                                                      p_emp_cod,
                   string                                                                      p_lista_gaclasif_cod,
                   ValoresFiltroCatalogoDameListacampoParametro                                p_campo,
                   Condicion?                                                                  p_filtros,
                   Ordenacion?                                                                 p_orden,
                   int?                                                                        p_pagina,
                   int?                                                                        p_elementos,
                   Condicion?                                                                  p_filtrosClasifProd
               )
    {
        // The field is converted while the arguments are evaluated, so an unsupported field throws
        // before the use case runs.
        return (p_casoDeUso.Ejecuta (p_empgrupo_cod, p_emp_cod, p_lista_gaclasif_cod, ValoresFiltroCatalogoDameListacampoParametroExtensiones.AModeloDeCasoDeUso (p_campo), p_filtros, p_orden, p_pagina, p_elementos, p_filtrosClasifProd));
    }
}

[DataContract (Name = "ValoresFiltroCatalogoDameListaOkValorDeFiltro")]
public class ValoresFiltroCatalogoDameListaOkValorDeFiltro
{
    public string? Cod { get; init; }
    
    public string? Descrip { get; init; }
    
    public string? Imagen { get; init; }

    /// <summary>
    /// Non-nullable, unlike the other members, so the response always carries a count.
    /// </summary>
    public decimal NumeroArticulos { get; init; }
    
    public ValoresFiltroCatalogoDameListaOkValorDeFiltro (string? p_cod, string? p_descrip, string? p_imagen, decimal p_numeroArticulos)
    {
        this.Cod = p_cod;
        this.Descrip = p_descrip;
        this.Imagen = p_imagen;
        this.NumeroArticulos = p_numeroArticulos;
    }

    /// <summary>
    /// Returns null for a null input; otherwise the four values are copied unchanged.
    /// </summary>
    public static ValoresFiltroCatalogoDameListaOkValorDeFiltro? AModeloDeRespuesta (
        Abstracciones.B2B.CasosDeUso.Catalogo.IValoresFiltroCatalogoDameLista.ValorDeFiltro? p_valor)
    {
        if (p_valor != null) { return (new ValoresFiltroCatalogoDameListaOkValorDeFiltro (p_cod: p_valor.Cod, p_descrip: p_valor.Descrip, p_imagen: p_valor.Imagen, p_numeroArticulos: p_valor.NumeroArticulos)); }
        return (default);
    }

    /// <summary>
    /// Alias of AModeloDeRespuesta with an identical result.
    /// </summary>
    public static ValoresFiltroCatalogoDameListaOkValorDeFiltro? DeModeloDeCasoDeUso (Abstracciones.B2B.CasosDeUso.Catalogo.IValoresFiltroCatalogoDameLista.ValorDeFiltro? p_valor)
    {
        return (AModeloDeRespuesta (p_valor));
    }
}
