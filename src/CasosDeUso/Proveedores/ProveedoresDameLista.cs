using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IProveedoresDameLista;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using AbstraccionesB2B = Dalrazo.Api.Abstracciones.B2B;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Proveedores;

/// <summary>
/// Classe  per a obtenir la llista de proveïdors que verifiquen la condició passada per la paràmetre. &lt;br&gt;
/// </summary>
[CasoDeUso(typeof(IProveedoresDameLista), ServiceLifetime.Scoped)]
public class ProveedoresDameLista : IProveedoresDameLista
{
  private readonly AbstraccionesB2B.Repositorios.IRepositorioDeProveedores repositorio;
  private readonly Dalrazo.Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
  private readonly UsuarioDePeticion usuario;
  private readonly IVerificaciones verificaciones;

  public ProveedoresDameLista(
    Dalrazo.Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo,
    AbstraccionesB2B.Repositorios.IRepositorioDeProveedores p_repositorio,
    UsuarioDePeticion p_usuario, IVerificaciones p_verificaciones)
  {
    unidadDeTrabajo = p_unidadDeTrabajo;
    repositorio = p_repositorio;
    usuario = p_usuario;
    verificaciones = p_verificaciones;
  }
  /// <summary>
  /// Retorna la llista de proveïdors que compleixen la condició.&lt;br&gt;
  /// Els agents no poden fer servir aquest mètode. &lt;br&gt;
  /// </summary>
  /// <param name="p_empgrupo_cod">empresa grupo (empgrupo_cod) sobre la que es fa l'operació.</param>
  /// <param name="p_emp_cod">«Empresa» (CEmp_cod, obligatori) sobre la que es fa l'operació.</param>
  /// <param name="p_filtros">condició (Filtros) que ha de complir el proveïdor a consultar. &lt;br&gt;
  /// No es admet la composició amb l'operador OR i NOT. &lt;br&gt;
  /// Els camps principals són el nom, el codi i la raó social ( Ggclipr_nom, Ggclipr_cod,Rsocial_cod).
  /// </param>
  /// <param name="p_orden">Filtre (Filtros) de l'ordenació per al que es vol consultar. &lt;br&gt;
  /// Els camps principals són el nom, el codi i la raó social( Ggclipr_nom, Ggclipr_cod,Rsocial_cod).
  /// </param>
  /// <param name="p_pagina">número de pàgina</param>
  /// <param name="p_elementos">número de elements per pàgina</param>
  /// <returns>els proveïdors que verifiquen la condició ( <paramref name="p_filtros"/>)  ordenats pel criteri (<paramref name="p_orden"/>). &lt;br&gt;
  /// </returns>
  /// <exception cref="ErrorTecnicoException">Error intern del servidor.</exception>
  public Proveedor[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
  {

    // The company is verified before the list is read; if VerificaEmpresa throws, no supplier
    // query runs.
    return unidadDeTrabajo.Ejecuta(() => {
      verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
      // The result is materialised with ToArray inside the unit of work so the query has finished
      // before the unit of work ends; the later Select works on in-memory rows.
      return repositorio.DameListaProveedor(p_empgrupo_cod, p_emp_cod, usuario.Perfil,usuario.Xxx_cod, p_filtros,p_orden, p_pagina, p_elementos).ToArray();
    }).Select(p=>new Proveedor(p.Ggclipr_cod, p.Ggclipr_nom,
   p.Rsocial_cod, p.Rsocial_nom,
   p.Nombre_registro,
   p.Ggestado_cod, p.Ggestado_des,
   p.Web,  p.F_ult_ope,
   p.Ggmenvio_cod, p.Ggmenvio_des,
   p.Monedas_cod, p.Monedas_des,
   p.Monedas_tarif_cod, p.Monedas_tarif_des,p.Monedas_tarif_iso,
   p.Idiomas_cod, p.Idiomas_des,
   p.Emp_master, p.Emp_master_des,
   p.Rsocdir_cod, p.Rsocdir_nom,
   p.Dir, p.Cod_postal,
   p.Poblac_cod, p.Poblac_nom,
   p.Provi_cod, p.Provi_nom,
   p.Paises_cod, p.Paises_nom,
   p.Telefonos,  p.Email, p.Telefax,
   p.Rsoccondi_def,
   new Proveedor.Condicion(p.Rsoccondi.Descrip, p.Rsoccondi.Fpago_cod,
   p.Rsoccondi.Fpago_des, p.Rsoccondi.Diapag1, p.Rsoccondi.Diapag2,
   p.Rsoccondi.Diapag3, p.Rsoccondi.Diapag4, p.Rsoccondi.Fin_mes_sn)
   )).ToArray();
  }
}
