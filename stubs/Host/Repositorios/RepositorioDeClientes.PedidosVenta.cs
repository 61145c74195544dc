// Stand-in of the data layer: whether a customer may place documents (the customers table).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeClientes
{
    /// <summary>Every customer who buys from the company may place documents of any class.</summary>
    public IRepositorioDeClientes.VerificacionCliente VerificaClienteDoc(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_clase) =>
        Fila(p_empgrupo_cod, p_ggclipr_cod) is { } cliente && cliente.Empresas.Contains(p_emp_cod)
            ? IRepositorioDeClientes.VerificacionCliente.Ok
            : IRepositorioDeClientes.VerificacionCliente.NoExiste;
}
