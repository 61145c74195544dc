using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros {
  /// <summary>
  /// Converts the API field enum before calling the use case, so an invalid field throws
  /// ParametrosIncorrectosException before any query runs. Company codes, filters and a possibly
  /// null page are forwarded unchanged.
  /// </summary>
  public static class ValoresFiltroPedidoDameListaExtensiones {

    /// <summary>
    /// ValoresFiltroPedidoDameLista
    /// </summary>
    /// <param name="p_empgrupo_cod">Empgrupo_cod</param>
    /// <param name="p_emp_cod">Emp_cod</param>
    /// <param name="p_campo">Campo</param>
    /// <param name="p_filtros">Filtros</param>
    /// <param name="p_pagina">Pagina</param>
    public static IValoresFiltroPedidoDameLista.Valor[] Ejecuta( this IValoresFiltroPedidoDameLista p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, ValoresFiltroPedidoDameListaCampo p_campo, Condicion p_filtros, int? p_pagina ) => p_casoDeUso.Ejecuta( p_empgrupo_cod, p_emp_cod, ValoresFiltroPedidoDameListaCampoExtensiones.AModeloDeCasoDeUso( p_campo ), p_filtros, p_pagina );

  }
}
