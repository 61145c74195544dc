/*
 * Adds an Ejecuta overload to IValoresFiltroConsumoClienteDameLista that takes the controller's
 * field enum, converts it, and forwards group code, company code, filter condition and optional
 * page unchanged to the use case's own Ejecuta.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Filtros;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    public static class ValoresFiltroConsumoClienteDameListaExtensiones
    {
        public static IValoresFiltroConsumoClienteDameLista.ValorDeFiltro[] Ejecuta(this IValoresFiltroConsumoClienteDameLista p_casoDeUso
            , string p_empgrupo_cod
            , string p_emp_cod
            , ValoresFiltroConsumoClienteDameListaCampo p_campo
            , Condicion p_filtros
            , int? p_pagina
        )
        {
            // The field is converted first, so an unmapped value throws before the use case runs.
            return p_casoDeUso.Ejecuta(
                p_empgrupo_cod: p_empgrupo_cod
                , p_emp_cod: p_emp_cod
                , p_campo: ValoresFiltroConsumoClienteDameListaCampoExtensiones.AModeloDeCasoDeUso(p_campo)
                , p_filtros: p_filtros
                , p_pagina: p_pagina
            );
        }
    }
}
