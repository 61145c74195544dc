namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeClientes
{
    /// <summary>Whether the customer exists in the company and the signed-in user may see it.</summary>
    VerificacionCliente VerificaCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod);

    public enum VerificacionCliente { Ok, NoExiste, NoPermitido }
}
