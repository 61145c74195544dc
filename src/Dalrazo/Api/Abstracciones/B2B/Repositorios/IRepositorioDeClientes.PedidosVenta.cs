namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>What the sales orders read of the customers.</summary>
public partial interface IRepositorioDeClientes
{
    /// <summary>Whether the customer may have documents of the class (e.g. "PED").</summary>
    VerificacionCliente VerificaClienteDoc(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_clase);
}
