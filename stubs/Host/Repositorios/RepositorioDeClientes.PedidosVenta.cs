// Stand-in of the data layer: what the sales orders read of the customers (the customers table).
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeClientes(ContextoSPYROVA p_bd) : IRepositorioDeClientes
{
    private Cliente? ClientePedidos(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod) =>
        p_bd.Tabla<Cliente>("clientes").FirstOrDefault(c => c.Empgrupo_cod == p_empgrupo_cod && c.Emp_cod == p_emp_cod && c.Ggclipr_cod == p_ggclipr_cod);

    public IRepositorioDeClientes.VerificacionCliente VerificaCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod) =>
        ClientePedidos(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod) is null
            ? IRepositorioDeClientes.VerificacionCliente.NoExiste
            : IRepositorioDeClientes.VerificacionCliente.Ok;

    /// <summary>A blocked customer may not place documents.</summary>
    public IRepositorioDeClientes.VerificacionCliente VerificaClienteDoc(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_clase) =>
        ClientePedidos(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod) switch
        {
            null => IRepositorioDeClientes.VerificacionCliente.NoExiste,
            { Bloqueado_sn: "S" } => IRepositorioDeClientes.VerificacionCliente.NoPermiteInsercion,
            _ => IRepositorioDeClientes.VerificacionCliente.Ok,
        };

    /// <summary>The customer as the user sees it: a customer (C) only itself, an agent (A) its own
    /// customers, an administrator (AD) all; another customer is not allowed.</summary>
    public IRepositorioDeClientes.Cliente DameCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string? p_usrnom_cod, string p_perfil, int? p_xxx_cod) =>
        ClientePedidos(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod) is { } cliente
            && (p_perfil == "AD" || (p_perfil == "C" && p_xxx_cod == cliente.Ggclipr_cod) || (p_perfil == "A" && p_xxx_cod == cliente.Gvagente_cod))
            ? new IRepositorioDeClientes.Cliente(cliente.Ggclipr_cod, cliente.Ggclipr_nom)
            : throw new NoPermitidoException($"El cliente {p_ggclipr_cod} no está permitido");
}
