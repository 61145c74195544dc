using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Poblaciones;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using AbstraccionesB2B = Dalrazo.Api.Abstracciones.B2B;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Poblaciones.IPoblacionesDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Poblaciones;

/// <summary>
/// Classe  per a obtenir la llista de poblacions que verifiquen una condició. &lt;br&gt;
/// </summary>
[CasoDeUso(typeof(IPoblacionesDameLista), ServiceLifetime.Scoped)]
public class PoblacionesDameLista : IPoblacionesDameLista
{
  private readonly Dalrazo.Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
  private readonly AbstraccionesB2B.Repositorios.IRepositorioDePoblaciones repositorio;

  public PoblacionesDameLista(
    Dalrazo.Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo,
    AbstraccionesB2B.Repositorios.IRepositorioDePoblaciones p_repositorio)
  {
    unidadDeTrabajo = p_unidadDeTrabajo;
    repositorio = p_repositorio;
  }
  /// <summary>
  /// Retorna la llista de poblacions que verifiquen la condició indicada.
  /// </summary>
  /// <param name="p_paises_cod">codi del pais, si es nul no es te en compte.</param>
  /// <param name="p_provi_cod">codi de la provincia, si es nul no es te en compte.</param>
  /// <param name="p_condicion">condició (Filtros) que ha de complir la població a consultar. 
  ///  Els camps principals són el codi, el nom i el codi postal (Poblac_cod, Nombre i Cod_postal) &lt;br&gt;
  /// </param>
  /// <param name="p_orden">filtre (Filtros) de l'ordenació per al que es vol consultar. &lt;br&gt;
  /// Els camps principals són el codi, el nom ( Poblac_cod,Nombre )
  /// </param>
  /// <param name="p_pagina">número de pàgina.</param>
  /// <param name="p_elementos">número de elements per pàgina.</param>
  /// <returns></returns>
  /// <exception cref="NoPermitidoException">retorna exepció si no esta permès l'accès a les poblacions.</exception>
  /// <exception cref="ErrorTecnicoException">Error intern del servidor.</exception>
  public Poblacion[] Ejecuta(string p_paises_cod, string p_provi_cod,
    Condicion p_condicion, Ordenacion p_orden, int? p_pagina,
    int? p_elementos)
  {
    // There is no existence or permission check in this service; the country and province codes
    // are passed as given, and the projection and ToArray run inside the unit of work so the query
    // ends before it closes.
    return unidadDeTrabajo.Ejecuta(()=>repositorio.DameLista(p_paises_cod, p_provi_cod, p_condicion, p_orden,p_pagina, p_elementos).Select(
      p => new Poblacion(p.Paises_cod, p.Paises_nombre, p.Provi_cod,
      p.Provi_nombre, p.Poblac_cod, p.Nombre, p.Cod_postal)).ToArray());
    
  }
}
