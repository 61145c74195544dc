using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeValoresClasificacionCliente
{
    /// <summary>The values of the classification type; no type: all.</summary>
    IEnumerable<ValorClasificacion> DameLista(string? p_ggclatip_cod, Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public record ValorClasificacion(string Cod, string Descrip);
}
