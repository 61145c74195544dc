/*
 * Repository contract behind the settings lookups. DameLista returns settings sections as category
 * and section pairs. Each other method returns one page of Tipo code and description pairs and
 * takes a nullable Filtros condition and ordering, plus an optional page number and size. Scope
 * varies by method: purchase delivery note, invoice and order types take a group code; sales offer
 * and order types and states take group and company; purchase states and observation types take
 * neither.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>The settings' lookups: settings sections and the document types and states.</summary>
public interface IRepositorioDeAjustes
{
    /// <summary>
    /// It takes no arguments, so there is no filter, ordering or paging for the sections.
    /// </summary>
    IEnumerable<Ajuste> DameLista();

    IEnumerable<Tipo> DameListaTiposAlbaranCompra(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Tipo> DameListaTiposEstadoCompra(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Tipo> DameListaTiposEstadosOfertaVenta(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Tipo> DameListaTiposEstadosPedidoVenta(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Tipo> DameListaTiposFacturaCompra(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Tipo> DameListaTiposObservacionAlbaranCompra(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Tipo> DameListaTiposObservacionAlbaranVenta(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Tipo> DameListaTiposObservacionPedidoCompra(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Tipo> DameListaTiposObservacionProveedor(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The offer types of the company, those its settings list.</summary>
    IEnumerable<Tipo> DameListaTiposOfertasVenta(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The order types of the company, those its settings list.</summary>
    IEnumerable<Tipo> DameListaTiposPedidoCompra(string p_empgrupo_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Tipo> DameListaTiposPedidoVenta(string p_empgrupo_cod, string p_emp_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record Ajuste(string Categoria, string Seccion);

    /// <summary>
    /// All lookup methods share this record, so results of different lookups have the same shape
    /// and cannot be told apart by type.
    /// </summary>
    public record Tipo(string Cod, string Descrip);
}
