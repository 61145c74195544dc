namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeSeccionesAjustes
{
    /// <summary>The section as stored for the company, else its defaults, read as T.</summary>
    T DameValores<T>(string p_empgrupo_cod, string p_emp_cod, string p_seccion);
}
