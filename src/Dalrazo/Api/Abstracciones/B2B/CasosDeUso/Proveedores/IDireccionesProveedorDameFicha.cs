using System.Runtime.Serialization;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;

public interface IDireccionesProveedorDameFicha
{
    Direccion Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, Tipo p_tipo);

    /// <summary>The address type asked for; its value is the type code the ERP stores.</summary>
    public enum Tipo
    {
        [EnumMember(Value = "SOC")] Soc,
        [EnumMember(Value = "FAC")] Fac,
        [EnumMember(Value = "ENV")] Env,
    }

    public record Direccion(Direccion.TipoDir Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal,
        string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom,
        string Telefono, Email Email, string Telefax)
    {
        /// <summary>The use case names the types Social, Fiscal and Envios; the controller Soc, Fac and Env.</summary>
        public enum TipoDir { Soc, Fac, Env, Social = Soc, Fiscal = Fac, Envios = Env }
    }
}
