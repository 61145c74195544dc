using Microsoft.Extensions.DependencyInjection;
using RecursosObservacionesClienteDameLista = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes.ObservacionesClienteDameLista;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using R = Dalrazo.Api.Abstracciones.B2B.Repositorios;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes;

/**
 * <summary>Caso de uso que devuelve la lista de observaciones de un cliente</summary>
 */
[CasoDeUso(typeof(IObservacionesClienteDameLista), ServiceLifetime.Scoped)]
public class ObservacionesClienteDameLista : IObservacionesClienteDameLista
{
    /** <summary>Unidad de trabajo</summary>*/
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    /** <summary>Repositorio</summary>*/
    private readonly R.IRepositorioDeClientes repositorio;


    /**
     * <summary>Constructor de la clase</summary>
     * <param name="p_unidadDeTrabajo">Unidad de trabajo (inyección de dependencia)</param>
     * <param name="repositorio">Repositorio de clientes</param>
     */
    public ObservacionesClienteDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, R.IRepositorioDeClientes repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /**
     * <summary>Ejecuta el caso de uso</summary>
     * <param name="p_empgrupo_cod">Empresa del grupo del agente (parámetro de la ruta)</param>
     * <param name="p_emp_cod">Empresa del agente (parámetro de la ruta)</param>
     * <param name="p_ggclipr_cod">Código de cliente/proveedor (parámetro de la ruta)</param>
     * <param name="p_filtros">Condiciones de filtrado (parámetro de la consulta)</param>
     * <param name="p_orden">Ordenación (parámetro de la consulta)</param>
     * <param name="p_pagina">Número de página (parámetro de la consulta)</param>
     * <param name="p_elementos">Número de elementos a devolver (parámetro de la consulta)</param>
     * <returns>Arreglo de observaciones</returns>
     */
    public IObservacionesClienteDameLista.Observacion[] Ejecuta(
        string p_empgrupo_cod,
        string p_emp_cod,
        int p_ggclipr_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos
    )
    => this.unidadDeTrabajo.Ejecuta(() =>
    {
        // Verificamos que el cliente existe y no es un proveedor puro. En caso de que no se cumpla se lanza una excepción
        var v_verificaCliente = this.repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
        // The same customer check as the update case runs first, so a listing for an unknown
        // customer or a pure supplier raises an error instead of returning an empty list.
        switch (v_verificaCliente)
        {
            case R.IRepositorioDeClientes.VerificacionCliente.NoExiste:
                throw new NoExisteException(String.Format(RecursosObservacionesClienteDameLista.NoExiste, p_ggclipr_cod));
            case R.IRepositorioDeClientes.VerificacionCliente.NoPermitido:
                throw new NoPermitidoException(String.Format(RecursosObservacionesClienteDameLista.NoPermitido, p_ggclipr_cod));
            case R.IRepositorioDeClientes.VerificacionCliente.Correcto:
                break;
            default:
                // An unexpected verification value is rejected rather than allowed through.
                throw new NotSupportedException();
        }

        // Devolvemos el resultado
        // The list leaves the unit of work as returned by the repository. The projection to the
        // public record happens after the work completes, so it runs outside that scope.
        return this.repositorio.DameListaObservaciones(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggclipr_cod,
            p_filtros,
            p_orden,
            p_pagina,
            p_elementos
        );
    }).Select(p => new IObservacionesClienteDameLista.Observacion(p.Ggobstip_cod, p.Descrip, p.Comentario)).ToArray();
}
