/*
 * Creates an offer revision address of the given Tipo from its parts and returns it.
 */
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IDireccionesOfertaVentaCrea
{
    /// <summary>
    /// Provi_nom and Paises_nom are not passed in but come back in the result, and Rsocdir_cod
    /// appears in neither.
    /// </summary>
    Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, Tipo p_tipo,
        string p_rsocdir_nom, string p_dir, string p_cod_postal, string p_poblac_cod, string p_poblac_nom, string p_provi_cod,
        string p_paises_cod, string p_telefono, Email p_email, string p_telefax);

    public enum Tipo { Fac, Env }

    public record Direccion(string Tipo, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom,
        string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, Email Email, string Telefax);
}
