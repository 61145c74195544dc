/*
 * Lets the filter-value use case be called with the controller's campo enum. Ejecuta converts
 * campo through ValoresFiltroCatalogoDameListacampoParametroExtensiones and forwards the other
 * arguments, in order, to the use case's own Ejecuta.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

public static class ValoresFiltroCatalogoDameListaExtensiones
{
    public static IValoresFiltroCatalogoDameLista.ValorDeFiltro[] Ejecuta(
        this IValoresFiltroCatalogoDameLista p_casoDeUso,
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_lista_gaclasif_cod,
        ValoresFiltroCatalogoDameListacampoParametro p_campo,
        Dalrazo.Filtros.Condicion p_filtros,
        Dalrazo.Filtros.Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        Dalrazo.Filtros.Condicion p_filtrosClasifProd)
    {
        // The converted field takes the fourth position, after the list code, and
        // filtrosClasifProd stays last, matching the controller's call.
        return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_lista_gaclasif_cod, ValoresFiltroCatalogoDameListacampoParametroExtensiones.AModeloDeCasoDeUso(p_campo), p_filtros, p_orden, p_pagina, p_elementos, p_filtrosClasifProd);
    }
}
