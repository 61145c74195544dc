// Stand-in of the ERP's sales invoice surcharges table ("recargos_facturas_venta"): the same
// columns as its discounts, a percentage over the amount of the invoice's lines.
namespace Dalrazo.Api.Host.Tablas;

public class RecargoFacturaVenta : DescuentoFacturaVenta;
