using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

public interface IPedidosVentaValida
{
    Pedido Ejecuta(string p_empgrupo_cod, string p_emp_cod, ValidacionPedido p_pedido, JsonPatchOperacion[] p_operaciones);

    JsonPatchOperacion[] EjecutaJsonPatch(string p_empgrupo_cod, string p_emp_cod, ValidacionPedido p_pedido, JsonPatchOperacion[] p_operaciones);

    /// <summary>The order as the client holds it while editing.</summary>
    public record ValidacionPedido(string Ggpedtip_cod, int? N_pedido, int Ggclipr_cod, DateTime F_pedido, string? Ggestado_cod, string? Ggmenvio_cod, ValidacionPedido.PedidoPortPag Portpag, string? Atte, string? Su_ref_ped, string? Comentario, ValidacionPedido.ValidacionPedidoLinea[]? Lineas)
    {
        /// <summary>The shipping-cost terms; the validation maps them by the names of another
        /// version (VERIFICADO …), each the same member as its counterpart.</summary>
        public enum PedidoPortPag { Pagados, Debidos, Cargados, Sin_determinar, VERIFICADO = Pagados, SC_PAGO_PREVIO = Debidos, SC_COBRO_TARJETA = Cargados, SC_IMPAGADO = Sin_determinar }

        /// <summary>A line; a new line sent as a patch value is read into an empty one.</summary>
        public record ValidacionPedidoLinea(int? N_lin, string? Gaart_cod, string? Descrip, string? Gaalmnom_cod, decimal C_uni1, decimal? Pr_precio, decimal? Pj_dtomed, DateTime? F_entrprev)
        {
            public ValidacionPedidoLinea() : this(null, null, null, null, 0, null, null, null)
            {
            }
        }
    }

    /// <summary>The order once the operations are applied.</summary>
    public record Pedido(string Ggpedtip_cod, string? Ggpedtip_des, int? N_pedido, int Ggclipr_cod, string? Ggclipr_nom, DateTime F_pedido, string? Ggestado_cod, string? Ggestado_des, string? Ggmenvio_cod, string? Ggmenvio_des, Pedido.PedidoPortPag Portpag, string? Atte, string? Su_ref_ped, string? Comentario, Pedido.PedidoLinea[] Lineas)
    {
        /// <summary>The shipping-cost terms; the validation maps them by the names of another
        /// version (VERIFICADO …), each the same member as its counterpart.</summary>
        public enum PedidoPortPag { Pagados, Debidos, Cargados, Sin_determinar, VERIFICADO = Pagados, SC_PAGO_PREVIO = Debidos, SC_COBRO_TARJETA = Cargados, SC_IMPAGADO = Sin_determinar }

        public record PedidoLinea(string? Gaart_cod, string? Descrip, string? Gaalmnom_cod, string? Gaalmnom_des, decimal C_uni1, decimal? Pr_precio, decimal? Pj_dtomed, DateTime? F_entrprev);
    }
}
