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
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroAlbaranCompraDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

/// <summary>
/// Implementación de <see cref="IValoresFiltroAlbaranCompraDameLista"/>.
/// </summary>
[CasoDeUso(typeof(IValoresFiltroAlbaranCompraDameLista), ServiceLifetime.Scoped)]
public class ValoresFiltroAlbaranCompraDameLista : IValoresFiltroAlbaranCompraDameLista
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
  /// Repositorio de valores de filtros de albaranes de compra.
  /// </summary>
  private readonly IRepositorioDeFiltrosAlbaranCompra repositorio;
  /// <summary>
  /// Repositorio de valores de albaranes de compra.
  /// </summary>
  private readonly IRepositorioDeAlbaranesCompra repositorioDeAlbaran;

  /// <summary>
  /// Unidad de trabajo.
  /// </summary>
  private readonly IUnidadDeTrabajo unidadDeTrabajo;
  /// <summary>
  /// Usuario de la petición.
  /// </summary>
  private readonly UsuarioDePeticion usuario;

  /// <summary>
  /// Inicializa una nueva instancia de la clase <see cref="ValoresFiltroAlbaranCompraDameLista"/>.
  /// </summary>
  /// <param name="p_unidadDeTrabajo">Unidad de trabajo.</param>
  /// <param name="repositorio">Repositorio de valores de filtros de albaranes de compra.</param>
  /// <param name="usuario">Usuario de la petición.</param>
  /// <param name="repositorioDeAlbaran">Repositorio de valores de albaranes de compra.</param>
  public ValoresFiltroAlbaranCompraDameLista(IUnidadDeTrabajo p_unidadDeTrabajo,
                                             IRepositorioDeFiltrosAlbaranCompra repositorio,
                                             UsuarioDePeticion usuario,
                                             IRepositorioDeAlbaranesCompra repositorioDeAlbaran)
  {
    this.unidadDeTrabajo = p_unidadDeTrabajo;
    this.repositorio = repositorio;
    this.usuario = usuario;
    this.repositorioDeAlbaran = repositorioDeAlbaran;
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
  public Valor[] Ejecuta(string p_empgrupo_cod,
                         string p_emp_cod,
                         Campo p_campo,
                         Dalrazo.Filtros.Condicion p_filtros,
                         int? p_pagina)
  {
    // All repository reads for the chosen field run inside the unit of work, and the array it
    // returns is passed straight back to the caller. An exception thrown in the switch leaves the
    // lambda without a value.
    return this.unidadDeTrabajo.Ejecuta(() =>
    {
      Valor[] valores;

      // Each field picks its own source, sort order and page size. Any field not listed, including
      // ones added to the enum later, falls to the default branch and is rejected.
      switch (p_campo)
      {
        case Campo.Codigo:
        case Campo.Proveedor:
        case Campo.Importe:
          // The three generic fields share one repository call that is keyed by the field's enum
          // value. Only this branch keeps Padre, so these values can be grouped under a parent,
          // while every other branch passes null.
          valores = this.repositorio.DameValores(p_empgrupo_cod,
                                                 p_emp_cod,
                                                 p_campo.ValorEnum(),
                                                 p_filtros,
                                                 p_pagina,
                                                 Elementos)
                                    .Select(p => new Valor(p.Cod, p.Descrip, p.Padre))
                                    .ToArray();
          break;

        case Campo.Estado:
          // States are sorted by description and capped at the small page size of 5, unlike types
          // and delivery notes, which return up to 40 per page.
          valores = this.repositorio.DameEstados(p_empgrupo_cod,
                                                 p_emp_cod,
                                                 p_filtros,
                                                 Ordenacion.Crea("descrip:asc"),
                                                 p_pagina,
                                                 Elementos)
                                    .Select(p => new Valor(p.Cod, p.Descrip, null))
                                    .ToArray();
          break;

        case Campo.Tipo:
          // Types use the quick-search size of 40, so one page can hold eight times as many
          // entries as the generic fields.
          valores = this.repositorio.DameTipos(p_empgrupo_cod,
                                                 p_emp_cod,
                                                 p_filtros,
                                                 Ordenacion.Crea("descrip:asc"),
                                                 p_pagina,
                                                 ElementosBusquedaRapida)
                                  .Select(p => new Valor(p.Cod, p.Descrip, null))
                                  .ToArray();
          break;

        case Campo.Albaran:
          // Sorting by type and then by number keeps notes of the same type together. The code
          // sent back is only the number, and the label is "type/number", so two notes of
          // different types with the same number give the same code.
          valores = this.repositorioDeAlbaran.DameListaAlbaranes(p_empgrupo_cod,
                                                                 p_emp_cod,
                                                                 p_filtros,
                                                                 Ordenacion.Crea("ggalbtip_cod:asc,n_albaran:asc"),
                                                                 p_pagina,
                                                                 ElementosBusquedaRapida)
                                                .Select(p => new Valor(p.N_albaran.ToString(), $"{p.Ggalbtip_cod}/{p.N_albaran}", null))
                                                .ToArray();
          break;

        default:
          // An unsupported field is reported as a bad parameter rather than returning an empty
          // list.
          throw new ParametrosIncorrectosException();
      }
      return valores;
    });
  }
}
