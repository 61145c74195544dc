/*
 * Takes in one call the header fields, an optional shipping address, an optional billing address
 * and an array of lines, and returns an order header with its number and totals. Nested records
 * carry the addresses and the lines, and the result has its own shipping-cost enum under Pedido.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

public interface IPedidosVentaCrea
{
    Pedido Ejecuta(string p_empgrupo_cod, string p_emp_cod, bool p_auditar, string p_ggpedtip_cod, int p_ggclipr_cod, DateTime? p_f_pedido, string? p_ggestado_cod, string? p_ggmenvio_cod, PedidoPortPag p_portpag, string? p_atte, string? p_su_ref_ped, string? p_comentario, PedidoDireccionEnvio? p_dirEnvio, PedidoDireccionFactura? p_dirFactura, PedidoLinea[] p_lineas);

    /// <summary>
    /// Pagados is 0 and Debidos is 1 here, the reverse of the other order enums, so the same number
    /// stands for different terms across these types.
    /// </summary>
    public enum PedidoPortPag { Pagados, Debidos, Cargados, Sin_determinar }

    /// <summary>
    /// The shipping and billing address records have identical fields but are distinct types, so
    /// one cannot be passed in place of the other.
    /// </summary>
    public record PedidoDireccionEnvio(string? Rsocdir_cod, string? Rsocdir_nom, string? Dir, string? Cod_postal, string? Poblac_cod, string? Poblac_nom, string? Provi_cod, string? Provi_nom, string? Paises_cod, string? Paises_nom, string? Telefono, Dalrazo.Modelos.Email? Email, string? Telefax);

    public record PedidoDireccionFactura(string? Rsocdir_cod, string? Rsocdir_nom, string? Dir, string? Cod_postal, string? Poblac_cod, string? Poblac_nom, string? Provi_cod, string? Provi_nom, string? Paises_cod, string? Paises_nom, string? Telefono, Dalrazo.Modelos.Email? Email, string? Telefax);

    /// <summary>
    /// A line needs only the article code and the quantity; the description, warehouse, price,
    /// discount, reason and date are nullable.
    /// </summary>
    public record PedidoLinea(string Gaart_cod, string? Descrip, string? Gaalmnom_cod, decimal C_uni1, decimal? Pr_precio, decimal? Pj_dtomed, string? Motivo, DateTime? F_entrprev);

    public record Pedido(string Ggpedtip_cod, string Ggpedtip_des, int N_pedido, int Ggclipr_cod, string Ggclipr_nom, int? Gvagente_cod, string Gvagente_nom, DateTime F_pedido, string Ggestado_cod, string Ggestado_des, string Rsocial_cod, string Rsocial_nom, string Monedas_cod, string Monedas_des, string Ggmenvio_cod, string Ggmenvio_des, Pedido.PedidoPortPag Portpag, string? Atte, decimal Importe_lineas, decimal Importe_dto, decimal Importe_impu, decimal Importe_total, string? Hist_sn, string? Su_ref_ped, string? ClasifCli1, string? ClasifCli2, string? ClasifCli3, string? Comentario, decimal Importe_rec, string? Monedas_iso)
    {
        public enum PedidoPortPag { Pagados, Debidos, Cargados, Sin_determinar }
    }
}
