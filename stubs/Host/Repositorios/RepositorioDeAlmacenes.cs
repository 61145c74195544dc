// Stand-in of the data layer: the warehouses of each company group.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeAlmacenes(ContextoSPYROVA p_bd) : IRepositorioDeAlmacenes
{
    public IEnumerable<IRepositorioDeAlmacenes.Almacen> DameLista(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos) =>
        Consulta.Aplica(p_bd.Tabla<Almacen>("almacenes").Where(a => a.Empgrupo_cod == p_empgrupo_cod)
            .Select(a => new IRepositorioDeAlmacenes.Almacen(a.Cod, a.Descrip)), p_filtros, p_orden, p_pagina, p_elementos);
}
