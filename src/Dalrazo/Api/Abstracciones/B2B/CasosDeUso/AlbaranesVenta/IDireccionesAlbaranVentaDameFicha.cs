/*
 * Contract that fetches one address of a sales delivery note, chosen by note type, number and the
 * Tipo enum. The record returns the type as a plain string, not an enum, unlike the purchase
 * address record.
 */
using System.Runtime.Serialization;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;

public interface IDireccionesAlbaranVentaDameFicha
{
    Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Tipo p_tipo);

    /// <summary>
    /// Tipo is a string here, so no enum checks the type that comes back.
    /// </summary>
    public record Direccion(string Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, Email Email, string Telefax);

    /// <summary>The kind of address; the repository receives the stored code (ValorEnum).</summary>
    public enum Tipo
    {
        /// <summary>
        /// Serializers that honour EnumMember write and read FAC, not the member name Fac.
        /// </summary>
        [EnumMember(Value = "FAC")]
        Fac,
        /// <summary>
        /// Serializers that honour EnumMember write and read ENV, not the member name Env.
        /// </summary>
        [EnumMember(Value = "ENV")]
        Env,
    }
}
