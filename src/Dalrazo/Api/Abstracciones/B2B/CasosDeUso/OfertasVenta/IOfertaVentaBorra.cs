/*
 * Deletes a whole offer by type and number; no revision is given.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IOfertaVentaBorra
{
    void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe);
}
