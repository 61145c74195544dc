using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IProveedoresDameFicha;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Textos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Proveedores.ProveedoresDameFicha;
using AbstraccionesB2B = Dalrazo.Api.Abstracciones.B2B;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Proveedores;

/// <summary>
/// Classe  per a obtenir la fitxa d'un proveïdor. &lt;br&gt;
/// </summary>
[CasoDeUso(typeof(IProveedoresDameFicha), ServiceLifetime.Scoped)]
public class ProveedoresDameFicha : IProveedoresDameFicha
{
  private readonly AbstraccionesB2B.Repositorios.IRepositorioDeProveedores repositorio;
  private readonly Dalrazo.Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
  private readonly UsuarioDePeticion usuario;

  public ProveedoresDameFicha(
    Dalrazo.Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo,
    AbstraccionesB2B.Repositorios.IRepositorioDeProveedores repositorio,
    UsuarioDePeticion usuario)
  {
    unidadDeTrabajo = p_unidadDeTrabajo;
    this.repositorio = repositorio;
    this.usuario = usuario;
  }
  /// <summary>
  /// Retorna la fitxa d'un proveïdor concret. &lt;br&gt;
  /// </summary>
  /// <param name="p_empgrupo_cod">empresa grupo (empgrupo_cod) sobre la que es fa l'operació.</param>
  /// <param name="p_emp_cod">«Empresa» (CEmp_cod, obligatori) sobre la que es fa l'operació.</param>
  /// <param name="p_ggclipr_cod">codi del proveïdor a consultar.</param>
  /// <returns>Retorna els valors per al proveïdor.&lt;br&gt;</returns>
  /// <exception cref="NoExisteException">Excepció si el proveïdor no existeix.</exception>
  /// <exception cref="NoPermitidoException">Excepció si el proveïdor no existeix o el codi del servei web no esta autoritzat a consultar aquest proveïdor.</exception>
  /// <exception cref="ErrorTecnicoException">Error intern del servidor.</exception>
  public Proveedor Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod)
  {
    // The permission check and the record read run in the same unit of work; the mapping to
    // Proveedor happens afterwards, outside it.
    var _resultado = unidadDeTrabajo.Ejecuta(() =>
    {
      // Unlike the list, note and indicator services, this check passes the company, so the result
      // can differ per company for the same supplier.
      switch(repositorio.VerificaProveedor(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod))
      {
        case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.ProveedorNoExiste:
          throw new NoExisteException(String.Format(Textos.NoExiste, p_ggclipr_cod));
        case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.Ok:
          // The caller's profile and code are passed so the repository can shape the record for
          // that user.
          return repositorio.DameFichaProveedor(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, usuario.Perfil,usuario.Xxx_cod);
        case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.ProveedorNoPermitido:
           throw new NoPermitidoException(String.Format(Textos.NoPermitido, p_ggclipr_cod));
        default:
          throw new NotSupportedException();
      }
    });

    // Rsoccondi is dereferenced without a null check, so the repository must always return a
    // payment condition object with the record.
    return new Proveedor(_resultado.Ggclipr_cod, _resultado.Ggclipr_nom,
   _resultado.Rsocial_cod, _resultado.Rsocial_nom,
   _resultado.Nombre_registro,
   _resultado.Ggestado_cod, _resultado.Ggestado_des,
  _resultado.Web, _resultado.F_ult_ope,
   _resultado.Ggmenvio_cod, _resultado.Ggmenvio_des,
   _resultado.Monedas_cod, _resultado.Monedas_des,
   _resultado.Monedas_tarif_cod,_resultado.Monedas_tarif_des,_resultado.Monedas_tarif_iso,
  _resultado.Idiomas_cod, _resultado.Idiomas_des,
   _resultado.Emp_master, _resultado.Emp_master_des,
   _resultado.Rsocdir_cod, _resultado.Rsocdir_nom,
   _resultado.Dir, _resultado.Cod_postal,
   _resultado.Poblac_cod, _resultado.Poblac_nom,
   _resultado.Provi_cod, _resultado.Provi_nom,
   _resultado.Paises_cod, _resultado.Paises_nom,
   _resultado.Telefonos, _resultado.Email,
   _resultado.Telefax,
   _resultado.Rsoccondi_def,
   new Proveedor.Condicion(descrip: _resultado.Rsoccondi.Descrip,
   fpago_cod: _resultado.Rsoccondi.Fpago_cod,
    fpago_des: _resultado.Rsoccondi.Fpago_des,
   diapag1: _resultado.Rsoccondi.Diapag1,
    diapag2: _resultado.Rsoccondi.Diapag2,
    diapag3: _resultado.Rsoccondi.Diapag3,
    diapag4: _resultado.Rsoccondi.Diapag4,
   fin_mes_sn: _resultado.Rsoccondi.Fin_mes_sn)
);
  }
}
