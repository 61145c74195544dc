using System.Runtime.Serialization;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;

public interface IDireccionesPedidoCompraDameFicha
{
    Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Tipo p_tipo);

    /// <summary>The address type asked for; its value is the type code the ERP stores.</summary>
    public enum Tipo
    {
        [EnumMember(Value = "FAC")] Fac,
        [EnumMember(Value = "ENV")] Env,
    }

    public record Direccion(Direccion.PedidoTipoDir Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom,
        string Paises_cod, string Paises_nom, string Telefono, Email Email, string Telefax)
    {
        /// <summary>The use case names the types Facturacion and Envio; the controller Fac and Env.</summary>
        public enum PedidoTipoDir { Fac, Env, Facturacion = Fac, Envio = Env }
    }
}
