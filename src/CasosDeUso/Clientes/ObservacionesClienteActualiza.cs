using Microsoft.Extensions.DependencyInjection;
using RecursosObservacionesClienteActualiza = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes.ObservacionesClienteActualiza;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;
using R = Dalrazo.Api.Abstracciones.B2B.Repositorios;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes;

/**
 * <summary>Caso de uso que actualiza una observación de un cliente</summary>
 */
[CasoDeUso(typeof(IObservacionesClienteActualiza), ServiceLifetime.Scoped)]
public class ObservacionesClienteActualiza : IObservacionesClienteActualiza
{
    /** <summary>Unidad de trabajo</summary>*/
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    /** <summary>Repositorio de clientes</summary>*/
    private readonly R.IRepositorioDeClientes repositorio;

    /**
     * <summary>Constructor de la clase</summary>
     * <param name="p_unidadDeTrabajo">Unidad de trabajo (inyección de dependencia)</param>
     * <param name="repositorio">Repositorio de clientes</param>
     */
    public ObservacionesClienteActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, R.IRepositorioDeClientes repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /**
     * <summary>Ejecuta el caso de uso</summary>
     * <param name="p_empgrupo_cod">Empresa de grupo (parámetro de la ruta)</param>
     * <param name="p_emp_cod">Empresa (parámetro de la ruta)</param>
     * <param name="p_ggclipr_cod">Código de cliente/proveedor (parámetro de la ruta)</param>
     * <param name="p_ggobstip_cod">Código del tipo de observación (parámetro de la ruta)</param>
     * <param name="p_peticion">Petición de actualización</param>
     * <returns>Datos de la observación</returns>
     */
    public IObservacionesClienteActualiza.Observacion Ejecuta(
        string p_empgrupo_cod,
        string p_emp_cod,
        int p_ggclipr_cod,
        string p_ggobstip_cod,
        JsonPatchOperacion[] p_peticion
    )
    => this.unidadDeTrabajo.Ejecuta(() =>
    {
        // Verificamos que el cliente existe y no es un proveedor puro. En caso de que no se cumpla se lanza una excepción
        var v_verificaCliente = this.repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
        // Unknown customers and pure suppliers are rejected here, before any write, so a refused
        // request never touches the stored note.
        switch (v_verificaCliente)
        {
            case R.IRepositorioDeClientes.VerificacionCliente.NoExiste:
                throw new NoExisteException(String.Format(RecursosObservacionesClienteActualiza.NoExiste, p_ggclipr_cod));
            case R.IRepositorioDeClientes.VerificacionCliente.NoPermitido:
                throw new NoPermitidoException(String.Format(RecursosObservacionesClienteActualiza.NoPermitido, p_ggclipr_cod));
            case R.IRepositorioDeClientes.VerificacionCliente.Correcto:
                break;
            default:
                // Any new value added to the verification result falls through to here and fails
                // loudly instead of being treated as valid.
                throw new NotSupportedException();
        }

        // Actualizamos la observación del cliente
        this.repositorio.ActualizaObservacion(p_empgrupo_cod, p_ggclipr_cod, p_ggobstip_cod, p_peticion);
        // The note is read back after the update so the response shows what is stored, not what
        // the patch asked for. Both run inside the same unit of work.
        var v_observacion = this.repositorio.DameObservacion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_ggobstip_cod);
        // The type code comes from the route, while the description and comment come from the
        // stored row.
        return new IObservacionesClienteActualiza.Observacion(
            p_ggobstip_cod,
            v_observacion.Descrip,
            v_observacion.Comentario
        );
    });
}
