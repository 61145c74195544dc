using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Utilidades;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroArticuloDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

/// <summary>
/// Implementación de <see cref="IValoresFiltroArticuloDameLista"/>.
/// </summary>
[CasoDeUso(typeof(IValoresFiltroArticuloDameLista), ServiceLifetime.Scoped)]
public class ValoresFiltroArticuloDameLista : IValoresFiltroArticuloDameLista
{
  /// <summary>
  /// Número de elementos a devolver.
  /// </summary>
  private const int Elementos = 5;

  /// <summary>
  /// Número de elementos a devolver en búsqueda rápida.
  /// </summary>
  private const int ElementosBusquedaRapida = 40;

  /// <summary>
  /// Repositorio de valores de filtros de artículos.
  /// </summary>
  private readonly IRepositorioDeFiltrosArticulo repositorioDeFiltros;
  /// <summary>
  /// Repositorio de artículos.
  /// </summary>
  private readonly IRepositorioDeArticulos repositorioDeArticulos;
  /// <summary>
  /// Repositorio de secciones de ajuste.
  /// </summary>
  private readonly IRepositorioDeSeccionesAjustes repositorioDeSeccionesDeAjustes;

  /// <summary>
  /// Unidad de trabajo.
  /// </summary>
  private readonly IUnidadDeTrabajo unidadDeTrabajo;
  /// <summary>
  /// Usuario de la petición.
  /// </summary>
  private readonly UsuarioDePeticion usuario;

  /// <summary>
  /// Inicializa una nueva instancia de la clase <see cref="ValoresFiltroArticuloDameLista"/>.
  /// </summary>
  /// <param name="p_unidadDeTrabajo">Unidad de trabajo.</param>
  /// <param name="repositorioDeFiltros">Repositorio de valores de filtros de artículos.</param>
  /// <param name="repositorioDeSeccionesDeAjustes">Repositorio de secciones de ajuste.</param>
  /// <param name="repositorioDeArticulos">Repositorio de artículos.</param>
  /// <param name="usuario">Usuario de la petición.</param>
  public ValoresFiltroArticuloDameLista(IUnidadDeTrabajo p_unidadDeTrabajo,
                                        IRepositorioDeFiltrosArticulo repositorioDeFiltros,
                                        IRepositorioDeSeccionesAjustes repositorioDeSeccionesDeAjustes,
                                        IRepositorioDeArticulos repositorioDeArticulos,
                                        UsuarioDePeticion usuario)
  {
    this.unidadDeTrabajo = p_unidadDeTrabajo;
    this.repositorioDeFiltros = repositorioDeFiltros;
    this.repositorioDeSeccionesDeAjustes = repositorioDeSeccionesDeAjustes;
    this.repositorioDeArticulos = repositorioDeArticulos;
    this.usuario = usuario;
  }

  /// <summary>
  /// Ejecuta el caso de uso.
  /// </summary>
  /// <param name="p_empgrupo_cod">Grupo de empresa.</param>
  /// <param name="p_emp_cod">Empresa.</param>
  /// <param name="p_campo">Campo del que se quieren saber los valores.</param>
  /// <param name="p_filtros">Condición a aplicar sobre los valores disponibles.</param>
  /// <param name="p_pagina">Página a consultar.</param>
  /// <returns>Retorna la lista de valores.</returns>
  public ValorDeFiltro[] Ejecuta(string p_empgrupo_cod,
                                 string p_emp_cod,
                                 Campo p_campo,
                                 Dalrazo.Filtros.Condicion p_filtros,
                                 int? p_pagina)
  {
    // All lookups run inside the unit of work, and its result is returned as is.
    return this.unidadDeTrabajo.Ejecuta(() =>
    {
      ValorDeFiltro[] valores;

      // The text fields share the generic filter repository. The quick search goes to the article
      // index instead.
      switch (p_campo)
      {
        case Campo.Codigo:
        case Campo.Descripcion:
        case Campo.Codbar:
        case Campo.Refprov:
        case Campo.Referencia:
          // The five text fields are told apart only by their enum value, and only this branch
          // passes Padre on to the result.
          valores = this.repositorioDeFiltros.DameValores(p_empgrupo_cod,
                                                          p_emp_cod,
                                                          p_campo.ValorEnum(),
                                                          p_filtros,
                                                          p_pagina,
                                                          Elementos)
                                             .Select(p => new ValorDeFiltro(p.Cod, p.Descrip, p.Padre))
                                             .ToArray();
          break;
        case Campo.Buscador:
          // Quick search reads the article index with null and "L" as fixed arguments. It is
          // sorted by description and capped at 40 per page, and each entry pairs the article code
          // with its description.
          valores = this.repositorioDeArticulos.DameListaArticuloIndexa(
              p_empgrupo_cod,
              p_emp_cod,
              null,
              "L",
              p_filtros,
              Ordenacion.Crea("gaart_des:asc"),
              p_pagina,
              ElementosBusquedaRapida
            ).Select(p => new ValorDeFiltro(p.Gaart_cod, p.Gaart_des, null))
             .ToArray();
          break;
        default:
          // An unsupported field is reported as a bad parameter.
          throw new ParametrosIncorrectosException();
      }
      return valores;
    });
  }
}
