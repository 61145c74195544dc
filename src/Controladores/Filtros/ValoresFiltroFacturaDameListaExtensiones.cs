/*
 * Extension on IValoresFiltroFacturaDameLista that accepts the controller's field enum. It
 * converts the field and forwards it, together with group code, company code, filter and page, to
 * the use case's Ejecuta.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Filtros;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    public static class ValoresFiltroFacturaDameListaExtensiones
    {
        public static IValoresFiltroFacturaDameLista.Valor[] Ejecuta(this IValoresFiltroFacturaDameLista p_casoDeUso
            , string p_empgrupo_cod
            , string p_emp_cod
            , ValoresFiltroFacturaDameListaCampo p_campo
            , Condicion p_filtros
            , int? p_pagina
        )
        {
            // Because the field is converted inside the argument list, an unmapped value throws
            // before the use case is called.
            return p_casoDeUso.Ejecuta(
                p_empgrupo_cod: p_empgrupo_cod
                , p_emp_cod: p_emp_cod
                , p_campo: ValoresFiltroFacturaDameListaCampoExtensiones.AModeloDeCasoDeUso(p_campo)
                , p_filtros: p_filtros
                , p_pagina: p_pagina
            );
        }
    }
}
