/*
 * Returns the values a client can choose from when filtering sales delivery notes by one field.
 * The requested Campo picks the repository, the sort order and the page size (Elementos or
 * ElementosBusquedaRapida). Every query runs inside the unit of work, and each result row is
 * mapped to a Valor of code, description and optional parent. The dropdowns for clients, business
 * names and sales agents first require the request user's Perfil to be "A". An unsupported field
 * raises ParametrosIncorrectosException.
 */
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
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroAlbaranDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

/// <summary>
/// Implementación de <see cref="IValoresFiltroAlbaranDameLista"/>.
/// </summary>
[CasoDeUso(typeof(IValoresFiltroAlbaranDameLista), ServiceLifetime.Scoped)]
public class ValoresFiltroAlbaranDameLista : IValoresFiltroAlbaranDameLista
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
  /// Repositorio de valores de filtros de albaranes de venta.
  /// </summary>
  private readonly IRepositorioDeFiltrosAlbaranVenta repositorio;
  /// <summary>
  /// Repositorio de clientes.
  /// </summary>
  private readonly IRepositorioDeClientes repositorioDeClientes;
  /// <summary>
  /// Repositorio de razones sociales.
  /// </summary>
  private readonly IRepositorioDeRsociales repositorioDeRsociales;
  /// <summary>
  /// Repositorio de albaranes de venta.
  /// </summary>
  private readonly IRepositorioDeAlbaranesVenta repositorioDeAlbaran;
  /// <summary>
  /// Repositorio de agentes.
  /// </summary>
  private readonly IRepositorioDeAgentes repositorioDeAgentes;
  /// <summary>
  /// Repositorio de monedas.
  /// </summary>
  private readonly IRepositorioDeMonedas repositorioDeMonedas;

  /// <summary>
  /// Unidad de trabajo.
  /// </summary>
  private readonly IUnidadDeTrabajo unidadDeTrabajo;
  /// <summary>
  /// Usuario de la petición.
  /// </summary>
  private readonly UsuarioDePeticion usuario;

  /// <summary>
  /// Inicializa una nueva instancia de la clase <see cref="ValoresFiltroAlbaranDameLista"/>.
  /// </summary>
  /// <param name="p_unidadDeTrabajo">Unidad de trabajo.</param>
  /// <param name="repositorio">Repositorio de valores de filtros de albaranes de venta.</param>
  /// <param name="repositorioDeClientes">Repositorio de clientes.</param>
  /// <param name="repositorioDeRsociales">Repositorio de razones sociales.</param>
  /// <param name="repositorioDeAlbaran">Repositorio de albaranes de venta.</param>
  /// <param name="repositorioDeAgentes">Repositorio de agentes.</param>
  /// <param name="repositorioDeMonedas">Repositorio de monedas.</param>
  /// <param name="usuario">Usuario de la petición.</param>
  public ValoresFiltroAlbaranDameLista(IUnidadDeTrabajo p_unidadDeTrabajo,
                                       IRepositorioDeFiltrosAlbaranVenta repositorio,
                                       IRepositorioDeClientes repositorioDeClientes,
                                       IRepositorioDeRsociales repositorioDeRsociales,
                                       IRepositorioDeAlbaranesVenta repositorioDeAlbaran,
                                       IRepositorioDeAgentes repositorioDeAgentes,
                                       IRepositorioDeMonedas repositorioDeMonedas,
                                       UsuarioDePeticion usuario)
  {
    // The dependencies are stored once here and only read later by Ejecuta, so one scoped instance
    // serves every call in its scope.
    this.unidadDeTrabajo = p_unidadDeTrabajo;
    this.repositorio = repositorio;
    this.repositorioDeClientes = repositorioDeClientes;
    this.repositorioDeRsociales = repositorioDeRsociales;
    this.repositorioDeAlbaran = repositorioDeAlbaran;
    this.repositorioDeAgentes = repositorioDeAgentes;
    this.repositorioDeMonedas = repositorioDeMonedas;
    // The request user supplies Perfil for the permission checks, and Usrnom_cod and Xxx_cod for
    // the client and agent queries.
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
  public Valor[] Ejecuta(string p_empgrupo_cod,
                         string p_emp_cod,
                         Campo p_campo,
                         Dalrazo.Filtros.Condicion p_filtros,
                         int? p_pagina)
  {
    // The whole switch runs as the delegate passed to the unit of work, so each repository query
    // below, and any exception thrown before it, happens inside that call.
    return this.unidadDeTrabajo.Ejecuta(() =>
    {
      // Every branch that does not throw assigns this array, because the default case throws. That
      // lets it be returned without an initial value.
      Valor[] valores;
      
      // Page size follows the field. Codigo, Cliente, Importe, Estado and Comercial fetch
      // Elementos (5) rows, while the dropdowns, Tipo and Albaran fetch ElementosBusquedaRapida
      // (40).
      switch (p_campo)
      {
        // These three fields share one generic query. The field travels as its ValorEnum() form,
        // and this is the only branch whose results carry a parent (Padre) instead of null.
        case Campo.Codigo:
        case Campo.Cliente:
        case Campo.Importe:
          valores = this.repositorio.DameValores(p_empgrupo_cod,
                                                 p_emp_cod,
                                                 p_campo.ValorEnum(),
                                                 p_filtros,
                                                 p_pagina,
                                                 Elementos)
                                    .Select(p => new Valor(p.Cod, p.Descrip, p.Padre))
                                    .ToArray();
          break;

        // The profile check comes before the query, so a user whose Perfil is not "A" gets
        // NoPermitidoException and no client data is read.
        case Campo.ClienteDesplegable:
          if (usuario.Perfil != "A")
          {
            throw new NoPermitidoException();
          }

          // The client repository also receives the user's name, profile and Xxx_cod. It returns a
          // wrapper whose Elementos holds the rows, and the numeric Ggclipr_cod becomes the string
          // code, sorted by name ascending.
          valores = this.repositorioDeClientes.DameLista(p_empgrupo_cod,
                                                         p_emp_cod,
                                                         usuario.Usrnom_cod,
                                                         usuario.Perfil,
                                                         usuario.Xxx_cod,
                                                         p_filtros,
                                                         Ordenacion.Crea("ggclipr_nom:asc"),
                                                         p_pagina,
                                                         ElementosBusquedaRapida).Elementos
                                                 .Select(p => new Valor(p.Ggclipr_cod.ToString(), p.Ggclipr_nom, null))
                                                 .ToArray();
          break;

        // This is the same profile guard as the client dropdown, applied before business names are
        // queried.
        case Campo.RsocialDesplegable:
          if (usuario.Perfil != "A")
          {
            throw new NoPermitidoException();
          }

          // Business names come back as the rows themselves, with no Elementos wrapper, and are
          // used as-is for code and name, sorted by name ascending.
          valores = this.repositorioDeRsociales.DameLista(p_empgrupo_cod,
                                                          p_emp_cod,
                                                          p_filtros,
                                                          Ordenacion.Crea("rsocial_nom:asc"),
                                                          p_pagina,
                                                          ElementosBusquedaRapida)
                                               .Select(p => new Valor(p.Rsocial_cod, p.Rsocial_nom, null))
                                               .ToArray();
          break;

        // States are sorted by description ascending and paged by 5. No parent is set.
        case Campo.Estado:
          valores = this.repositorio.DameEstados(p_empgrupo_cod,
                                                 p_emp_cod,
                                                 p_filtros,
                                                 Ordenacion.Crea("descrip:asc"),
                                                 p_pagina,
                                                 Elementos)
                                    .Select(p => new Valor(p.Cod, p.Descrip, null))
                                    .ToArray();
          break;

        // Types use the same description ordering as states but fetch 40 rows per page.
        case Campo.Tipo:
          valores = this.repositorio.DameTipos(p_empgrupo_cod,
                                                 p_emp_cod,
                                                 p_filtros,
                                                 Ordenacion.Crea("descrip:asc"),
                                                 p_pagina,
                                                 ElementosBusquedaRapida)
                                  .Select(p => new Valor(p.Cod, p.Descrip, null))
                                  .ToArray();
          break;

        // Delivery notes are sorted by type and then number. The code is only the number, while
        // the description joins type and number. For example, Ggalbtip_cod "X" with N_albaran 12
        // gives code "12" and description "X/12", so notes of different types with the same number
        // share a code.
        case Campo.Albaran:
          valores = this.repositorioDeAlbaran.DameListaAlbaranes(p_empgrupo_cod,
                                                                 p_emp_cod,
                                                                 p_filtros,
                                                                 Ordenacion.Crea("ggalbtip_cod:asc,n_albaran:asc"),
                                                                 p_pagina,
                                                                 ElementosBusquedaRapida)
                                                .Elementos
                                                .Select(p => new Valor(p.N_albaran.ToString(), $"{p.Ggalbtip_cod}/{p.N_albaran}", null))
                                                .ToArray();
          break;

        // Sales agents are also limited to Perfil "A". Unlike the other queries, this one takes
        // the company group and the user but not the company code, and fetches 5 rows sorted by
        // name.
        case Campo.Comercial:
          if (usuario.Perfil != "A")
          {
            throw new NoPermitidoException();
          }

          valores = this.repositorioDeAgentes.DameListaAgente(p_empgrupo_cod,
                                                              usuario.Usrnom_cod,
                                                              p_filtros,
                                                              Ordenacion.Crea("nombre:asc"),
                                                              p_pagina,
                                                              Elementos)
                                             .Select(p => new Valor(p.Cod.ToString(), p.Nombre, null))
                                             .ToArray();
          break;

        // Any other Campo value, including one cast from an undefined number, ends here with
        // ParametrosIncorrectosException before any query runs.
        default:
          throw new ParametrosIncorrectosException();
      }
      // The mapped array is the delegate's result. It may be empty when no rows match the filters
      // or the page lies past the end.
      return valores;
    });
  }
}
