// Stand-in of the data layer's side of the list filters: the classification set-up
// (filtros_clasificaciones, and clasificaciones_articulo for the articles' values) and the codes
// with their descriptions that a list's own rows hold (types, states). Each filter repository
// stand-in reads through these on every call.
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public static class FiltrosDeListas
{
    /// <summary>One row per value of each classification type of the kind (CLIENTE, PROVEEDOR,
    /// ARTICULO) in the company group, by field and description.</summary>
    public static IEnumerable<FiltroClasificacion> Clasificaciones(ContextoSPYROVA p_bd, string p_clase, string p_empgrupo_cod)
    {
        var tipos = p_bd.Tabla<FiltroClasificacion>("filtros_clasificaciones").Where(f => f.Clase == p_clase && f.Empgrupo_cod == p_empgrupo_cod);
        var filas = p_clase == "ARTICULO"
            ? tipos.SelectMany(t => p_bd.Tabla<ClasificacionArticulo>("clasificaciones_articulo")
                .Where(c => c.Empgrupo_cod == p_empgrupo_cod && c.Gaclatip_cod == t.Ggclatip_cod)
                .Select(c => new FiltroClasificacion
                {
                    Clase = t.Clase, Empgrupo_cod = t.Empgrupo_cod, Campo = "clasifProd" + c.Clasif, Ggclatip_cod = t.Ggclatip_cod,
                    Descripcion = t.Descripcion, Ggclatip_pad = t.Ggclatip_pad, Num_sn = t.Num_sn, N_digitos = t.N_digitos, N_decim = t.N_decim,
                    Ggclasif_cod = c.Gaclasif_cod, Descrip = c.Gaclasif_des,
                }))
            : tipos.Where(t => t.Ggclasif_cod is not null);
        return filas.OrderBy(f => f.Campo).ThenBy(f => f.Descrip).ToArray();
    }

    /// <summary>The values of one classification field (its API name, ignoring case), as T(code,
    /// description, parent value), filtered and paged.</summary>
    public static T[] Valores<T>(ContextoSPYROVA p_bd, string p_clase, string p_empgrupo_cod, string p_campo, Condicion? p_filtros, int? p_pagina, int? p_elementos, Func<string, string, string?, T> p_crea) =>
        Consulta.Aplica(
            Clasificaciones(p_bd, p_clase, p_empgrupo_cod)
                .Where(f => string.Equals(f.Campo, p_campo, StringComparison.OrdinalIgnoreCase))
                .Select(f => p_crea(f.Ggclasif_cod!, f.Descrip ?? "", f.Ggclasif_pad)),
            p_filtros, null, p_pagina, p_elementos);

    /// <summary>The distinct codes with their descriptions, as T(code, description), filtered,
    /// ordered and paged.</summary>
    public static T[] Codigos<T>(IEnumerable<(string? Cod, string? Descrip)> p_pares, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos, Func<string, string, T> p_crea) =>
        Consulta.Aplica(
            p_pares.Where(p => !string.IsNullOrEmpty(p.Cod)).DistinctBy(p => p.Cod).Select(p => p_crea(p.Cod!, p.Descrip ?? "")),
            p_filtros, p_orden, p_pagina, p_elementos);
}
