// Stand-in of the data layer: the shopping carts ("items_carrito"), one per user and company. A
// line takes the price and discount of the user's customer (else the company's general price) from
// the article prices; the cart's totals are worked out from its lines.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Modulo.B2B.CasosDeUso;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Host.Repositorios;

public partial class RepositorioDeCarritos(ContextoSPYROVA p_bd, IRepositorioDeSeccionesAjustes p_ajustes) : IRepositorioDeCarritos
{
    /// <summary>Tax rate applied to the cart's lines, per cent.</summary>
    private const decimal PorcentajeImpuesto = 21m;

    private List<ItemCarrito> Items => p_bd.Tabla<ItemCarrito>("items_carrito");

    private List<Articulo> Articulos => p_bd.Tabla<Articulo>("articulos");

    private List<PrecioArticulo> Precios => p_bd.Tabla<PrecioArticulo>("precios_articulo");

    private List<IRepositorioDeMonedas.Moneda> Monedas => p_bd.Tabla<IRepositorioDeMonedas.Moneda>("monedas");

    public IRepositorioDeCarritos.Carrito DameCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id)
    {
        var items = DelCarrito(p_empgrupo_cod, p_emp_cod, p_id).ToArray();
        // The currency of the lines, else the one of the company's general prices.
        var moneda = Moneda(items.FirstOrDefault()?.Monedas_cod
            ?? Precios.FirstOrDefault(p => p.Empgrupo_cod == p_empgrupo_cod && p.Emp_cod == p_emp_cod && p.Ggclipr_cod == null)?.Monedas_cod);
        var lineas = items.Sum(Importe);
        var impuesto = Importes.Porcentaje(lineas, PorcentajeImpuesto);
        return new IRepositorioDeCarritos.Carrito(moneda?.Cod, moneda?.Descrip, moneda?.Cod, lineas, 0m, impuesto, 0m, lineas + impuesto);
    }

    public IEnumerable<IRepositorioDeCarritos.Item> DameListaItems(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(DelCarrito(p_empgrupo_cod, p_emp_cod, p_id).Select(AModelo), p_filtros, p_orden, p_pagina, p_elementos);

    public IEnumerable<IRepositorioDeCarritos.Item> DameListaItems(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int limit, int page) =>
        Consulta.Aplica(DelCarrito(p_empgrupo_cod, p_emp_cod, p_id).Select(AModelo), null, null, page, limit);

    public IRepositorioDeCarritos.Item? DameFichaItem(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item) =>
        Busca(p_empgrupo_cod, p_emp_cod, p_id, p_n_item) is { } item ? AModelo(item) : null;

    public int CreaCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, string p_gaart_cod, decimal p_c_uni1)
    {
        if (p_c_uni1 <= 0)
            throw new ParametrosIncorrectosException($"La cantidad del artículo {p_gaart_cod} debe ser mayor que cero");
        var articulo = Articulos.First(a => a.Empgrupo_cod == p_empgrupo_cod && a.Gaart_cod == p_gaart_cod);
        var precio = Precio(p_empgrupo_cod, p_emp_cod, p_id, p_gaart_cod);
        var item = new ItemCarrito
        {
            Empgrupo_cod = p_empgrupo_cod,
            Emp_cod = p_emp_cod,
            Email = Email(p_id),
            N_item = DelCarrito(p_empgrupo_cod, p_emp_cod, p_id).Select(i => i.N_item).DefaultIfEmpty(0).Max() + 1,
            Gaart_cod = articulo.Gaart_cod,
            Descrip = articulo.Gaart_des,
            C_uni1 = p_c_uni1,
            Pr_precio = precio.Pr_precio,
            Pj_dtomed = precio.Descuento,
            F_entrprev = DateTime.Today.AddDays(7),
            Monedas_cod = precio.Monedas_cod,
        };
        Items.Add(item);
        return item.N_item;
    }

    /// <summary>Applies the patch to the stored line; the quantity must stay above zero and the
    /// article, user and number cannot change.</summary>
    public void ActualizaItemCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item, JsonPatchOperacion[] p_peticion)
    {
        var item = Busca(p_empgrupo_cod, p_emp_cod, p_id, p_n_item)
            ?? throw new NoExisteException($"No existe la línea {p_n_item} del carrito");
        ItemCarrito nuevo;
        try
        {
            nuevo = p_peticion.Aplica(Copia(item));
        }
        catch (Exception e) when (e is InvalidOperationException or InvalidCastException or FormatException or ArgumentException or OverflowException)
        {
            throw new ParametrosIncorrectosException($"No se puede aplicar el JSON patch: {e.Message}");
        }
        if (nuevo is null || nuevo.N_item != item.N_item || nuevo.Gaart_cod != item.Gaart_cod || nuevo.Email != item.Email
            || nuevo.Empgrupo_cod != item.Empgrupo_cod || nuevo.Emp_cod != item.Emp_cod || nuevo.Monedas_cod != item.Monedas_cod)
            throw new ParametrosIncorrectosException("Sólo se puede cambiar la cantidad, el precio, el descuento, la descripción y la fecha de entrega de una línea del carrito");
        if (nuevo.C_uni1 <= 0)
            throw new ParametrosIncorrectosException($"La cantidad de la línea {p_n_item} debe ser mayor que cero");
        Items[Items.IndexOf(item)] = nuevo;
    }

    public void BorraItemCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item) =>
        Items.Remove(Busca(p_empgrupo_cod, p_emp_cod, p_id, p_n_item) ?? throw new NoExisteException($"No existe la línea {p_n_item} del carrito"));

    public void VaciaCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id) =>
        Items.RemoveAll(i => i.Empgrupo_cod == p_empgrupo_cod && i.Emp_cod == p_emp_cod && i.Email == Email(p_id));

    private static string Email(IdUsuario p_id) => p_id.Email.ToString().Trim().ToLowerInvariant();

    private IEnumerable<ItemCarrito> DelCarrito(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id)
    {
        var email = Email(p_id);
        return Items.Where(i => i.Empgrupo_cod == p_empgrupo_cod && i.Emp_cod == p_emp_cod && i.Email == email).OrderBy(i => i.N_item).ToArray();
    }

    private ItemCarrito? Busca(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item) =>
        DelCarrito(p_empgrupo_cod, p_emp_cod, p_id).FirstOrDefault(i => i.N_item == p_n_item);

    /// <summary>The customer of the cart's user (the customer code of a C user), if any.</summary>
    private int? Cliente(IdUsuario p_id)
    {
        var email = Email(p_id);
        var usuario = p_bd.Tabla<Usuario>("usuarios").FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
        return usuario?.Tip_user == "C" && int.TryParse(usuario.Xxx_cod, out var codigo) ? codigo : null;
    }

    /// <summary>The customer's own price of the article in the company, else the general one.</summary>
    private PrecioArticulo Precio(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, string p_gaart_cod)
    {
        var cliente = Cliente(p_id);
        var delArticulo = Precios.Where(p => p.Empgrupo_cod == p_empgrupo_cod && p.Emp_cod == p_emp_cod && p.Gaart_cod == p_gaart_cod).ToArray();
        return delArticulo.FirstOrDefault(p => cliente != null && p.Ggclipr_cod == cliente)
            ?? delArticulo.FirstOrDefault(p => p.Ggclipr_cod == null)
            ?? throw new NoPermitidoException($"El artículo {p_gaart_cod} no tiene precio en la empresa {p_emp_cod}");
    }

    private IRepositorioDeMonedas.Moneda? Moneda(string? p_monedas_cod) => Monedas.FirstOrDefault(m => m.Cod == p_monedas_cod);

    private static decimal PrecioNeto(ItemCarrito p_item) => Importes.DeLinea(1, p_item.Pr_precio, p_item.Pj_dtomed);

    private static decimal Importe(ItemCarrito p_item) => Importes.DeLinea(p_item.C_uni1, p_item.Pr_precio, p_item.Pj_dtomed);

    private static ItemCarrito Copia(ItemCarrito p_item) => new()
    {
        Empgrupo_cod = p_item.Empgrupo_cod, Emp_cod = p_item.Emp_cod, Email = p_item.Email, N_item = p_item.N_item, Gaart_cod = p_item.Gaart_cod,
        Descrip = p_item.Descrip, C_uni1 = p_item.C_uni1, Pr_precio = p_item.Pr_precio, Pj_dtomed = p_item.Pj_dtomed, F_entrprev = p_item.F_entrprev,
        Monedas_cod = p_item.Monedas_cod,
    };

    private IRepositorioDeCarritos.Item AModelo(ItemCarrito p_item)
    {
        var moneda = Moneda(p_item.Monedas_cod);
        return new IRepositorioDeCarritos.Item(p_item.N_item, p_item.Gaart_cod,
            Articulos.FirstOrDefault(a => a.Empgrupo_cod == p_item.Empgrupo_cod && a.Gaart_cod == p_item.Gaart_cod)?.Gaart_des,
            p_item.Descrip, p_item.C_uni1, "UD", "Unidades", p_item.Pr_precio, p_item.Pj_dtomed, Importe(p_item), p_item.F_entrprev,
            PrecioNeto(p_item), p_item.Monedas_cod, moneda?.Descrip, moneda?.Cod);
    }
}
