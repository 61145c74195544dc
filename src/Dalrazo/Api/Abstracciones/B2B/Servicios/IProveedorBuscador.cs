namespace Dalrazo.Api.Abstracciones.B2B.Servicios;

/// <summary>The search indexes, one for each company group, company and culture.</summary>
public interface IProveedorBuscador
{
    IBuscador DameIndice(string p_empgrupo_cod, string p_emp_cod, string p_cultureInfo);

    IBuscador[] DameIndices();
}
