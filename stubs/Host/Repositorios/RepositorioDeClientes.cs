// Stand-in of the data layer: customers, as the signed-in user may see them (a customer only
// itself, an agent only its own customers, the others all).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeClientes(ContextoSPYROVA p_bd, IHttpContextAccessor p_sesion) : IRepositorioDeClientes
{
    private List<Cliente> Clientes => p_bd.Tabla<Cliente>("clientes");

    public IRepositorioDeClientes.VerificacionCliente VerificaCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod)
    {
        var cliente = Clientes.FirstOrDefault(c => c.Empgrupo_cod == p_empgrupo_cod && c.Emp_cod == p_emp_cod && c.Ggclipr_cod == p_ggclipr_cod);
        if (cliente is null)
            return IRepositorioDeClientes.VerificacionCliente.NoExiste;
        var permitido = p_sesion.Perfil() switch
        {
            "C" => p_sesion.Codigo() == cliente.Ggclipr_cod,
            "A" => p_sesion.Codigo() == cliente.Gvagente_cod,
            _ => true,
        };
        return permitido ? IRepositorioDeClientes.VerificacionCliente.Ok : IRepositorioDeClientes.VerificacionCliente.NoPermitido;
    }
}
