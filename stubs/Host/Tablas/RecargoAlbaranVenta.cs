// Stand-in of the ERP's sales delivery note surcharges table ("recargos_albaranes_venta"): the
// same columns as its discounts, a percentage over the amount of the note's lines.
namespace Dalrazo.Api.Host.Tablas;

public class RecargoAlbaranVenta : DescuentoAlbaranVenta;
