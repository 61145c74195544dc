// Stand-in of the data layer: what the sales orders read of the customers (the customers table).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeClientes
{
    /// <summary>Every customer of the company may place documents of any class.</summary>
    public IRepositorioDeClientes.VerificacionCliente VerificaClienteDoc(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_clase) =>
        Clientes.Any(c => c.Empgrupo_cod == p_empgrupo_cod && c.Empresas.Contains(p_emp_cod) && c.Ggclipr_cod == p_ggclipr_cod)
            ? IRepositorioDeClientes.VerificacionCliente.Ok
            : IRepositorioDeClientes.VerificacionCliente.NoExiste;

}
