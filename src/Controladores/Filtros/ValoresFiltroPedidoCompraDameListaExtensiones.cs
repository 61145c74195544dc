/*
 * Lets callers run IValoresFiltroPedidoCompraDameLista with the controller's field enum. Ejecuta
 * converts p_campo through ValoresFiltroPedidoCompraDameListaCampoExtensiones, then passes it to
 * the use case together with the group code, company code, filters and page, and returns the use
 * case's Valor array as is.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros {
  /// <summary>
  /// An unmapped p_campo throws ParametrosIncorrectosException while the arguments are evaluated,
  /// so the use case is never called with it.
  /// </summary>
  public static class ValoresFiltroPedidoCompraDameListaExtensiones {

    /// <summary>
    /// ValoresFiltroPedidoCompraDameLista
    /// </summary>
    /// <param name="p_empgrupo_cod">Empgrupo_cod</param>
    /// <param name="p_emp_cod">Emp_cod</param>
    /// <param name="p_campo">Campo</param>
    /// <param name="p_filtros">Filtros</param>
    /// <param name="p_pagina">Pagina</param>
    public static IValoresFiltroPedidoCompraDameLista.Valor[] Ejecuta( this IValoresFiltroPedidoCompraDameLista p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, ValoresFiltroPedidoCompraDameListaCampo p_campo, Condicion p_filtros, int? p_pagina ) => p_casoDeUso.Ejecuta( p_empgrupo_cod, p_emp_cod, ValoresFiltroPedidoCompraDameListaCampoExtensiones.AModeloDeCasoDeUso( p_campo ), p_filtros, p_pagina );

  }
}
