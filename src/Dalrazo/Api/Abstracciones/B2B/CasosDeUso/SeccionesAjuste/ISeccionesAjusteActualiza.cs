namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.SeccionesAjuste;

public interface ISeccionesAjusteActualiza
{
    /// <summary>Checks the document against the section's schema and stores it.</summary>
    void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_id, object p_peticion);
}
