// Stand-in of the data layer's query helper: the one filter, order and page step every
// repository stand-in applies to its rows.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host;

public static class Consulta
{
    /// <summary>The rows that meet the condition, in the order asked, page <paramref name="p_pagina"/>
    /// (from 1) of <paramref name="p_elementos"/> rows; no page size is all rows.</summary>
    public static T[] Aplica<T>(IEnumerable<T> p_filas, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Pagina(p_filas, p_filtros, p_orden, p_pagina, p_elementos).Elementos.ToArray();

    /// <summary>As Aplica, with the numbers of the first, previous, next and last pages.</summary>
    public static ListadoPaginado<T> Pagina<T>(IEnumerable<T> p_filas, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        var filas = p_filas.Where(f => p_filtros?.Cumple(f!) ?? true);
        var todas = (p_orden?.Ordena(filas) ?? filas).ToArray();
        var pagina = Math.Max(p_pagina ?? 1, 1);
        var elementos = p_elementos is > 0 ? p_elementos.Value : Math.Max(todas.Length, 1);
        var ultima = Math.Max((todas.Length + elementos - 1) / elementos, 1);
        return new ListadoPaginado<T>(
            todas.Skip((pagina - 1) * elementos).Take(elementos).ToArray(),
            1,
            pagina > 1 ? Math.Min(pagina - 1, ultima) : null,
            pagina < ultima ? pagina + 1 : null,
            ultima);
    }
}
