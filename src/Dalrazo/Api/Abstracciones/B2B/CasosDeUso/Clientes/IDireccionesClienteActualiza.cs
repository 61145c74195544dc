/*
 * Contract applying JSON Patch operations to a customer address of the type chosen by Tipo and
 * returning that address.
 */
using System.Runtime.Serialization;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IDireccionesClienteActualiza
{
    Direccion Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, Tipo p_tipo, JsonPatchOperacion[] p_valores);

    /// <summary>
    /// Tipo has no SOC member, so only addresses whose EnumMember text is FAC or ENV can be named
    /// through this contract.
    /// </summary>
    public enum Tipo
    {
        [EnumMember(Value = "FAC")]
        Fac,
        [EnumMember(Value = "ENV")]
        Env,
    }

    public record Direccion(string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);
}
