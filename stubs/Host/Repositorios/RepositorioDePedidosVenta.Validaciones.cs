// Stand-in of the data layer: the lookups the validation of an order being edited reads (types,
// states, shipping methods, and the description, warehouse, price and delivery date of a line).
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDePedidosVenta
{
    public IRepositorioDeDocumentos.ResultadoValidacion DameDatosTipoDocum(string p_empgrupo_cod, string p_emp_cod, string p_clase, string p_ggpedtip_cod) =>
        Tipo(p_empgrupo_cod, p_ggpedtip_cod) is { } tipo
            ? new(true, tipo.Descrip)
            : new(false, $"El tipo de pedido {p_ggpedtip_cod} no existe");

    public IRepositorioDeDocumentos.ResultadoValidacion DameDatosTipoEstado(string p_empgrupo_cod, string p_emp_cod, string p_ggestado_cod) =>
        Estado(p_empgrupo_cod, p_emp_cod, p_ggestado_cod) is { } estado
            ? new(true, estado.Descrip)
            : new(false, $"El estado {p_ggestado_cod} no existe");

    public IRepositorioDeDocumentos.ResultadoValidacion DameDatosModoEnvio(string p_empgrupo_cod, string p_emp_cod, string p_ggmenvio_cod) =>
        ModosEnvio.FirstOrDefault(m => m.Empgrupo_cod == p_empgrupo_cod && m.Emp_cod == p_emp_cod && m.Ggmenvio_cod == p_ggmenvio_cod) is { } modo
            ? new(true, modo.Ggmenvio_des)
            : new(false, $"El modo de envío {p_ggmenvio_cod} no existe");

    /// <summary>An article the company does not have gives a line with no article.</summary>
    public IRepositorioDeDocumentos.LineaValida DameDatosLinea(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_pedido, string? p_gaart_cod, decimal? p_c_uni1)
    {
        var articulo = BuscaArticulo(p_empgrupo_cod, p_gaart_cod);
        if (articulo is null)
        {
            return new IRepositorioDeDocumentos.LineaValida(null, null, null, null, null, null);
        }
        var precio = Precio(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_pedido, articulo.Gaart_cod);
        var almacen = AlmacenDe(p_empgrupo_cod);
        return new IRepositorioDeDocumentos.LineaValida(articulo.Gaart_cod, articulo.Gaart_des, almacen?.Cod, almacen?.Descrip,
            precio?.Pr_precio, Entrega(p_f_pedido), null, p_c_uni1, precio?.Descuento);
    }

    public IRepositorioDeDocumentos.LineaValida DameDatosLineaFechaDocumento(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_pedido,
        IPedidosVentaValida.ValidacionPedido.ValidacionPedidoLinea p_linea) =>
        DameDatosLinea(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_pedido, p_linea.Gaart_cod, p_linea.C_uni1);

    public IRepositorioDeDocumentos.LineaValida DameDatosLineaEdicionFechaDocumento(string p_empgrupo_cod, string p_emp_cod, string p_clase, string p_ggpedtip_cod,
        int p_n_pedido, int p_ggclipr_cod, DateTime p_f_pedido, IPedidosVentaValida.ValidacionPedido.ValidacionPedidoLinea p_linea) =>
        DameDatosLinea(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_pedido, p_linea.Gaart_cod, p_linea.C_uni1) with { N_lin = p_linea.N_lin };

    public decimal? DamePrecioLinea(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_pedido, string? p_gaart_cod, decimal p_c_uni1) =>
        Precio(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_pedido, p_gaart_cod)?.Pr_precio;

    /// <summary>A line of a stored order after one field changed: a new article brings its own
    /// description, warehouse and price for the order's customer and date.</summary>
    public IRepositorioDeDocumentos.LineaValida ActualizaLineaValidacion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int? p_n_lin,
        IValidacionesActualizaLineaPedidoVenta.Campo p_campo, string? p_gaart_cod, string? p_descrip, DateTime? p_f_entrprev, decimal? p_c_uni1, decimal? p_pr_precio)
    {
        var pedido = Busca(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido)!;
        var datos = DameDatosLinea(p_empgrupo_cod, p_emp_cod, pedido.Ggclipr_cod, pedido.F_ped, p_gaart_cod, p_c_uni1);
        return p_campo switch
        {
            IValidacionesActualizaLineaPedidoVenta.Campo.Gaart_cod => datos with { N_lin = p_n_lin },
            IValidacionesActualizaLineaPedidoVenta.Campo.C_uni1 => new(p_gaart_cod, p_descrip ?? datos.Descrip, datos.Gaalmnom_cod, datos.Gaalmnom_des, datos.Pr_precio, p_f_entrprev ?? datos.F_entrprev, p_n_lin, p_c_uni1, datos.Pj_dtomed),
            _ => new(p_gaart_cod, p_descrip ?? datos.Descrip, datos.Gaalmnom_cod, datos.Gaalmnom_des, p_pr_precio, p_f_entrprev, p_n_lin, p_c_uni1),
        };
    }

    public IRepositorioDeDocumentos.LineaValida DameLineaValidacion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido,
        IValidacionesCreaLineaPedidoVenta.Campo p_campo, string p_gaart_cod, string p_descrip, DateTime? p_f_entrprev, decimal p_c_uni1, decimal p_pr_precio) =>
        ActualizaLineaValidacion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, null,
            p_campo switch
            {
                IValidacionesCreaLineaPedidoVenta.Campo.Gaart_cod => IValidacionesActualizaLineaPedidoVenta.Campo.Gaart_cod,
                IValidacionesCreaLineaPedidoVenta.Campo.C_uni1 => IValidacionesActualizaLineaPedidoVenta.Campo.C_uni1,
                IValidacionesCreaLineaPedidoVenta.Campo.Pr_precio => IValidacionesActualizaLineaPedidoVenta.Campo.Pr_precio,
                _ => IValidacionesActualizaLineaPedidoVenta.Campo.F_entrprev,
            },
            p_gaart_cod, p_descrip, p_f_entrprev, p_c_uni1, p_pr_precio);
}
