namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Buscador;

/// <summary>The articles the sales search index finds for a text, in the user's language.</summary>
public interface IBuscadorVentaDameLista
{
    BuscadorVenta[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_texto, int? p_pagina, int? p_elementos);

    /// <summary>Contenido: the preview of the hit with the matching words highlighted.</summary>
    public record BuscadorVenta(string Gaart_cod, string Gaart_des, string Gaartdes_des, string Imagen, string Contenido);
}
