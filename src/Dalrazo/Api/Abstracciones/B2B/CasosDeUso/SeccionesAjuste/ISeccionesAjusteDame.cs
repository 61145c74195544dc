namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.SeccionesAjuste;

public interface ISeccionesAjusteDame
{
    /// <summary>The section's document as stored for the company, else its defaults.</summary>
    object Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_seccion);
}
