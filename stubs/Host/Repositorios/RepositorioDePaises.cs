// Stand-in of the data layer: countries.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDePaises(ContextoSPYROVA p_bd) : IRepositorioDePaises
{
    // Filters and order use the table's column names (paises_cod, paises_nom).
    public IEnumerable<IRepositorioDePaises.Pais> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<Pais>("paises"), p_filtros, p_orden, p_pagina, p_elementos)
            .Select(p => new IRepositorioDePaises.Pais(p.Paises_cod, p.Paises_nom));
}
