namespace Dalrazo.Api.Abstracciones.B2B.Servicios;

/// <summary>Checks that throw when the company, group or legal entity does not exist.</summary>
public interface IVerificaciones
{
    void VerificaEmpresa(string p_empgrupo_cod, string p_emp_cod);

    void VerificaGrupo(string p_empgrupo_cod);

    void VerificaRsocial(string p_rsocial_cod);
}
