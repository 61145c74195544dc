/*
 * Declares the sales order repository. Verificapedido and VerificaLinea take a Permite and answer
 * a VerificacionPedido. The reads return orders, lines, addresses, discounts and surcharges. The
 * writes create, patch with JsonPatchOperacion lists, delete and copy. The validation methods
 * return IRepositorioDeDocumentos results for lines being typed in. Both enums give one value
 * several names; an alias equals its base member, so a switch may list only one of them, and
 * ToString may print any of the names.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>Sales orders ("PED" documents): header, lines, addresses, discounts and surcharges.</summary>
public partial interface IRepositorioDePedidosVenta
{
    /// <summary>What the user wants to do with the order; each spelling the callers use.</summary>
    public enum Permite
    {
        /// <summary>
        /// The base values are 0 to 4 in this order, and each alias below takes one of them.
        /// Inserting a member here renumbers every later member and its aliases.
        /// </summary>
        Lectura, Escritura, Borrar, Copiar, Todos,
        /// <summary>
        /// All three equal Lectura (0), so no comparison can tell them from Lectura or from each
        /// other.
        /// </summary>
        Consulta = Lectura, Consultar = Lectura, Ficha = Lectura,
        /// <summary>
        /// Both equal Escritura (1).
        /// </summary>
        Modifica = Escritura, Escription = Escritura,
    }

    /// <summary>The answer of a check; each spelling the callers use.</summary>
    public enum VerificacionPedido
    {
        /// <summary>
        /// Ok is 0, the type's default, so a VerificacionPedido left unassigned reads as Ok.
        /// NoExiste is 1 and NoPermitido is 2.
        /// </summary>
        Ok, NoExiste, NoPermitido,
        /// <summary>
        /// These three are all Ok, which is what a check that passes returns.
        /// </summary>
        EsValido = Ok, Correcto = Ok, Permite = Ok,
        PedidoNoExiste = NoExiste,
        /// <summary>
        /// These four names are all NoPermitido (2), including NoPermiteInsercion.
        /// </summary>
        NoPermitida = NoPermitido, NoEstaPermitido = NoPermitido, NoPermiteInsercion = NoPermitido, PedidoNoPermitido = NoPermitido,
    }

    VerificacionPedido Verificapedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Permite p_permite = Permite.Todos);

    VerificacionPedido VerificaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin, Permite p_permite);

    /// <summary>
    /// Unlike the other lists, this one returns a ListadoPaginado and accepts a null filter and
    /// order.
    /// </summary>
    ListadoPaginado<Pedido> DameListaPedidos(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    Pedido DameFichaPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido);

    /// <summary>
    /// Returns, for the customer, the type, date, state, currency and the delivery and billing
    /// address codes; either address code may be null.
    /// </summary>
    PedidosCargaInicial CargaInicial(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod);

    void ActualizaPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, JsonPatchOperacion[] p_peticion);

    void BorraPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido);

    /// <summary>
    /// Returns the new order for p_ggclipr_cod dated p_f_ped; p_recalcula is passed through to
    /// choose how prices and discounts are treated.
    /// </summary>
    Pedido CopiaPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_ggclipr_cod, DateTime p_f_ped, IPedidosVentaCopia.RecalculaPreciosYDescuentos p_recalcula);

    IEnumerable<Linea> DameListaLineas(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Linea DameFichaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin);

    /// <summary>Adds a line and answers its number; price and discount come from the customer's prices when not given.</summary>
    int CreaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, string p_gaart_cod, string? p_descrip, string? p_gaalmnom_cod, decimal p_c_uni1, decimal? p_pr_precio, decimal? p_pj_dtomed, DateTime? p_f_entrprev, string? p_motivo);

    void ActualizaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin, JsonPatchOperacion[] p_peticion);

    void BorraLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin);

    IEnumerable<Direccion> DameListaDirecciones(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The address of a kind ("ENV", "FAC"), or null.</summary>
    Direccion? DameFichaDeDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, string p_tipo);

    /// <summary>
    /// The address is picked by p_tipo, the same key DameFichaDeDireccion uses.
    /// </summary>
    void ActualizaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, string p_tipo, JsonPatchOperacion[] p_peticion);

    /// <summary>
    /// Discounts and surcharges share the Descuento record, so a change to it affects both lists.
    /// </summary>
    IEnumerable<Descuento> DameListaDescuentos(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>A new order header with the next number of its type; answers the number.</summary>
    int CreaPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_ggclipr_cod, DateTime p_f_pedido, string? p_ggestado_cod, string? p_ggmenvio_cod, string p_portpag, string? p_atte, string? p_su_ref_ped, string? p_comentario);

    /// <summary>Adds the address of a kind ("ENV", "FAC") to an order.</summary>
    void CreaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Direccion p_direccion);

    IEnumerable<Descuento> DameListaRecargos(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    // Validation of an order being edited.

    IRepositorioDeDocumentos.ResultadoValidacion DameDatosTipoDocum(string p_empgrupo_cod, string p_emp_cod, string p_clase, string p_ggpedtip_cod);

    /// <summary>
    /// Checks an order state code, as DameDatosTipoDocum does for a document type.
    /// </summary>
    IRepositorioDeDocumentos.ResultadoValidacion DameDatosTipoEstado(string p_empgrupo_cod, string p_emp_cod, string p_ggestado_cod);

    /// <summary>
    /// Checks a shipping mode code.
    /// </summary>
    IRepositorioDeDocumentos.ResultadoValidacion DameDatosModoEnvio(string p_empgrupo_cod, string p_emp_cod, string p_ggmenvio_cod);

    /// <summary>Description, warehouse, price and delivery date of an article for the customer at a date.</summary>
    IRepositorioDeDocumentos.LineaValida DameDatosLinea(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_pedido, string? p_gaart_cod, decimal? p_c_uni1);

    /// <summary>
    /// Takes the whole line being validated instead of an article and a quantity.
    /// </summary>
    IRepositorioDeDocumentos.LineaValida DameDatosLineaFechaDocumento(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_pedido, IPedidosVentaValida.ValidacionPedido.ValidacionPedidoLinea p_linea);

    /// <summary>
    /// Adds the class, type and number of a stored order to what DameDatosLineaFechaDocumento
    /// takes.
    /// </summary>
    IRepositorioDeDocumentos.LineaValida DameDatosLineaEdicionFechaDocumento(string p_empgrupo_cod, string p_emp_cod, string p_clase, string p_ggpedtip_cod, int p_n_pedido, int p_ggclipr_cod, DateTime p_f_pedido, IPedidosVentaValida.ValidacionPedido.ValidacionPedidoLinea p_linea);

    /// <summary>
    /// A null answer means no price; the article code may itself be null.
    /// </summary>
    decimal? DamePrecioLinea(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_pedido, string? p_gaart_cod, decimal p_c_uni1);

    /// <summary>A line of a stored order (or a new one when p_n_lin is null) recomputed after a change of p_campo.</summary>
    IRepositorioDeDocumentos.LineaValida ActualizaLineaValidacion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int? p_n_lin, IValidacionesActualizaLineaPedidoVenta.Campo p_campo, string? p_gaart_cod, string? p_descrip, DateTime? p_f_entrprev, decimal? p_c_uni1, decimal? p_pr_precio);

    /// <summary>
    /// Unlike ActualizaLineaValidacion, this needs a quantity and price and takes no line number.
    /// Its Campo enum comes from the create validations.
    /// </summary>
    IRepositorioDeDocumentos.LineaValida DameLineaValidacion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, IValidacionesCreaLineaPedidoVenta.Campo p_campo, string p_gaart_cod, string p_descrip, DateTime? p_f_entrprev, decimal p_c_uni1, decimal p_pr_precio);

    /// <summary>
    /// Positional record: Importe_rec and Monedas_iso come after Comentario, so any construction by
    /// position must keep this order.
    /// </summary>
    public record Pedido(string Ggpedtip_cod, string Ggpedtip_des, int N_pedido, int Ggclipr_cod, string Ggclipr_nom, int? Gvagente_cod, string Gvagente_nom, DateTime F_ped, string Ggestado_cod, string Ggestado_des, string Rsocial_cod, string Rsocial_nom, string Monedas_cod, string Monedas_des, string Ggmenvio_cod, string Ggmenvio_des, string Portpag, string? Atte, decimal Importe_lineas, decimal Importe_dto, decimal Importe_impu, decimal Importe_total, string? Hist_sn, string? Su_ref_ped, string? ClasifCli1, string? ClasifCli2, string? ClasifCli3, string? Comentario, decimal Importe_rec, string? Monedas_iso);

    /// <summary>
    /// Rsocdir_env and Rsocdir_fac are the only nullable fields here.
    /// </summary>
    public record PedidosCargaInicial(string Ggpedtip_cod, string Ggpedtip_des, string Ggclipr_nom, DateTime F_pedido, string? Rsocdir_env, string? Rsocdir_fac, string Ggestado_cod, string Ggestado_des, string Monedas_cod, string Monedas_des, string Monedas_iso);

    /// <summary>
    /// Motivo sits before Importe, so positional construction must follow this order.
    /// Disponibilidad and F_disponible describe stock.
    /// </summary>
    public record Linea(int N_lin, string Gaart_cod, string Gaart_des, string? Descrip, string? Gaalmnom_cod, string? Gaalmnom_des, decimal C_uni1, decimal? C_serv1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio, decimal? Pj_dtomed, string? Motivo, decimal Importe, DateTime? F_entrprev, string? Hist_sn, string Disponibilidad, DateTime? F_disponible, string Monedas_cod, string? Monedas_des, string? Monedas_iso);

    /// <summary>
    /// Only Tipo is required, because the same record is both read back and passed to
    /// CreaDireccion.
    /// </summary>
    public record Direccion(string Tipo, string? Rsocdir_cod, string? Rsocdir_nom, string? Dir, string? Cod_postal, string? Poblac_cod, string? Poblac_nom, string? Provi_cod, string? Provi_nom, string? Paises_cod, string? Paises_nom, string? Telefono, string? Email, string? Telefax);

    /// <summary>
    /// Shared by DameListaDescuentos and DameListaRecargos.
    /// </summary>
    public record Descuento(string Ggdtotip_cod, string Ggdtotip_des, decimal Base, decimal Pj_dto, decimal Importe, string Monedas_cod, string Monedas_des, string Monedas_iso);
}
