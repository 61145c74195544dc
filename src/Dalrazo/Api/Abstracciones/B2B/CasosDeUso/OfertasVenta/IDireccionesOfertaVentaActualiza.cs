/*
 * Patches the offer revision address chosen by Tipo with JSON Patch operations and returns the
 * result.
 */
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IDireccionesOfertaVentaActualiza
{
    Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, Tipo p_tipo, JsonPatchOperacion[] p_peticion);

    public enum Tipo { Fac, Env }

    /// <summary>
    /// Email here is a plain string, and the record has no Tipo field.
    /// </summary>
    public record Direccion(string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom,
        string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);
}
