using Macross.Json.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IDireccionesProveedorDameLista;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Utilidades;
using Textos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Proveedores.DireccionesProveedorDameLista;
using AbstraccionesB2B = Dalrazo.Api.Abstracciones.B2B;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Proveedores;

/// <summary>
/// Classe  per a obtenir la llista de les direccions d'un proveïdor. &lt;br&gt;
/// </summary>
[CasoDeUso(typeof(IDireccionesProveedorDameLista), ServiceLifetime.Scoped)]
public class DireccionesProveedorDameLista : IDireccionesProveedorDameLista
{
  private readonly Dalrazo.Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
  private readonly AbstraccionesB2B.Repositorios.IRepositorioDeProveedores repositorio;

  public DireccionesProveedorDameLista(Dalrazo.Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo,
    AbstraccionesB2B.Repositorios.IRepositorioDeProveedores repositorio)
  {
    unidadDeTrabajo = p_unidadDeTrabajo;
    this.repositorio = repositorio;
  }


  /// <summary>
  /// Retorna l'adreces d'un proveïdor concret. &lt;br&gt;
  /// </summary>
  /// <param name="p_filtros">condició (Filtros) que ha de complir l'adreça a consultar. &lt;br&gt;
  /// El camp principal es el codi ( Rsocdir_cod)
  /// </param>
  /// <param name="p_orden">Filtre (Filtros) de l'ordenació per al que es vol consultar. &lt;br&gt;
  /// Els camps principals són el codi i el nom ( Rsocdir_cod,Rsocdir_nom ).
  /// </param>
  /// <param name="p_pagina">número de pàgina</param>
  /// <param name="p_elementos">número de elements per pàgina</param>
  /// <returns></returns>
  /// <exception cref="NoExisteException">Excepció si el proveïdor no existeix.</exception>
  /// <exception cref="NoPermitidoException">Excepció si el proveïdor no existeix o el codi del servei web no esta autoritzat a consultar aquest proveïdor.</exception>
  /// <exception cref="ErrorTecnicoException">Error intern del servidor.</exception>
  public Direccion[] Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros,
    Ordenacion p_orden, int? p_pagina, int? p_elementos)
  {
    // The supplier check and the read run inside one unit of work, so the existence and permission
    // check and the address query see the same database state; the mapping to Direccion runs after
    // the unit of work returns.
    return unidadDeTrabajo.Ejecuta(() =>
      {
        // Only the group and the supplier code are passed to the check; the company argument is
        // null, so the check here does not depend on a company.
        switch(repositorio.VerificaProveedor(p_empgrupo_cod,null, p_ggclipr_cod))
        {
          case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.ProveedorNoExiste:
            throw new NoExisteException(String.Format(Textos.NoExiste, p_ggclipr_cod));
          case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.Ok:
            return repositorio.DameListaDireccion(p_empgrupo_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos);
          case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.ProveedorNoPermitido:
            throw new NoPermitidoException(String.Format(Textos.NoPermitido, p_ggclipr_cod));
          // Any verification result added to the enum later lands here and fails instead of
          // returning data unchecked.
          default:
            throw new NotSupportedException();
         }
      }).
      Select( p => new Direccion( p.Tipo switch {"ENV"=> Direccion.TipoDir.Envio,"SOC"=>Direccion.TipoDir.Social,"FAC"=>Direccion.TipoDir.Facturacion,_ =>  throw new NotSupportedException() }, 
                                 p.Rsocdir_cod, p.Rsocdir_nom,p.Dir,
          p.Cod_postal,
          p.Poblac_cod, p.Poblac_nom,p.Provi_cod,
          p.Provi_nom,
          p.Paises_cod, p.Paises_nom, p.Telefono,
          (Dalrazo.Modelos.Email)p.Email, p.Telefax)).
      ToArray() ;
  }
}
