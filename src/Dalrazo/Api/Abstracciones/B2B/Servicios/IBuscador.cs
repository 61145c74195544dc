/*
 * Declares a search index that Indexar rebuilds and Busca queries by text, with optional paging.
 * Each hit exposes a code, name, detail, image and preview, and ResultadoDeBusqueda implements
 * that hit shape as a positional record.
 */
namespace Dalrazo.Api.Abstracciones.B2B.Servicios;

/// <summary>The search index of one company group, company and culture.</summary>
public interface IBuscador : IDisposable
{
    void Indexar();

    IEnumerable<IResultadoDeBusqueda> Busca(string p_textoBusca, int? p_pagina, int? p_elementos);

    public interface IResultadoDeBusqueda
    {
        string Codigo { get; }

        string Nombre { get; }

        string Detalle { get; }

        string Imagen { get; }

        string VistaPrevia { get; }
    }

    public record ResultadoDeBusqueda(string Codigo, string Nombre, string Detalle, string Imagen, string VistaPrevia) : IResultadoDeBusqueda;
}
