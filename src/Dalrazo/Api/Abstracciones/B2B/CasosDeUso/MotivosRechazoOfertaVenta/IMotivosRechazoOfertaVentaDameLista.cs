/*
 * Lists offer rejection reasons for one company group and company, filtered, ordered and paged.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.MotivosRechazoOfertaVenta;

public interface IMotivosRechazoOfertaVentaDameLista
{
    Motivo[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The controller reads the code as Motivo_cod.</summary>
    public record Motivo(string Cod, string Descrip)
    {
        /// <summary>
        /// Computed from Cod on each read and never stored apart from it.
        /// </summary>
        public string Motivo_cod => Cod;
    }
}
