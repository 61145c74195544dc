/*
 * Extension on IValoresFiltroOfertaDameLista that takes the controller's field enum. It converts
 * the field and passes it, with group code, company code, filter and page, straight to the use
 * case's Ejecuta.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Filtros;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    public static class ValoresFiltroOfertaDameListaExtensiones
    {
        public static IValoresFiltroOfertaDameLista.Valor[] Ejecuta(this IValoresFiltroOfertaDameLista p_casoDeUso
            , string p_empgrupo_cod
            , string p_emp_cod
            , ValoresFiltroOfertaDameListaCampo p_campo
            , Condicion p_filtros
            , int? p_pagina
        )
        {
            // The field is converted first, so an unmapped value throws
            // ParametrosIncorrectosException before the use case is reached.
            return p_casoDeUso.Ejecuta(
                p_empgrupo_cod: p_empgrupo_cod
                , p_emp_cod: p_emp_cod
                , p_campo: ValoresFiltroOfertaDameListaCampoExtensiones.AModeloDeCasoDeUso(p_campo)
                , p_filtros: p_filtros
                , p_pagina: p_pagina
            );
        }
    }
}
