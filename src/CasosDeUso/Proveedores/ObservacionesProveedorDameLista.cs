using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IObservacionesProveedorDameLista;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Textos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Proveedores.ObservacionesProveedorDameLista;
using AbstraccionesB2B = Dalrazo.Api.Abstracciones.B2B;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Proveedores;

/// <summary>
/// Classe  per obtenir la llista de les observacions d'un proveidor.&lt;br&gt;
/// </summary>
[CasoDeUso(typeof(IObservacionesProveedorDameLista),ServiceLifetime.Scoped)]
public class ObservacionesProveedorDameLista: IObservacionesProveedorDameLista
{
  private readonly Dalrazo.Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
  private readonly AbstraccionesB2B.Repositorios.IRepositorioDeProveedores repositorio;

  public ObservacionesProveedorDameLista(
    Dalrazo.Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo,
    AbstraccionesB2B.Repositorios.IRepositorioDeProveedores repositorio)
  {
    unidadDeTrabajo = p_unidadDeTrabajo;
    this.repositorio = repositorio;
  }

  /// <summary>
  /// Retorna les observacions vàlides per a un proveïdor concret. &lt;br&gt;&lt;br&gt;
  /// </summary>
  /// <param name="p_empgrupo_cod">empresa grupo (empgrupo_cod) sobre la que es fa l'operació.</param>
  /// <param name="p_emp_cod">«Empresa» (CEmp_cod, obligatori) sobre la que es fa l'operació.</param>
  /// <param name="p_ggclipr_cod">Codi del proveïdor a consultar.</param>
  /// <param name="p_filtros">condició (Filtros) que ha de complir el proveïdor a consultar.&lt;br&gt;
  /// Els camps principals són tipus i descripció (Ggobstip_cod,Descrip)
  /// </param>
  /// <param name="p_orden">Filtre (Filtros) de l'ordenació per al que es vol consultar. &lt;br&gt;
  /// Els camps principals són el tipus i descripcio ( Ggobstip_cod,Descrip )
  /// </param>
  /// <param name="p_pagina">número de pàgina</param>
  /// <param name="p_elementos">número d'elements per pàgina.</param>
  /// <returns></returns>
  /// <exception cref="NoExisteException">Excepció si el proveïdor no existeix.</exception>
  /// <exception cref="NoPermitidoException">Excepció si el proveïdor no existeix o el codi del servei web no esta autoritzat a consultar aquest proveïdor.</exception>
  /// <exception cref="ErrorTecnicoException">Error intern del servidor.</exception>
  public Observacion[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod,
               Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
  {
    // The check and the notes query share one unit of work; the projection to Observacion runs on
    // the returned rows after it ends.
    return unidadDeTrabajo.Ejecuta(() => {
      // The company is left out of the check and only used by the notes query, so permission here
      // is decided per group and supplier.
      switch(repositorio.VerificaProveedor(p_empgrupo_cod, null, p_ggclipr_cod))
      {
        case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.ProveedorNoExiste:
          throw new NoExisteException(String.Format(Textos.NoExiste, p_ggclipr_cod));
        case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.Ok:
          // Filters, ordering and paging go straight to the repository; null page values are
          // passed on unchanged.
          return repositorio.DameListaObservacion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos);
        case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.ProveedorNoPermitido:
          throw new NoPermitidoException(String.Format(Textos.NoPermitido, p_ggclipr_cod));
        default:
          throw new NotSupportedException();
      }
    }
    ).Select(p=> new Observacion(p.Ggobstip_cod,p.Descrip,p.Comentario)).ToArray();
   }
}
