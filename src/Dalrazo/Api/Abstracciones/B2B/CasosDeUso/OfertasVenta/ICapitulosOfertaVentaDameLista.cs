/*
 * Lists the chapters of one offer revision, filtered and ordered, with nullable paging arguments
 * p_pagina and p_elementos.
 */
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface ICapitulosOfertaVentaDameLista
{
    CapituloDeOferta[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record CapituloDeOferta(int Capitulo, string Descrip, decimal Importe);
}
