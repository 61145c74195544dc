// Stand-in of the data layer: what the sales orders read of the customers (the customers table).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeClientes
{
    /// <summary>Every customer of the company may place documents of any class.</summary>
    public IRepositorioDeClientes.VerificacionCliente VerificaClienteDoc(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_clase) =>
        Clientes.Any(c => c.Empgrupo_cod == p_empgrupo_cod && c.Emp_cod == p_emp_cod && c.Ggclipr_cod == p_ggclipr_cod)
            ? IRepositorioDeClientes.VerificacionCliente.Ok
            : IRepositorioDeClientes.VerificacionCliente.NoExiste;

    /// <summary>The customer as the profile given sees it: a customer (C) only itself, an agent (A)
    /// its own customers, an administrator (AD) all; another customer is not allowed.</summary>
    public IRepositorioDeClientes.Cliente DameCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string? p_usrnom_cod, string p_perfil, int? p_xxx_cod) =>
        Clientes.FirstOrDefault(c => c.Empgrupo_cod == p_empgrupo_cod && c.Emp_cod == p_emp_cod && c.Ggclipr_cod == p_ggclipr_cod) is { } cliente
            && (p_perfil == "AD" || (p_perfil == "C" && p_xxx_cod == cliente.Ggclipr_cod) || (p_perfil == "A" && p_xxx_cod == cliente.Gvagente_cod))
            ? new IRepositorioDeClientes.Cliente(cliente.Ggclipr_cod, cliente.Ggclipr_nom)
            : throw new NoPermitidoException($"El cliente {p_ggclipr_cod} no está permitido");
}
