// Stand-in of the data layer: towns, with their province's and country's names.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDePoblaciones(ContextoSPYROVA p_bd) : IRepositorioDePoblaciones
{
    // Filters and order use the columns' names (paises_cod, paises_nom, provi_cod, provi_nom,
    // poblac_cod, poblac_nom, cod_postal).
    private record Fila(string Paises_cod, string? Paises_nom, string Provi_cod, string? Provi_nom, string Poblac_cod, string Poblac_nom, string Cod_postal)
    {
        /// <summary>The name as the towns' use case names it.</summary>
        public string Nombre => Poblac_nom;
    }

    public IEnumerable<IRepositorioDePoblaciones.Poblacion> DameLista(string? p_paises_cod, string? p_provi_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos)
    {
        var paises = p_bd.Tabla<Pais>("paises");
        var provincias = p_bd.Tabla<Provincia>("provincias");
        var filas = p_bd.Tabla<Poblacion>("poblaciones")
            .Where(p => (p_paises_cod is null || p.Paises_cod == p_paises_cod) && (p_provi_cod is null || p.Provi_cod == p_provi_cod))
            .Select(p => new Fila(p.Paises_cod, paises.FirstOrDefault(x => x.Paises_cod == p.Paises_cod)?.Paises_nom,
                p.Provi_cod, provincias.FirstOrDefault(x => x.Paises_cod == p.Paises_cod && x.Provi_cod == p.Provi_cod)?.Provi_nom,
                p.Poblac_cod, p.Poblac_nom, p.Cod_postal));
        return Consulta.Aplica(filas, p_filtros, p_orden, p_pagina, p_elementos)
            .Select(f => new IRepositorioDePoblaciones.Poblacion(f.Paises_cod, f.Paises_nom, f.Provi_cod, f.Provi_nom, f.Poblac_cod, f.Poblac_nom, f.Cod_postal));
    }
}
