/*
 * Contract reading one customer address by Tipo. It is the only address contract whose Tipo also
 * offers SOC.
 */
using System.Runtime.Serialization;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IDireccionesClienteDameFicha
{
    /// <summary>
    /// No company code is passed here, unlike in the create, update and delete contracts.
    /// </summary>
    Direccion Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, Tipo p_tipo);

    public enum Tipo
    {
        [EnumMember(Value = "SOC")]
        Sociedad,
        [EnumMember(Value = "FAC")]
        Facturacion,
        [EnumMember(Value = "ENV")]
        Envio,
    }

    public record Direccion(string Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);
}
