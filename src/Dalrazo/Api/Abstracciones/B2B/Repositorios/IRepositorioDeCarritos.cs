using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>The shopping carts: one per user and company, its lines priced for the user's customer.</summary>
public partial interface IRepositorioDeCarritos
{
    Carrito DameCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id);

    IEnumerable<Item> DameListaItems(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>Page <paramref name="page"/> (from 1) of <paramref name="limit"/> lines.</summary>
    IEnumerable<Item> DameListaItems(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int limit, int page);

    /// <summary>The line, or null.</summary>
    Item? DameFichaItem(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item);

    /// <summary>Adds a line of the article and answers its number.</summary>
    int CreaCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, string p_gaart_cod, decimal p_c_uni1);

    void ActualizaItemCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item, JsonPatchOperacion[] p_peticion);

    void BorraItemCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item);

    void VaciaCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id);

    /// <summary>Makes a sales order of the cart's lines, of the order type of the cart's offer
    /// type, shipped to the customer's address given (else its delivery address), empties the cart
    /// and answers the order's key.</summary>
    PedidoConfirmado ConfirmaCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, string p_comentario, string p_rsocdir_cod, string p_su_ref_ped);

    public record Carrito(string Monedas_cod, string Monedas_des, string Monedas_iso, decimal Importe_lineas, decimal? Importe_dto, decimal? Importe_impuesto, decimal Importe_rec, decimal Importe_total);

    public record PedidoConfirmado(string Ggpedtip_cod, int N_pedido);

    public record Item(int N_item, string Gaart_cod, string Gaart_des, string Descrip, decimal C_uni1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio, decimal? Pj_dtomed, decimal Importe, DateTime? F_entrprev, decimal Pr_neto, string Monedas_cod, string Monedas_des, string Monedas_iso);
}
