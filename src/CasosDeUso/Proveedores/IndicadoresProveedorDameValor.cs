using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IIndicadoresProveedorDameValor;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Utilidades;
using Textos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Proveedores.IndicadoresProveedorDameValor;
using AbstraccionesB2B = Dalrazo.Api.Abstracciones.B2B;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Proveedores;

/// <summary>
/// Classe  per a obtenir un indicador concret d'un proveïdor. &lt;br&gt;
/// </summary>
[CasoDeUso(typeof(IIndicadoresProveedorDameValor), ServiceLifetime.Scoped)]
public class IndicadoresProveedorDameValor : IIndicadoresProveedorDameValor
{
  private readonly Dalrazo.Bd.Servicios.IUnidadDeTrabajo unidadDeTrabajo;
  private readonly AbstraccionesB2B.Repositorios.IRepositorioDeProveedores repositorio;

  public IndicadoresProveedorDameValor(Dalrazo.Bd.Servicios.IUnidadDeTrabajo p_unidadDeTrabajo,
    AbstraccionesB2B.Repositorios.IRepositorioDeProveedores repositorio)
  {
    unidadDeTrabajo = p_unidadDeTrabajo;
    this.repositorio = repositorio;
  }



  /// <summary>
  /// Retorna un indicador concret d'un proveïdor. &lt;br&gt;
  /// </summary>
  /// <param name="p_empgrupo_cod">empresa grupo (empgrupo_cod) sobre la que es fa l'operació.</param>
  /// <param name="p_emp_cod">«Empresa» (CEmp_cod, obligatori) sobre la que es fa l'operació.</param>
  /// <param name="p_ggclipr_cod">Codi del proveidor a consultar.</param>
  /// <param name="p_indicador">indicador que es vol consultar (Ventas12m,Gastos12m)</param>
  /// <returns></returns>
  /// <exception cref="NoExisteException">Excepció si el proveïdor no existeix.</exception>
  /// <exception cref="NoPermitidoException">Excepció si el proveïdor no existeix o el codi del servei web no esta autoritzat a consultar aquest proveïdor.</exception>
  /// <exception cref="ErrorTecnicoException">Error intern del servidor.</exception>
  public Object Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, Indicador p_indicador)
  {

    // The explicit Object type argument is needed because the lambda returns an untyped indicator
    // value and otherwise has throw-only branches to infer from.
    return unidadDeTrabajo.Ejecuta<Object>(() =>
    {
      // Only the group and the supplier code are passed to the check; the company is passed just
      // to the indicator read.
      switch(repositorio.VerificaProveedor(p_empgrupo_cod, null, p_ggclipr_cod))
      {
        case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.ProveedorNoExiste:
          throw new NoExisteException(String.Format(Textos.NoExiste, p_ggclipr_cod));
        case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.Ok:
          // The Indicador enum is turned into its stored value by ValorEnum before the repository
          // sees it, so renaming an enum member does not change the key sent to the query.
          return repositorio.DameIndicador(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_indicador.ValorEnum());
        case AbstraccionesB2B.Repositorios.IRepositorioDeProveedores.VerificacionProveedor.ProveedorNoPermitido:
          throw new NoPermitidoException(String.Format(Textos.NoPermitido, p_ggclipr_cod)); ;
        // Any new verification result fails here rather than returning an indicator without a
        // permission decision.
        default:
          throw new NotSupportedException();
      }
    }
    );
  }
}
