/*
 * Lets a controller call IValoresFiltroFacturaCompraDameLista.Ejecuta with its own field enum. The
 * field is converted through ValoresFiltroFacturaCompraDameListaCampoExtensiones, and the other
 * arguments are passed through as they are.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Filtros;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    public static class ValoresFiltroFacturaCompraDameListaExtensiones
    {
        public static IValoresFiltroFacturaCompraDameLista.Valor[] Ejecuta(this IValoresFiltroFacturaCompraDameLista p_casoDeUso
            , string p_empgrupo_cod
            , string p_emp_cod
            , ValoresFiltroFacturaCompraDameListaCampo p_campo
            , Condicion p_filtros
            , int? p_pagina
        )
        {
            // Conversion runs before the call, so ParametrosIncorrectosException stops an unmapped
            // field before the use case sees it.
            return p_casoDeUso.Ejecuta(
                p_empgrupo_cod: p_empgrupo_cod
                , p_emp_cod: p_emp_cod
                , p_campo: ValoresFiltroFacturaCompraDameListaCampoExtensiones.AModeloDeCasoDeUso(p_campo)
                , p_filtros: p_filtros
                , p_pagina: p_pagina
            );
        }
    }
}
