// Stand-in of the data layer's purchase side shared by the supplier and purchase-document
// repositories: who the request's user may see, and the amounts of a purchase document computed
// from its lines, discounts and surcharges.
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;

namespace Dalrazo.Api.Host;

public static class Compras
{
    /// <summary>An administrator sees every supplier; a supplier only itself; no one else any.</summary>
    public static bool PuedeVerProveedor(this UsuarioDePeticion? p_usuario, int p_ggclipr_cod) =>
        p_usuario?.Perfil switch
        {
            "AD" => true,
            "P" => p_usuario.Xxx_cod == p_ggclipr_cod,
            _ => false,
        };

    /// <summary>The documents of the company that the user may see.</summary>
    public static IEnumerable<T> Visibles<T>(this IEnumerable<T> p_docs, string p_empgrupo_cod, string p_emp_cod, UsuarioDePeticion? p_usuario) where T : DocumentoCompra =>
        p_docs.Where(d => d.Empgrupo_cod == p_empgrupo_cod && d.Emp_cod == p_emp_cod && p_usuario.PuedeVerProveedor(d.Ggclipr_cod));

    /// <summary>The document of the key, or null.</summary>
    public static T? Busca<T>(this IEnumerable<T> p_docs, string p_empgrupo_cod, string p_emp_cod, string p_doctip_cod, int p_n_doc) where T : DocumentoCompra =>
        p_docs.FirstOrDefault(d => d.Empgrupo_cod == p_empgrupo_cod && d.Emp_cod == p_emp_cod && d.Doctip_cod == p_doctip_cod && d.N_doc == p_n_doc);

    public enum Acceso { NoExiste, NoPermitido, Correcto }

    /// <summary>Whether the document exists and the request's user may see it.</summary>
    public static Acceso Verifica(this DocumentoCompra? p_doc, IHttpContextAccessor p_http) =>
        p_doc is null ? Acceso.NoExiste : p_http.Usuario().PuedeVerProveedor(p_doc.Ggclipr_cod) ? Acceso.Correcto : Acceso.NoPermitido;

    /// <summary>Each discount or surcharge (p_clase "descuentos" or "recargos") with its base (the lines' amount) and its amount.</summary>
    public static IEnumerable<(DescuentoCompra Fila, decimal Base, decimal Importe)> DescuentosORecargos(ContextoSPYROVA p_bd, string p_tabla, string p_clase, DocumentoCompra p_doc)
    {
        var lineas = p_bd.Tabla<LineaCompra>(p_tabla + "_lineas").De(p_doc).Sum(l => l.Importe);
        return p_bd.Tabla<DescuentoCompra>(p_tabla + "_" + p_clase).De(p_doc).Select(d => (d, lineas, Host.Importes.Porcentaje(lineas, d.Pj_dto))).ToArray();
    }

    public record Importes(decimal Lineas, decimal Dto, decimal Rec, decimal Impu, decimal Total);

    /// <summary>The rows of a detail table that belong to the document.</summary>
    public static IEnumerable<T> De<T>(this List<T> p_filas, DocumentoCompra p_doc) where T : IDetalleCompra =>
        p_filas.Where(f => f.Empgrupo_cod == p_doc.Empgrupo_cod && f.Emp_cod == p_doc.Emp_cod && f.Doctip_cod == p_doc.Doctip_cod && f.N_doc == p_doc.N_doc);

    /// <summary>Lines, then discounts and surcharges as rates on the lines, then tax on the rest.</summary>
    public static Importes Calcula(ContextoSPYROVA p_bd, string p_tabla, DocumentoCompra p_doc)
    {
        var lineas = p_bd.Tabla<LineaCompra>(p_tabla + "_lineas").De(p_doc).Sum(l => l.Importe);
        var dto = DescuentosORecargos(p_bd, p_tabla, "descuentos", p_doc).Sum(d => d.Importe);
        var rec = DescuentosORecargos(p_bd, p_tabla, "recargos", p_doc).Sum(d => d.Importe);
        var impu = Host.Importes.Porcentaje(lineas - dto + rec, p_doc.Pj_impu);
        return new Importes(lineas, dto, rec, impu, lineas - dto + rec + impu);
    }

    public static string? DescripcionMoneda(ContextoSPYROVA p_bd, string? p_monedas_cod) =>
        p_bd.Tabla<IRepositorioDeMonedas.Moneda>("monedas").FirstOrDefault(m => m.Cod == p_monedas_cod)?.Descrip;

    public static string? DescripcionArticulo(ContextoSPYROVA p_bd, string p_empgrupo_cod, string p_gaart_cod) =>
        p_bd.Tabla<Articulo>("articulos").FirstOrDefault(a => a.Empgrupo_cod == p_empgrupo_cod && a.Gaart_cod == p_gaart_cod)?.Gaart_des;

    public static Proveedor? Proveedor(ContextoSPYROVA p_bd, string p_empgrupo_cod, int p_ggclipr_cod) =>
        p_bd.Tabla<Proveedor>("proveedores").FirstOrDefault(p => p.Empgrupo_cod == p_empgrupo_cod && p.Ggclipr_cod == p_ggclipr_cod);
}
