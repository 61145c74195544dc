/*
 * Contract creating a FAC or ENV address for a customer from its separate parts, taking the email
 * as an Email value, and returning the created Direccion.
 */
using System.Runtime.Serialization;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IDireccionesClienteCrea
{
    Direccion Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, Tipo p_tipo, string p_rsocdir_nombre, string p_dir, string p_cod_postal, string p_poblac_cod, string p_poblac_nom, string p_provi_cod, string p_paises_cod, string p_telefono, Email p_email, string p_telefax);

    public enum Tipo
    {
        [EnumMember(Value = "FAC")]
        Fac,
        [EnumMember(Value = "ENV")]
        Env,
    }

    /// <summary>
    /// This Direccion has no Provi_nom or Paises_nom, unlike those of the other address contracts.
    /// </summary>
    public record Direccion(string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Paises_cod, string Telefono, string Email, string Telefax);
}
