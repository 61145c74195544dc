using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes
{
    /// <summary>
    /// The contract name is fixed here, so renaming the class does not change the name clients see.
    /// Only Cod and Descrip are marked [Required]; Ggestado_cod and Ggestado_des may come back
    /// null.
    /// </summary>
    [DataContract(Name = "AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta")]
    public class AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta
    {
        /// <summary>
        /// Código de este tipo de pedido (Atributo <see cref="IAjustesDameListaTiposPedidoVenta.TipoPedidoVenta.Cod" /> del caso de uso)
        /// </summary>
        [Required]
        public string Cod { get; init; }
        /// <summary>
        /// Esto es... descrip (Atributo <see cref="IAjustesDameListaTiposPedidoVenta.TipoPedidoVenta.Descrip" /> del caso de uso)
        /// </summary>
        [Required]
        public string Descrip { get; init; }
        /// <summary>
        /// Esto es... ggestado_cod (Atributo <see cref="IAjustesDameListaTiposPedidoVenta.TipoPedidoVenta.Ggestado_cod" /> del caso de uso)
        /// </summary>
        public string Ggestado_cod { get; init; }
        /// <summary>
        /// Esto es... ggestado_des (Atributo <see cref="IAjustesDameListaTiposPedidoVenta.TipoPedidoVenta.Ggestado_des" /> del caso de uso)
        /// </summary>
        public string Ggestado_des { get; init; }

        /// <summary>
        /// The parameter order must match the call in AModeloDeRespuesta. All four values are
        /// strings, so swapping two of them still compiles but puts the values in the wrong fields.
        /// </summary>
        public AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta(string p_cod, string p_descrip, string p_ggestado_cod, string p_ggestado_des)
        {
            Cod = p_cod;
            Descrip = p_descrip;
            Ggestado_cod = p_ggestado_cod;
            Ggestado_des = p_ggestado_des;
        }

        /// <summary>
        /// Maps one use-case item to its response model. A null item gives null rather than an
        /// exception, so a list may hold null entries.
        /// </summary>
        public static AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta AModeloDeRespuesta(IAjustesDameListaTiposPedidoVenta.TipoPedidoVenta p_valor)
        {
            if (p_valor is not null)
            {
                // Arguments follow the constructor order: code, description, then the two Ggestado
                // values.
                return new AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta(p_valor.Cod, p_valor.Descrip, p_valor.Ggestado_cod, p_valor.Ggestado_des);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Alias of AModeloDeRespuesta. Both entry points must keep the same null handling.
        /// </summary>
        public static AjustesDameListaTiposPedidoVentaOkTipoPedidoVenta DeModeloDeCasoDeUso(IAjustesDameListaTiposPedidoVenta.TipoPedidoVenta p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
    }
}
