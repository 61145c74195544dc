/*
 * Contract for one page of a legal entity's payment terms. The nested Condicion result shadows the
 * Filtros type, so the filter parameter names it fully.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Rsociales;

public interface ICondicionesRsocialDameLista
{
    Condicion[] Ejecuta(string p_empgrupo_cod, string p_rsocial_cod, Dalrazo.Filtros.Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record Condicion(string Cod, string Descrip, string Fpago_cod, string Fpago_des, int? Diapag1, int? Diapag2, int? Diapag3, int? Diapag4, string Fin_mes_sn);
}
