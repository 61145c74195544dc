// Stand-in of the data layer: provinces, with their country's name.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeProvincias(ContextoSPYROVA p_bd) : IRepositorioDeProvincias
{
    // Filters and order use the columns' names (paises_cod, paises_nom, provi_cod, provi_nom).
    private record Fila(string Paises_cod, string? Paises_nom, string Provi_cod, string Provi_nom);

    public IEnumerable<IRepositorioDeProvincias.Provincia> DameLista(string? p_paises_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        var paises = p_bd.Tabla<Pais>("paises");
        var filas = p_bd.Tabla<Provincia>("provincias").Where(p => p_paises_cod is null || p.Paises_cod == p_paises_cod)
            .Select(p => new Fila(p.Paises_cod, paises.FirstOrDefault(x => x.Paises_cod == p.Paises_cod)?.Paises_nom, p.Provi_cod, p.Provi_nom));
        return Consulta.Aplica(filas, p_filtros, p_orden, p_pagina, p_elementos)
            .Select(f => new IRepositorioDeProvincias.Provincia(f.Paises_cod, f.Paises_nom, f.Provi_cod, f.Provi_nom));
    }
}
